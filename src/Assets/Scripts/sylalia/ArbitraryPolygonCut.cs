/*
 * Converts both vertex lists to points and clips the subject against each edge of the clip polygon
 * in turn. Each pass keeps the part on the inside of that edge. The surviving polygon becomes new
 * Vertex objects, so the result holds at most one piece.
 */
using System.Collections.Generic;
using UnityEngine;

namespace sylalia
{
    // The part of a polygon (any shape) that lies inside a convex clip polygon (Sutherland-Hodgman).
    public static class ArbitraryPolygonCut
    {
        // The pieces of subject inside clip: empty when they do not overlap.
        public static List<List<VertexBase>> Cut(List<VertexBase> subject, List<VertexBase> clip)
        {
            var result = new List<List<VertexBase>>();
            // Fewer than three points on either side yields an empty result rather than an
            // exception.
            if (subject == null || clip == null || subject.Count < 3 || clip.Count < 3) return result;

            var output = new List<Vector2>();
            foreach (var v in subject) output.Add(v.ToPoint());
            var clipPoints = new List<Vector2>();
            foreach (var v in clip) clipPoints.Add(v.ToPoint());
            // The sign of the clip's area sets which side counts as inside, so the clip may be
            // listed clockwise or counterclockwise. A zero-area clip is treated as
            // counterclockwise.
            float orientation = SignedArea(clipPoints) >= 0f ? 1f : -1f;

            // Once a pass leaves no points, the remaining edges are skipped.
            for (int i = 0; i < clipPoints.Count && output.Count > 0; i++)
            {
                Vector2 a = clipPoints[i];
                Vector2 b = clipPoints[(i + 1) % clipPoints.Count];
                var input = output;
                output = new List<Vector2>();
                for (int j = 0; j < input.Count; j++)
                {
                    Vector2 cur = input[j];
                    // prev wraps to the last point when j is 0, so the closing edge of the polygon
                    // is tested too.
                    Vector2 prev = input[(j + input.Count - 1) % input.Count];
                    // A point exactly on the clip line counts as inside.
                    bool curIn = Side(a, b, cur) * orientation >= 0f;
                    bool prevIn = Side(a, b, prev) * orientation >= 0f;
                    if (curIn)
                    {
                        // Going from outside to inside, the crossing point is added before the
                        // current point, which keeps the vertex order.
                        if (!prevIn) output.Add(Cross(prev, cur, a, b));
                        output.Add(cur);
                    }
                    else if (prevIn)
                    {
                        // Going from inside to outside, only the crossing point is kept.
                        output.Add(Cross(prev, cur, a, b));
                    }
                }
            }

            // Results with near-zero area, such as a polygon touching the clip only along an edge,
            // are dropped.
            if (output.Count >= 3 && Mathf.Abs(SignedArea(output)) > 1e-6f)
            {
                var piece = new List<VertexBase>();
                foreach (var p in output) piece.Add(new Vertex(p.x, p.y));
                result.Add(piece);
            }
            return result;
        }

        private static float Side(Vector2 a, Vector2 b, Vector2 p)
        {
            // Cross product of a→b with a→p. It is positive when p lies to the left, for example
            // a=(0,0), b=(1,0), p=(0,1) gives 1.
            return (b.x - a.x) * (p.y - a.y) - (b.y - a.y) * (p.x - a.x);
        }

        // Where segment p-q meets the line through a and b.
        private static Vector2 Cross(Vector2 p, Vector2 q, Vector2 a, Vector2 b)
        {
            float sp = Side(a, b, p);
            float sq = Side(a, b, q);
            // Cut calls this only when one end is inside and the other outside, so sp−sq is never
            // zero. For example, sp=2 and sq=−6 give t=0.25.
            float t = sp / (sp - sq);
            return p + (q - p) * t;
        }

        private static float SignedArea(List<Vector2> points)
        {
            float area = 0f;
            for (int i = 0; i < points.Count; i++)
            {
                var a = points[i];
                var b = points[(i + 1) % points.Count];
                // Shoelace sum. The square (0,0),(1,0),(1,1),(0,1) adds 0+1+1+0, giving area 1,
                // positive for counterclockwise order.
                area += a.x * b.y - b.x * a.y;
            }
            return area * 0.5f;
        }
    }
}
