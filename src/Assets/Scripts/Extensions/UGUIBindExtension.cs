/*
 * Each overload that takes a view passes straight to UGUIExtensions with the arguments reordered,
 * so its binding is whatever uFrame returns. The view-less button overload builds its own listener
 * and removal.
 */
using System;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using UniRx;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RenleDor.AEX
{
    // uFrame's UGUI bindings written control first: button.BindButtonToHandler(view, handler).
    public static class UGUIBindExtension
    {
        public static IDisposable BindButtonToHandler(this Button button, ViewBase view, Action handler)
        {
            return UGUIExtensions.BindButtonToHandler(view, button, handler);
        }

        // Without a view the listener stays until the returned binding is disposed.
        public static IDisposable BindButtonToHandler(this Button button, Action handler)
        {
            // Keeping the delegate in click lets the disposer remove exactly this listener, since
            // a new lambda would not match it. A null handler only throws when the button is
            // clicked.
            UnityAction click = () => handler();
            button.onClick.AddListener(click);
            return Disposable.Create(() => button.onClick.RemoveListener(click));
        }

        public static IDisposable BindToggleToHandler(this Toggle toggle, ViewBase view, Action<bool> handler)
        {
            return UGUIExtensions.BindToggleToHandler(view, toggle, handler);
        }

        public static IDisposable BindTextToProperty<T>(this Text text, ViewBase view, P<T> property)
        {
            return UGUIExtensions.BindTextToProperty(view, text, property);
        }
    }
}
