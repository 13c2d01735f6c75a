/*
 * A 2D polygon kept as its own copy of the vertex array, with a signed area, an ear-clipping
 * triangulation and an outward-offset copy. The sign of SignedArea gives the winding, and both
 * algorithms depend on it. ToTrianglesVertice uses it to decide which corners are convex.
 * ToBorderExtendingPolygon uses it to pick the outside of each edge. The offset returns a new
 * Polygon2Ex and leaves this one as it is.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Dest.Math.Ex
{
    public class Polygon2Ex
    {
        private readonly Vector2[] vertices;

        public Polygon2Ex(Vector2[] vertices)
        {
            // Cloning means later writes to the caller's array do not reach this polygon. Null
            // becomes an empty polygon, which has area 0 and no triangles.
            this.vertices = vertices == null ? new Vector2[0] : (Vector2[])vertices.Clone();
        }

        public Vector2[] Vertices
        {
            // Returns the stored array itself, not a copy.
            get { return vertices; }
        }

        public Vector3[] VerticesV3
        {
            get
            {
                // A new array is built on each call, with every z set to 0 by the
                // Vector2-to-Vector3 conversion.
                var result = new Vector3[vertices.Length];
                for (int i = 0; i < vertices.Length; i++) result[i] = vertices[i];
                return result;
            }
        }

        // Shoelace area, positive when the vertices run counter-clockwise.
        public float SignedArea
        {
            get
            {
                float area = 0f;
                for (int i = 0, n = vertices.Length; i < n; i++)
                {
                    var a = vertices[i];
                    // The modulo closes the ring, so the last vertex pairs with the first.
                    var b = vertices[(i + 1) % n];
                    area += a.x * b.y - b.x * a.y;
                }
                // For the square (0,0),(1,0),(1,1),(0,1) the cross terms are 0, 1, 1 and 0. Their
                // sum is 2, so the area is 1.
                return area * 0.5f;
            }
        }

        // Ear clipping: triangles as indices into Vertices, each wound like the polygon.
        public int[] ToTrianglesVertice()
        {
            int n = vertices.Length;
            var triangles = new List<int>();
            // With fewer than three vertices there is nothing to triangulate, and an empty array
            // is returned.
            if (n < 3) return triangles.ToArray();
            // A zero-area polygon is treated as counter-clockwise.
            bool ccw = SignedArea >= 0f;
            var remaining = new List<int>();
            for (int i = 0; i < n; i++) remaining.Add(i);
            // Each outer pass clips at most one ear, and guard caps the number of passes at n
            // squared.
            int guard = n * n;
            while (remaining.Count > 3 && guard-- > 0)
            {
                bool clipped = false;
                for (int i = 0; i < remaining.Count; i++)
                {
                    // prev, cur and next are neighbours in the shrinking ring, so they wrap around
                    // both ends of remaining.
                    int prev = remaining[(i + remaining.Count - 1) % remaining.Count];
                    int cur = remaining[i];
                    int next = remaining[(i + 1) % remaining.Count];
                    if (!IsEar(prev, cur, next, remaining, ccw)) continue;
                    // For the square 0,1,2,3 the first ear is at 0, giving triangle 3,0,1. That
                    // leaves 1,2,3, which the fan below adds as one triangle.
                    triangles.Add(prev);
                    triangles.Add(cur);
                    triangles.Add(next);
                    // Removing cur shifts the later indices, so the scan restarts from the
                    // beginning on the next outer pass.
                    remaining.RemoveAt(i);
                    clipped = true;
                    break;
                }
                // When no corner qualifies, as with degenerate or self-crossing input, clipping
                // stops and whatever remains is fanned.
                if (!clipped) break;
            }
            if (remaining.Count >= 3)
            {
                // what is left (three points, or a degenerate rest) as a fan
                for (int i = 1; i < remaining.Count - 1; i++)
                {
                    // The fan pivots on remaining[0]. With exactly three vertices left it adds one
                    // triangle.
                    triangles.Add(remaining[0]);
                    triangles.Add(remaining[i]);
                    triangles.Add(remaining[i + 1]);
                }
            }
            return triangles.ToArray();
        }

        private bool IsEar(int prev, int cur, int next, List<int> remaining, bool ccw)
        {
            Vector2 a = vertices[prev], b = vertices[cur], c = vertices[next];
            // The turn from a→b to b→c must agree with the winding: positive for
            // counter-clockwise, negative for clockwise. A collinear corner is never an ear.
            float cross = Cross(b - a, c - b);
            if (ccw ? cross <= 0f : cross >= 0f) return false;
            foreach (int k in remaining)
            {
                // Only vertices still in the ring are tested, and the corner's own three are
                // skipped.
                if (k == prev || k == cur || k == next) continue;
                if (InTriangle(vertices[k], a, b, c)) return false;
            }
            return true;
        }

        private static float Cross(Vector2 u, Vector2 v)
        {
            return u.x * v.y - u.y * v.x;
        }

        /// <summary>
        /// A point counts as inside when the three edge crosses do not take both signs. Points on
        /// an edge or corner therefore count too, and the test works for either winding of a, b, c.
        /// </summary>
        private static bool InTriangle(Vector2 p, Vector2 a, Vector2 b, Vector2 c)
        {
            float d1 = Cross(b - a, p - a);
            float d2 = Cross(c - b, p - b);
            float d3 = Cross(a - c, p - c);
            bool hasNeg = d1 < 0f || d2 < 0f || d3 < 0f;
            bool hasPos = d1 > 0f || d2 > 0f || d3 > 0f;
            return !(hasNeg && hasPos);
        }

        // The polygon grown outward by distance: each vertex moved along the bisector of its two edges' outer normals.
        public Polygon2Ex ToBorderExtendingPolygon(float distance)
        {
            int n = vertices.Length;
            var result = new Vector2[n];
            // With fewer than three vertices there is no inside or outside, so the vertices are
            // copied unchanged.
            if (n < 3)
            {
                for (int i = 0; i < n; i++) result[i] = vertices[i];
                return new Polygon2Ex(result);
            }
            // side flips the edge normals of a clockwise polygon so they still point outward.
            float side = SignedArea >= 0f ? 1f : -1f;
            for (int i = 0; i < n; i++)
            {
                Vector2 prev = vertices[(i + n - 1) % n], cur = vertices[i], next = vertices[(i + 1) % n];
                Vector2 n0 = OuterNormal(cur - prev, side);
                Vector2 n1 = OuterNormal(next - cur, side);
                Vector2 bisector = n0 + n1;
                // When the two normals cancel, as at a spike that doubles back, the vertex moves
                // along the incoming edge's normal only.
                if (bisector.sqrMagnitude < 1e-12f)
                {
                    result[i] = cur + n0 * distance;
                    continue;
                }
                bisector = bisector.normalized;
                // cos is the cosine of the angle between the bisector and each normal. Dividing
                // distance by it keeps both offset edges exactly distance away from their source
                // edges. At a square corner cos is about 0.707, so the vertex moves about 1.414 ×
                // distance.
                float cos = Vector2.Dot(bisector, n0);
                // At very sharp corners, where cos is 0.1 or less, the move is capped at ten times
                // distance.
                float length = cos > 0.1f ? distance / cos : distance * 10f;
                result[i] = cur + bisector * length;
            }
            return new Polygon2Ex(result);
        }

        private static Vector2 OuterNormal(Vector2 edge, float side)
        {
            // for a counter-clockwise polygon the outside is on the right of each edge
            var normal = new Vector2(edge.y, -edge.x) * side;
            // A zero-length edge from repeated vertices yields a zero normal.
            return normal.sqrMagnitude < 1e-12f ? Vector2.zero : normal.normalized;
        }
    }
}
