using UnityEngine;

namespace sylalia
{
    public class Vertex : VertexBase
    {
        public float X;
        public float Y;

        public Vertex(float x, float y)
        {
            X = x;
            Y = y;
        }

        public override Vector2 ToPoint()
        {
            return new Vector2(X, Y);
        }
    }
}
