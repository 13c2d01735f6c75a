// Stands in for UniRx.ICancelable: a subscription that tells whether it is disposed.
using System;

namespace UniRx
{
    public interface ICancelable : IDisposable
    {
        bool IsDisposed { get; }
    }
}
