// Stands in for UniRx.CompositeDisposable: disposes every disposable it holds, at once.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UniRx
{
    public sealed class CompositeDisposable : ICollection<IDisposable>, ICancelable
    {
        /// <summary>
        /// No lock guards items in this stub, unlike UniRx, which locks every change. Use it from
        /// one thread only.
        /// </summary>
        readonly List<IDisposable> items = new List<IDisposable>();
        bool disposed;

        public CompositeDisposable() { }
        public CompositeDisposable(params IDisposable[] disposables) { foreach (var d in disposables) Add(d); }

        public int Count { get { return items.Count; } }
        public bool IsReadOnly { get { return false; } }
        public bool IsDisposed { get { return disposed; } }

        public void Add(IDisposable item)
        {
            if (item == null) throw new ArgumentNullException("item");
            if (disposed) item.Dispose();
            else items.Add(item);
        }

        public bool Remove(IDisposable item)
        {
            if (item == null || !items.Remove(item)) return false;
            item.Dispose();
            return true;
        }

        public void Clear()
        {
            var all = items.ToArray();
            items.Clear();
            foreach (var d in all) d.Dispose();
        }

        public void Dispose()
        {
            if (disposed) return;
            disposed = true;
            Clear();
        }

        public bool Contains(IDisposable item) { return items.Contains(item); }
        public void CopyTo(IDisposable[] array, int arrayIndex) { items.CopyTo(array, arrayIndex); }
        public IEnumerator<IDisposable> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
