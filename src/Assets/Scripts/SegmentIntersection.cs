using UnityEngine;

namespace synoro.sylalia
{
    // A crossing of two segments of a path: X is the point, I and J the indices of the segments (I < J).
    public class SegmentIntersection
    {
        public Vector2 X;
        public int I;
        public int J;

        public SegmentIntersection(Vector2 x, int i, int j)
        {
            X = x;
            I = i;
            J = j;
        }
    }
}
