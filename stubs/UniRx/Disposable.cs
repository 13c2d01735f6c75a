// Stands in for UniRx.Disposable: disposables made from an action, or doing nothing.
using System;

namespace UniRx
{
    public static class Disposable
    {
        public static readonly IDisposable Empty = new ActionDisposable(null);

        public static IDisposable Create(Action disposeAction)
        {
            if (disposeAction == null) throw new ArgumentNullException("disposeAction");
            return new ActionDisposable(disposeAction);
        }

        sealed class ActionDisposable : ICancelable
        {
            Action action;
            bool disposed;

            public ActionDisposable(Action action) { this.action = action; }

            public bool IsDisposed { get { return disposed; } }

            public void Dispose()
            {
                if (disposed || action == null) return;
                disposed = true;
                var a = action;
                action = null;
                a();
            }
        }
    }
}
