using UnityEngine;

namespace RenleDor.AEX
{
    /// <summary>
    /// Moves a map page's decorations a little slower than the map itself while the map scrolls.
    /// </summary>
    public class MapDecorateMove : MonoBehaviour
    {
        public RectTransform MapContentRect;

        public float Content_X;

        public float MoveRate = 0.1f;

        private Vector3 startLocalPosition;

        private void Start()
        {
            startLocalPosition = transform.localPosition;
        }

        private void LateUpdate()
        {
            if (MapContentRect == null)
            {
                return;
            }
            float offset = MapContentRect.anchoredPosition.x + Content_X;
            transform.localPosition = new Vector3(startLocalPosition.x + offset * MoveRate, startLocalPosition.y, startLocalPosition.z);
        }
    }
}
