// Stands in for UniRx.Subject<T>: an observer that passes every notification on to its subscribers.
using System;
using System.Collections.Generic;

namespace UniRx
{
    public sealed class Subject<T> : IObserver<T>, IObservable<T>, IDisposable
    {
        readonly List<IObserver<T>> observers = new List<IObserver<T>>();
        IObserver<T>[] snapshot = new IObserver<T>[0];
        bool stopped, disposed;
        Exception error;

        public bool HasObservers { get { return !stopped && !disposed && observers.Count > 0; } }

        public void OnNext(T value)
        {
            CheckDisposed();
            if (stopped) return;
            foreach (var o in snapshot) o.OnNext(value);
        }

        public void OnError(Exception error)
        {
            if (error == null) throw new ArgumentNullException("error");
            CheckDisposed();
            if (stopped) return;
            stopped = true;
            this.error = error;
            var all = snapshot;
            Release();
            foreach (var o in all) o.OnError(error);
        }

        public void OnCompleted()
        {
            CheckDisposed();
            if (stopped) return;
            stopped = true;
            var all = snapshot;
            Release();
            foreach (var o in all) o.OnCompleted();
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            if (observer == null) throw new ArgumentNullException("observer");
            CheckDisposed();
            if (stopped)
            {
                if (error != null) observer.OnError(error);
                else observer.OnCompleted();
                return Disposable.Empty;
            }
            observers.Add(observer);
            snapshot = observers.ToArray();
            return Disposable.Create(() => Unsubscribe(observer));
        }

        public void Dispose()
        {
            disposed = true;
            Release();
        }

        void Unsubscribe(IObserver<T> observer)
        {
            if (observers.Remove(observer)) snapshot = observers.ToArray();
        }

        void Release()
        {
            observers.Clear();
            snapshot = new IObserver<T>[0];
        }

        void CheckDisposed()
        {
            if (disposed) throw new ObjectDisposedException("Subject");
        }
    }
}
