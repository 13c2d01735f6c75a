// Stands in for UniRx.ReactiveProperty<T>: a value that tells its subscribers when it changes, and its current value when they subscribe.
using System;
using System.Collections.Generic;

namespace UniRx
{
    [Serializable]
    public class ReactiveProperty<T> : IObservable<T>, IDisposable
    {
        T value;
        Subject<T> publisher;
        bool disposed;

        public ReactiveProperty() : this(default(T)) { }
        public ReactiveProperty(T initialValue) { value = initialValue; }

        public T Value
        {
            get { return value; }
            set
            {
                if (EqualityComparer<T>.Default.Equals(this.value, value)) return;
                SetValueAndForceNotify(value);
            }
        }

        public void SetValueAndForceNotify(T value)
        {
            this.value = value;
            if (!disposed && publisher != null) publisher.OnNext(value);
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            if (observer == null) throw new ArgumentNullException("observer");
            if (disposed)
            {
                observer.OnCompleted();
                return Disposable.Empty;
            }
            if (publisher == null) publisher = new Subject<T>();
            var subscription = publisher.Subscribe(observer);
            observer.OnNext(value);
            return subscription;
        }

        public void Dispose()
        {
            if (disposed) return;
            disposed = true;
            var p = publisher;
            publisher = null;
            if (p != null)
            {
                try { p.OnCompleted(); }
                finally { p.Dispose(); }
            }
        }

        public override string ToString() { return value == null ? "(null)" : value.ToString(); }
    }
}
