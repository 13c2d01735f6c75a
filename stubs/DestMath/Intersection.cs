// Stands in for Dest.Math.Intersection (Dest Math): the line-line intersection.
using UnityEngine;

namespace Dest.Math
{
    public static class Intersection
    {
        // True when the lines cross in one point; parallel or equal lines give false.
        public static bool FindLine2Line2(ref Line2 line0, ref Line2 line1, out Line2Line2Intr info)
        {
            info = new Line2Line2Intr();
            Vector2 d0 = line0.Direction, d1 = line1.Direction;
            float denom = d0.x * d1.y - d0.y * d1.x;
            if (System.Math.Abs(denom) < 1e-5f) return false;
            Vector2 diff = line1.Center - line0.Center;
            float s = (diff.x * d1.y - diff.y * d1.x) / denom;
            info.Point = line0.Center + d0 * s;
            return true;
        }
    }
}
