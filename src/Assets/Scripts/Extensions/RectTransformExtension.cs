using UnityEngine;

namespace RenleDor
{
    public static class RectTransformExtension
    {
        // The RectTransform a UI component sits on.
        public static RectTransform rectTransform(this Component component)
        {
            return component.transform as RectTransform ?? component.gameObject.AddComponent<RectTransform>();
        }
    }
}
