// Stands in for UniRx.DisposableExtensions: AddTo a collection, or to a GameObject whose destruction disposes it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UniRx
{
    public static class DisposableExtensions
    {
        public static T AddTo<T>(this T disposable, ICollection<IDisposable> container) where T : IDisposable
        {
            if (disposable == null) throw new ArgumentNullException("disposable");
            if (container == null) throw new ArgumentNullException("container");
            container.Add(disposable);
            return disposable;
        }

        // Disposed in the first frame after gameObject is destroyed; at once if it already is (or is null).
        public static T AddTo<T>(this T disposable, GameObject gameObject) where T : IDisposable
        {
            if (disposable == null) throw new ArgumentNullException("disposable");
            FrameLoop.DisposeWith(gameObject, disposable);
            return disposable;
        }

        public static T AddTo<T>(this T disposable, Component gameObjectComponent) where T : IDisposable
        {
            return AddTo(disposable, gameObjectComponent == null ? null : gameObjectComponent.gameObject);
        }
    }
}
