// Stands in for UnityEngine.RectTransform: a Transform with a UI rectangle; anchoredPosition is kept in localPosition.
namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        internal RectTransform() { }

        public Vector2 sizeDelta { get; set; }
        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);

        /// <summary>
        /// The anchors are never read. Unity measures anchoredPosition from the anchor point in the
        /// parent's rectangle, so here it stands for localPosition whatever the anchors are.
        /// </summary>
        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPos.x, localPos.y); }
            set { localPos = new Vector3(value.x, value.y, localPos.z); }
        }
        public Vector3 anchoredPosition3D { get { return localPos; } set { localPos = value; } }
        public Vector2 offsetMin
        {
            get { return new Vector2(localPos.x - sizeDelta.x * pivot.x, localPos.y - sizeDelta.y * pivot.y); }
            set
            {
                Vector2 max = offsetMax;
                SetOffsets(value, max);
            }
        }
        public Vector2 offsetMax
        {
            get { return new Vector2(localPos.x + sizeDelta.x * (1f - pivot.x), localPos.y + sizeDelta.y * (1f - pivot.y)); }
            set
            {
                Vector2 min = offsetMin;
                SetOffsets(min, value);
            }
        }
        void SetOffsets(Vector2 min, Vector2 max)
        {
            sizeDelta = new Vector2(max.x - min.x, max.y - min.y);
            localPos = new Vector3(min.x + sizeDelta.x * pivot.x, min.y + sizeDelta.y * pivot.y, localPos.z);
        }

        internal override void CopyFrom(Transform t)
        {
            base.CopyFrom(t);
            if (t is RectTransform r) { sizeDelta = r.sizeDelta; anchorMin = r.anchorMin; anchorMax = r.anchorMax; pivot = r.pivot; }
        }
    }
}
