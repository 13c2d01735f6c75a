// Stands in for UnityEngine.UI.ScrollRect: a scroll view's settings; nothing scrolls.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : UIBehaviour
    {
        public enum MovementType
        {
            Unrestricted = 0,
            Elastic = 1,
            Clamped = 2
        }

        public class ScrollRectEvent : UnityEvent<Vector2> { }

        public MovementType movementType { get; set; } = MovementType.Elastic;
        public ScrollRectEvent onValueChanged { get; set; } = new ScrollRectEvent();

        /// <summary>
        /// Empty here; Unity sets the scroll velocity to zero.
        /// </summary>
        public void StopMovement() { }
    }
}
