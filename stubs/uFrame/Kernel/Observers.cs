// Stands in for uFrame's inner plumbing: observer lists and small disposables the kernel, properties and signals share.
using System;
using System.Collections.Generic;

namespace uFrame.Kernel
{
    // Copy-on-write list of observers; a notification goes to those subscribed when it starts.
    internal sealed class ObserverList<T>
    {
        IObserver<T>[] observers = new IObserver<T>[0];

        public bool HasObservers { get { return observers.Length > 0; } }

        public IDisposable Add(IObserver<T> observer)
        {
            if (observer == null) throw new ArgumentNullException("observer");
            var next = new IObserver<T>[observers.Length + 1];
            observers.CopyTo(next, 0);
            next[observers.Length] = observer;
            observers = next;
            return new ActionDisposable(() => Remove(observer));
        }

        void Remove(IObserver<T> observer)
        {
            var list = new List<IObserver<T>>(observers);
            if (list.Remove(observer)) observers = list.ToArray();
        }

        public void OnNext(T value)
        {
            foreach (var o in observers) o.OnNext(value);
        }

        public void OnCompleted()
        {
            var all = observers;
            observers = new IObserver<T>[0];
            foreach (var o in all) o.OnCompleted();
        }
    }

    internal sealed class ActionObserver<T> : IObserver<T>
    {
        readonly Action<T> onNext;
        public ActionObserver(Action<T> onNext) { this.onNext = onNext; }
        public void OnNext(T value) { onNext(value); }
        public void OnError(Exception error) { throw error; }
        public void OnCompleted() { }
    }

    internal sealed class ActionDisposable : IDisposable
    {
        Action action;
        public ActionDisposable(Action action) { this.action = action; }
        public void Dispose()
        {
            var a = action;
            action = null;
            if (a != null) a();
        }
    }

    // An observable made from a subscribe function.
    internal sealed class AnonymousObservable<T> : IObservable<T>
    {
        readonly Func<IObserver<T>, IDisposable> subscribe;
        public AnonymousObservable(Func<IObserver<T>, IDisposable> subscribe) { this.subscribe = subscribe; }
        public IDisposable Subscribe(IObserver<T> observer) { return subscribe(observer); }
    }
}
