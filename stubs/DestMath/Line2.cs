// Stands in for Dest.Math.Line2 (Dest Math): an infinite line by a point and a unit direction.
using UnityEngine;

namespace Dest.Math
{
    public struct Line2
    {
        public Vector2 Center;
        public Vector2 Direction;

        public Line2(Vector2 center, Vector2 direction)
        {
            Center = center;
            Direction = direction.normalized;
        }
    }
}
