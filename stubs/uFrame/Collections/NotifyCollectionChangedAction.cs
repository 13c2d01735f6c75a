// Stands in for the NotifyCollectionChangedAction uFrame ships in System.Collections.ObjectModel: the same values as System.Collections.Specialized's.
namespace System.Collections.ObjectModel
{
    public static class NotifyCollectionChangedAction
    {
        public const System.Collections.Specialized.NotifyCollectionChangedAction Add = System.Collections.Specialized.NotifyCollectionChangedAction.Add;
        public const System.Collections.Specialized.NotifyCollectionChangedAction Remove = System.Collections.Specialized.NotifyCollectionChangedAction.Remove;
        public const System.Collections.Specialized.NotifyCollectionChangedAction Replace = System.Collections.Specialized.NotifyCollectionChangedAction.Replace;
        public const System.Collections.Specialized.NotifyCollectionChangedAction Move = System.Collections.Specialized.NotifyCollectionChangedAction.Move;
        public const System.Collections.Specialized.NotifyCollectionChangedAction Reset = System.Collections.Specialized.NotifyCollectionChangedAction.Reset;
    }
}
