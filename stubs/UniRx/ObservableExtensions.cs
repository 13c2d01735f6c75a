// Stands in for UniRx.ObservableExtensions: Subscribe with actions for OnNext, OnError and OnCompleted.
using System;
using System.Runtime.ExceptionServices;

namespace UniRx
{
    public static class ObservableExtensions
    {
        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext)
        {
            return Subscribe(source, onNext, null, null);
        }

        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext, Action<Exception> onError)
        {
            return Subscribe(source, onNext, onError, null);
        }

        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext, Action onCompleted)
        {
            return Subscribe(source, onNext, null, onCompleted);
        }

        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext, Action<Exception> onError, Action onCompleted)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (onNext == null) throw new ArgumentNullException("onNext");
            var subscriber = new Subscriber<T>(onNext, onError, onCompleted);
            subscriber.SetUpstream(source.Subscribe(subscriber));
            return subscriber;
        }

        // The observer and the subscription at once: stops passing on notifications once disposed or finished.
        sealed class Subscriber<T> : IObserver<T>, ICancelable
        {
            readonly Action<T> onNext;
            readonly Action<Exception> onError;
            readonly Action onCompleted;
            IDisposable upstream;
            bool stopped, disposed;

            public Subscriber(Action<T> onNext, Action<Exception> onError, Action onCompleted)
            {
                this.onNext = onNext;
                this.onError = onError;
                this.onCompleted = onCompleted;
            }

            public bool IsDisposed { get { return disposed; } }

            public void SetUpstream(IDisposable d)
            {
                if (disposed) { if (d != null) d.Dispose(); }
                else upstream = d;
            }

            public void OnNext(T value)
            {
                if (!stopped && !disposed) onNext(value);
            }

            public void OnError(Exception error)
            {
                if (stopped || disposed) return;
                stopped = true;
                try
                {
                    if (onError != null) onError(error);
                    else ExceptionDispatchInfo.Capture(error).Throw();
                }
                finally { Dispose(); }
            }

            public void OnCompleted()
            {
                if (stopped || disposed) return;
                stopped = true;
                try { if (onCompleted != null) onCompleted(); }
                finally { Dispose(); }
            }

            public void Dispose()
            {
                if (disposed) return;
                disposed = true;
                var d = upstream;
                upstream = null;
                if (d != null) d.Dispose();
            }
        }
    }
}
