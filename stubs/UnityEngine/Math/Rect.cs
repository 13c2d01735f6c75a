// Stands in for UnityEngine.Rect: a 2D rectangle; only its size is used.
using System.Globalization;

namespace UnityEngine
{
    public struct Rect
    {
        public float width { get; set; }
        public float height { get; set; }

        public Rect(float x, float y, float width, float height)
        {
            this.width = width;
            this.height = height;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "(width:{0:F2}, height:{1:F2})", width, height);
        }
    }
}
