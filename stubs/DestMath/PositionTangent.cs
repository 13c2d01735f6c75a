// Stands in for Dest.Math.PositionTangent (Dest Math): a point on a spline and its unit tangent there.
using UnityEngine;

namespace Dest.Math
{
    public struct PositionTangent
    {
        public Vector3 Position;
        public Vector3 Tangent;
    }
}
