/*
 * A 2D circle given by center and radius that can produce evenly spaced points on its edge.
 */
using UnityEngine;

namespace Dest.Math.Ex
{
    public class Circle2Ex
    {
        public Vector2 Center;
        public float Radius;

        public Circle2Ex(Vector2 center, float radius)
        {
            Center = center;
            Radius = radius;
        }

        // count points evenly around the circle, counter-clockwise from angle 0.
        public Vector2[] GetPoints(int count)
        {
            // A zero or negative count returns an empty array before any division by count takes
            // place.
            if (count <= 0) return new Vector2[0];
            var points = new Vector2[count];
            // For count 4 the step is π/2, so the points land right, top, left and bottom of the
            // center, in that order.
            float step = 2f * Mathf.PI / count;
            for (int i = 0; i < count; i++)
            {
                float angle = step * i;
                points[i] = Center + new Vector2(Mathf.Cos(angle), Mathf.Sin(angle)) * Radius;
            }
            return points;
        }
    }
}
