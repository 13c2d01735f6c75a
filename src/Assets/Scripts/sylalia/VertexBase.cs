using UnityEngine;

namespace sylalia
{
    // A corner of a polygon handed to ArbitraryPolygonCut.
    public abstract class VertexBase
    {
        public abstract Vector2 ToPoint();
    }
}
