// Stands in for Dest.Math.Line2Line2Intr (Dest Math): the result of intersecting two lines.
using UnityEngine;

namespace Dest.Math
{
    public struct Line2Line2Intr
    {
        public Vector2 Point;
    }
}
