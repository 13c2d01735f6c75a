// Stands in for uFrame.MVVM.Bindings.ExtendedCollisionBinding: a view told when a 2D trigger meets a view of a given type.
using System;
using uFrame.Kernel;
using UnityEngine;

namespace uFrame.MVVM.Bindings
{
    public enum CollisionEventType
    {
        Enter,
        Stay,
        Exit
    }

    public static class ExtendedCollisionBinding
    {
        public static IDisposable BindViewTrigger2DWith<TView>(this ViewBase view, CollisionEventType eventType, Action<TView> handler) where TView : ViewBase
        {
            var relay = view.gameObject.AddComponent<Trigger2DRelay>();
            relay.Handler = (type, other) =>
            {
                if (type != eventType || other == null) return;
                var otherView = other.GetComponent<TView>() ?? other.GetComponentInParent<TView>();
                if (otherView != null) handler(otherView);
            };
            return view.AddBinding(new ActionDisposable(() => UnityEngine.Object.Destroy(relay)));
        }
    }

    // Receives the 2D trigger messages of its GameObject.
    internal sealed class Trigger2DRelay : MonoBehaviour
    {
        internal Action<CollisionEventType, Collider2D> Handler;

        void OnTriggerEnter2D(Collider2D other) { if (Handler != null) Handler(CollisionEventType.Enter, other); }
        void OnTriggerStay2D(Collider2D other) { if (Handler != null) Handler(CollisionEventType.Stay, other); }
        void OnTriggerExit2D(Collider2D other) { if (Handler != null) Handler(CollisionEventType.Exit, other); }
    }
}
