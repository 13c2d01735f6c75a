// Stands in for uFrame.MVVM.P<T>: a view model property that tells its subscribers each time it is set, and can be computed from others.
using System;
using System.Linq;
using uFrame.Kernel;

namespace uFrame.MVVM
{
    public interface IObservableProperty
    {
        object ValueAsObject { get; set; }
        string PropertyName { get; }
        ViewModel Owner { get; }
        // Calls the handler with the new value after each set.
        IDisposable SubscribeChanges(Action<object> handler);
    }

    public class P<T> : IObservableProperty, IObservable<T>, IObserver<T>
    {
        T value;
        readonly ObserverList<T> observers = new ObserverList<T>();

        public P() { }

        public P(T value) { this.value = value; }

        public P(ViewModel owner, string propertyName)
        {
            Owner = owner;
            PropertyName = propertyName;
        }

        public ViewModel Owner { get; set; }
        public string PropertyName { get; set; }

        public T Value
        {
            get { return value; }
            set
            {
                this.value = value;
                observers.OnNext(value);
            }
        }

        public object ValueAsObject
        {
            get { return value; }
            set { Value = (T)value; }
        }

        public IDisposable Subscribe(IObserver<T> observer) { return observers.Add(observer); }

        public IDisposable SubscribeChanges(Action<object> handler) { return observers.Add(new ActionObserver<T>(v => handler(v))); }

        // Sets the value now and again whenever one of the dependents changes.
        public IDisposable ToComputed(Func<T> compute, params IObservableProperty[] dependents)
        {
            Value = compute();
            var subscriptions = (dependents ?? new IObservableProperty[0]).Where(d => d != null)
                .Select(d => d.SubscribeChanges(_ => Value = compute())).ToList();
            return new ActionDisposable(() => subscriptions.ForEach(s => s.Dispose()));
        }

        public IDisposable ToComputed(Func<ViewModel, T> compute, params IObservableProperty[] dependents)
        {
            return ToComputed(() => compute(Owner), dependents);
        }

        void IObserver<T>.OnNext(T next) { Value = next; }
        void IObserver<T>.OnError(Exception error) { throw error; }
        void IObserver<T>.OnCompleted() { }

        public override string ToString() { return value == null ? "" : value.ToString(); }
    }
}
