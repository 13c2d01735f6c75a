// Stands in for UniRx.Tuple<T1, T2>: a pair of values.
namespace UniRx
{
    public struct Tuple<T1, T2>
    {
        public Tuple(T1 item1, T2 item2) { Item1 = item1; Item2 = item2; }

        public T1 Item1 { get; }
        public T2 Item2 { get; }

        public override string ToString() { return "(" + Item1 + ", " + Item2 + ")"; }
    }
}
