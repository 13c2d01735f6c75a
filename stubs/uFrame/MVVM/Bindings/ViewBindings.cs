// Stands in for uFrame.MVVM.Bindings.ViewBindings: property, command, state and collection bindings a view holds until it is unbound.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using uFrame.Kernel;
using UnityEngine;

namespace uFrame.MVVM.Bindings
{
    public static class ViewBindings
    {
        // Calls changed with the current value now and with each new value after.
        public static IDisposable BindProperty<T>(this IBindable bindable, P<T> property, Action<T> changed, bool onlyWhenChanged = true)
        {
            bool any = false;
            T last = default(T);
            Action<T> deliver = value =>
            {
                if (onlyWhenChanged && any && EqualityComparer<T>.Default.Equals(last, value)) return;
                any = true;
                last = value;
                changed(value);
            };
            deliver(property.Value);
            return bindable.AddBinding(property.Subscribe(new ActionObserver<T>(deliver)));
        }

        public static IDisposable BindStateProperty<T>(this IBindable bindable, P<T> property, Action<T> changed, bool onlyWhenChanged = true)
        {
            return BindProperty(bindable, property, changed, onlyWhenChanged);
        }

        public static IDisposable BindCommandExecuted<T>(this IBindable bindable, Signal<T> signal, Action<T> executed)
        {
            return bindable.AddBinding(signal.Subscribe(new ActionObserver<T>(executed)));
        }

        // Keeps one view per item: createView for each item there and each added, added/removed told; the views are
        // put under parent when one is given. viewFirst: the views already under parent (or the view) bring their
        // view models into the collection first.
        public static IDisposable BindToViewCollection<T>(this ViewBase view, ModelCollection<T> collection, Func<ViewModel, ViewBase> createView, Action<ViewBase> added, Action<ViewBase> removed, Transform parent = null, bool viewFirst = false)
        {
            var views = new List<KeyValuePair<object, ViewBase>>();
            Action<object> add = item =>
            {
                var itemView = createView((object)item as ViewModel);
                if (itemView == null) return;
                if (parent != null) itemView.transform.SetParent(parent, false);
                views.Add(new KeyValuePair<object, ViewBase>(item, itemView));
                if (added != null) added(itemView);
            };
            Action<object> remove = item =>
            {
                int i = views.FindIndex(p => Equals(p.Key, item));
                if (i < 0) return;
                var itemView = views[i].Value;
                views.RemoveAt(i);
                if (removed != null) removed(itemView);
            };
            if (viewFirst)
            {
                foreach (var childView in ChildViews(parent != null ? parent : view.transform))
                {
                    var vm = childView.FetchViewModel();
                    if (!(vm is T)) continue;
                    views.Add(new KeyValuePair<object, ViewBase>(vm, childView));
                    if (!childView.IsBound) childView.SetupBindings();
                    if (!collection.Contains((T)(object)vm)) collection.Add((T)(object)vm);
                    if (added != null) added(childView);
                }
            }
            foreach (var item in collection.ToList())
                if (!views.Any(p => Equals(p.Key, item))) add(item);
            var subscription = collection.Subscribe(new ActionObserver<NotifyCollectionChangedEventArgs>(e =>
            {
                if (e.OldItems != null && (e.Action == NotifyCollectionChangedAction.Remove || e.Action == NotifyCollectionChangedAction.Replace))
                    foreach (var item in e.OldItems) remove(item);
                if (e.NewItems != null && (e.Action == NotifyCollectionChangedAction.Add || e.Action == NotifyCollectionChangedAction.Replace))
                    foreach (var item in e.NewItems) add(item);
                if (e.Action == NotifyCollectionChangedAction.Reset)
                    foreach (var p in views.ToList()) if (!collection.Any(x => Equals(x, p.Key))) remove(p.Key);
            }));
            return view.AddBinding(subscription);
        }

        // The nearest views below a transform (not looking inside a view found).
        static IEnumerable<ViewBase> ChildViews(Transform root)
        {
            for (int i = 0; i < root.childCount; i++)
            {
                var child = root.GetChild(i);
                var childView = child.GetComponent<ViewBase>();
                if (childView != null) yield return childView;
                else foreach (var deeper in ChildViews(child)) yield return deeper;
            }
        }

        public static T EnsureComponent<T>(this GameObject gameObject) where T : Component
        {
            return gameObject.GetComponent<T>() ?? gameObject.AddComponent<T>();
        }

        public static IDisposable DisposeWith(this IDisposable disposable, GameObject gameObject)
        {
            return UniRx.DisposableExtensions.AddTo(disposable, gameObject);
        }

        public static IDisposable DisposeWith(this IDisposable disposable, ViewBase view)
        {
            return DisposableContainerExtensions.DisposeWith(disposable, view);
        }

        // Disposes the disposable the next time the property changes (onlyWhenChanged: to a value other than the current one).
        public static IDisposable DisposeWhenChanged<T>(this IDisposable disposable, P<T> property, bool onlyWhenChanged = true)
        {
            IDisposable watch = null;
            var start = property.Value;
            watch = property.Subscribe(new ActionObserver<T>(value =>
            {
                if (onlyWhenChanged && EqualityComparer<T>.Default.Equals(start, value)) return;
                disposable.Dispose();
                if (watch != null) watch.Dispose();
            }));
            return disposable;
        }
    }
}
