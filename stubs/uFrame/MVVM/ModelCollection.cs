// Stands in for uFrame.MVVM.ModelCollection<T>: a view model list that tells its subscribers each add, remove and replace.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using uFrame.Kernel;

namespace uFrame.MVVM
{
    public class ModelCollection<T> : IList<T>, IObservable<NotifyCollectionChangedEventArgs>, IObservableProperty
    {
        readonly List<T> items = new List<T>();
        readonly ObserverList<NotifyCollectionChangedEventArgs> observers = new ObserverList<NotifyCollectionChangedEventArgs>();

        public ModelCollection() { }

        public ModelCollection(ViewModel owner, string propertyName)
        {
            Owner = owner;
            PropertyName = propertyName;
        }

        public ViewModel Owner { get; set; }
        public string PropertyName { get; set; }

        public object ValueAsObject
        {
            get { return this; }
            set
            {
                Clear();
                var source = value as IEnumerable<T>;
                if (source != null) AddRange(source);
            }
        }

        public int Count { get { return items.Count; } }
        public bool IsReadOnly { get { return false; } }

        public T this[int index]
        {
            get { return items[index]; }
            set
            {
                var old = items[index];
                items[index] = value;
                Raise(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, (object)value, (object)old, index));
            }
        }

        public void Add(T item) { Insert(items.Count, item); }

        public void AddRange(IEnumerable<T> range)
        {
            if (range == null) return;
            foreach (var item in new List<T>(range)) Add(item);
        }

        public void Insert(int index, T item)
        {
            items.Insert(index, item);
            Raise(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, (object)item, index));
        }

        public bool Remove(T item)
        {
            int index = items.IndexOf(item);
            if (index < 0) return false;
            RemoveAt(index);
            return true;
        }

        public void RemoveAt(int index)
        {
            var item = items[index];
            items.RemoveAt(index);
            Raise(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, (object)item, index));
        }

        // Removes the items one by one, last first, so each removal is told.
        public void Clear()
        {
            for (int i = items.Count - 1; i >= 0; i--) RemoveAt(i);
        }

        public bool Contains(T item) { return items.Contains(item); }
        public int IndexOf(T item) { return items.IndexOf(item); }
        public void CopyTo(T[] array, int arrayIndex) { items.CopyTo(array, arrayIndex); }
        public IEnumerator<T> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }

        public IDisposable Subscribe(IObserver<NotifyCollectionChangedEventArgs> observer) { return observers.Add(observer); }

        // A filter that fits the items is taken over the items, as Unity's compiler took it; one that fits only the
        // change notices (a => a.Action == ...) goes on to the reactive Where.
        public IEnumerable<T> Where(Func<T, bool> predicate) { return System.Linq.Enumerable.Where(this, predicate); }

        public IDisposable SubscribeChanges(Action<object> handler)
        {
            return observers.Add(new ActionObserver<NotifyCollectionChangedEventArgs>(_ => handler(this)));
        }

        void Raise(NotifyCollectionChangedEventArgs args) { observers.OnNext(args); }
    }
}
