using System;
using System.Collections.Generic;
using UnityEngine;

namespace synoro.sylalia
{
    // Polygons drawn by the player: self-crossings, orientation, and cutting a polygon in two along a stroke.
    public static class ToolsBreakPolygon
    {
        private const float Epsilon = 1e-6f;

        // Signed area (shoelace): positive when counter-clockwise.
        public static float SignedArea(List<Vector2> polygon)
        {
            float area = 0f;
            for (int i = 0, n = polygon.Count; i < n; i++)
            {
                var a = polygon[i];
                var b = polygon[(i + 1) % n];
                area += a.x * b.y - b.x * a.y;
            }
            return area * 0.5f;
        }

        public static void MakePolygonCW(ref List<Vector2> polygon)
        {
            if (polygon != null && polygon.Count >= 3 && SignedArea(polygon) > 0f)
            {
                polygon.Reverse();
            }
        }

        // Segments p1-p2 and q1-q2 cross: the point and the parameters along each.
        public static bool SegmentCross(Vector2 p1, Vector2 p2, Vector2 q1, Vector2 q2, out Vector2 x, out float t, out float u)
        {
            x = Vector2.zero;
            t = u = 0f;
            var r = p2 - p1;
            var s = q2 - q1;
            float denom = r.x * s.y - r.y * s.x;
            if (Math.Abs(denom) < Epsilon) return false;
            var qp = q1 - p1;
            t = (qp.x * s.y - qp.y * s.x) / denom;
            u = (qp.x * r.y - qp.y * r.x) / denom;
            if (t < 0f || t > 1f || u < 0f || u > 1f) return false;
            x = p1 + r * t;
            return true;
        }

        // Crossings between non-neighbouring edges of a closed polygon.
        public static List<SegmentIntersection> PolygonIntersection(List<Vector2> polygon)
        {
            return SelfIntersections(polygon, true);
        }

        // Crossings between non-neighbouring segments of an open curve.
        public static List<SegmentIntersection> CurveIntersection(List<Vector2> curve)
        {
            return SelfIntersections(curve, false);
        }

        private static List<SegmentIntersection> SelfIntersections(List<Vector2> points, bool closed)
        {
            var result = new List<SegmentIntersection>();
            if (points == null) return result;
            int n = points.Count;
            int segments = closed ? n : n - 1;
            for (int i = 0; i < segments; i++)
            {
                for (int j = i + 2; j < segments; j++)
                {
                    if (closed && i == 0 && j == n - 1) continue;
                    Vector2 x;
                    float t, u;
                    if (SegmentCross(points[i], points[(i + 1) % n], points[j], points[(j + 1) % n], out x, out t, out u))
                    {
                        result.Add(new SegmentIntersection(x, i, j));
                    }
                }
            }
            return result;
        }

        // A closed path that crosses itself, split at each crossing into simple loops.
        public static List<List<Vector2>> GetChildSimplifyPolygon(List<Vector2> polygon)
        {
            var result = new List<List<Vector2>>();
            var pending = new Stack<List<Vector2>>();
            pending.Push(RemoveDuplicates(polygon));
            while (pending.Count > 0)
            {
                var loop = pending.Pop();
                var crossings = loop.Count >= 4 ? PolygonIntersection(loop) : new List<SegmentIntersection>();
                if (crossings.Count == 0)
                {
                    result.Add(loop);
                    continue;
                }
                var c = crossings[0];
                int n = loop.Count;
                // loop one: X, points i+1..j; loop two: X, points j+1..i (around the end)
                var first = new List<Vector2> { c.X };
                for (int k = c.I + 1; k <= c.J; k++) first.Add(loop[k]);
                var second = new List<Vector2> { c.X };
                for (int k = c.J + 1; k != c.I + 1 + n; k++) second.Add(loop[k % n]);
                pending.Push(RemoveDuplicates(first));
                pending.Push(RemoveDuplicates(second));
            }
            return result;
        }

        // The largest of the simple loops of a closed path.
        public static List<Vector2> GetMaxSimplifyPolygon(List<Vector2> polygon)
        {
            if (polygon == null || polygon.Count < 3) return polygon == null ? new List<Vector2>() : new List<Vector2>(polygon);
            List<Vector2> best = null;
            float bestArea = -1f;
            foreach (var loop in GetChildSimplifyPolygon(polygon))
            {
                float area = Math.Abs(SignedArea(loop));
                if (area > bestArea)
                {
                    best = loop;
                    bestArea = area;
                }
            }
            return best ?? new List<Vector2>(polygon);
        }

        // The curve without repeated points and without `count` points at each end (kept if it would get too short).
        public static List<Vector2> TrimCurve(List<Vector2> curve, int count)
        {
            var trimmed = RemoveDuplicates(curve);
            if (count > 0 && trimmed.Count - 2 * count >= 2)
            {
                trimmed = trimmed.GetRange(count, trimmed.Count - 2 * count);
            }
            return trimmed;
        }

        private static List<Vector2> RemoveDuplicates(List<Vector2> points)
        {
            var result = new List<Vector2>();
            if (points == null) return result;
            foreach (var p in points)
            {
                if (result.Count == 0 || (p - result[result.Count - 1]).sqrMagnitude > Epsilon * Epsilon)
                {
                    result.Add(p);
                }
            }
            while (result.Count > 1 && (result[0] - result[result.Count - 1]).sqrMagnitude <= Epsilon * Epsilon)
            {
                result.RemoveAt(result.Count - 1);
            }
            return result;
        }

        private struct Crossing
        {
            public int CurveSegment;
            public float CurveT;
            public int Edge;
            public float EdgeT;
            public Vector2 Point;
        }

        // Cuts the polygon along the curve between the curve's first two crossings of the border, the curve's ends carried on
        // in their directions out of the polygon (a stroke cuts right through). The two pieces keep the polygon's orientation;
        // a piece smaller than minArea fails the cut.
        public static bool BreakPolygon2D_Ex(List<Vector2> polygon, List<Vector2> curve, out List<Vector2> splits_ccw, out List<Vector2> splits_cw, float minArea)
        {
            splits_ccw = new List<Vector2>();
            splits_cw = new List<Vector2>();
            if (polygon == null || curve == null || polygon.Count < 3 || curve.Count < 2) return false;
            curve = new List<Vector2>(curve);
            curve.Insert(0, curve[0] + (curve[0] - curve[1]).normalized * 1000f);
            curve.Add(curve[curve.Count - 1] + (curve[curve.Count - 1] - curve[curve.Count - 2]).normalized * 1000f);

            int n = polygon.Count;
            var crossings = new List<Crossing>();
            for (int k = 0; k < curve.Count - 1 && crossings.Count < 2; k++)
            {
                var found = new List<Crossing>();
                for (int e = 0; e < n; e++)
                {
                    Vector2 x;
                    float t, u;
                    if (SegmentCross(curve[k], curve[k + 1], polygon[e], polygon[(e + 1) % n], out x, out t, out u))
                    {
                        found.Add(new Crossing { CurveSegment = k, CurveT = t, Edge = e, EdgeT = u, Point = x });
                    }
                }
                found.Sort((a, b) => a.CurveT.CompareTo(b.CurveT));
                foreach (var c in found)
                {
                    if (crossings.Count > 0 && (c.Point - crossings[crossings.Count - 1].Point).sqrMagnitude <= Epsilon * Epsilon) continue;
                    if (crossings.Count < 2) crossings.Add(c);
                }
            }
            if (crossings.Count < 2) return false;

            var entry = crossings[0];
            var exit = crossings[1];
            var inner = new List<Vector2>();
            for (int k = entry.CurveSegment + 1; k <= exit.CurveSegment; k++) inner.Add(curve[k]);

            // piece one: entry, along the cut, exit, then the border from exit on to entry
            var pieceOne = new List<Vector2> { entry.Point };
            pieceOne.AddRange(inner);
            pieceOne.Add(exit.Point);
            pieceOne.AddRange(BorderBetween(polygon, exit, entry));

            // piece two: exit, back along the cut, entry, then the border from entry on to exit
            var pieceTwo = new List<Vector2> { exit.Point };
            for (int k = inner.Count - 1; k >= 0; k--) pieceTwo.Add(inner[k]);
            pieceTwo.Add(entry.Point);
            pieceTwo.AddRange(BorderBetween(polygon, entry, exit));

            pieceOne = RemoveDuplicates(pieceOne);
            pieceTwo = RemoveDuplicates(pieceTwo);
            if (pieceOne.Count < 3 || pieceTwo.Count < 3) return false;
            if (Math.Abs(SignedArea(pieceOne)) < minArea || Math.Abs(SignedArea(pieceTwo)) < minArea) return false;

            splits_ccw = pieceOne;
            splits_cw = pieceTwo;
            return true;
        }

        // The polygon's vertices met going forward along the border from one crossing to the other.
        private static List<Vector2> BorderBetween(List<Vector2> polygon, Crossing from, Crossing to)
        {
            var result = new List<Vector2>();
            int n = polygon.Count;
            if (from.Edge == to.Edge && to.EdgeT >= from.EdgeT) return result;
            int e = from.Edge;
            do
            {
                e = (e + 1) % n;
                result.Add(polygon[e]);
            } while (e != to.Edge);
            return result;
        }
    }
}
