// Stands in for uFrame.Kernel's disposable containers: things that dispose what is handed to them when they end.
using System;
using System.Collections.Generic;

namespace uFrame.Kernel
{
    public interface IDisposableContainer
    {
        ICollection<IDisposable> Disposer { get; }
    }

    public static class DisposableContainerExtensions
    {
        public static IDisposable DisposeWith(this IDisposable disposable, IDisposableContainer container)
        {
            if (disposable != null && container != null) container.Disposer.Add(disposable);
            return disposable;
        }

        internal static void DisposeAll(ICollection<IDisposable> disposer)
        {
            var all = new List<IDisposable>(disposer);
            disposer.Clear();
            foreach (var d in all) d.Dispose();
        }
    }
}
