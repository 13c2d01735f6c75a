/*
 * Polygon corner in double coordinates; ToPoint narrows both to float for Unity's Vector2.
 */
using UnityEngine;

namespace sylalia
{
    public class Vertex : VertexBase
    {
        public double X;
        public double Y;

        public Vertex(double x, double y)
        {
            X = x;
            Y = y;
        }

        public override Vector2 ToPoint()
        {
            return new Vector2((float)X, (float)Y);
        }
    }
}
