/*
 * Wraps a Dest.Math Line2 and builds one from two points by passing p0 and the difference p1 - p0.
 */
using Dest.Math;
using UnityEngine;

namespace Dest.Math.Ex
{
    public class Line2Ex
    {
        public Line2 baseLine;

        public Line2Ex(Line2 line)
        {
            baseLine = line;
        }

        public static Line2Ex CreateWithTwoPoint(Vector2 p0, Vector2 p1)
        {
            return new Line2Ex(new Line2(p0, p1 - p0));
        }
    }
}
