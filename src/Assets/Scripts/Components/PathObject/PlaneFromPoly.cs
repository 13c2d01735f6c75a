/*
 * BuildMesh makes one vertex per polygon point at z 0 and maps UVs over the polygon's bounding
 * box. It takes its triangles from Triangulate and puts the mesh and mat on the GameObject's
 * MeshFilter and MeshRenderer, adding either one if it is missing. Triangulate first orders the
 * points counter-clockwise by SignedArea. It then clips ears, where IsEar and InsideTriangle
 * accept a corner only when it turns left and holds no other remaining point.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RenleDor.AEX
{
    // Fills a closed 2D polygon (local coordinates) with a flat mesh drawn with mat.
    public class PlaneFromPoly : MonoBehaviour
    {
        public Material mat;

        public void BuildMesh(List<Vector2> poly)
        {
            // Fewer than three points cannot form a triangle, so any existing mesh is left
            // untouched.
            if (poly == null || poly.Count < 3)
            {
                return;
            }

            var vertices = new Vector3[poly.Count];
            var uv = new Vector2[poly.Count];
            // The bounds are seeded with the first point, so min and max only ever hold real
            // coordinates.
            Vector2 min = poly[0];
            Vector2 max = poly[0];
            foreach (var p in poly)
            {
                min = new Vector2(Mathf.Min(min.x, p.x), Mathf.Min(min.y, p.y));
                max = new Vector2(Mathf.Max(max.x, p.x), Mathf.Max(max.y, p.y));
            }
            Vector2 size = max - min;
            for (int i = 0; i < poly.Count; i++)
            {
                vertices[i] = new Vector3(poly[i].x, poly[i].y, 0f);
                // UVs stretch the bounding box to the range 0 to 1. For example, points (2,1),
                // (6,1) and (6,3) give min (2,1) and size (4,2), so (6,3) gets uv (1,1). A zero
                // width or height gives 0 on that axis instead of dividing by zero.
                uv[i] = new Vector2(size.x > 0f ? (poly[i].x - min.x) / size.x : 0f, size.y > 0f ? (poly[i].y - min.y) / size.y : 0f);
            }

            var mesh = new Mesh();
            mesh.vertices = vertices;
            mesh.uv = uv;
            mesh.triangles = Triangulate(poly);

            MeshFilter filter = gameObject.GetComponent<MeshFilter>();
            if (filter == null)
            {
                filter = gameObject.AddComponent<MeshFilter>();
            }
            filter.mesh = mesh;

            MeshRenderer meshRenderer = gameObject.GetComponent<MeshRenderer>();
            if (meshRenderer == null)
            {
                meshRenderer = gameObject.AddComponent<MeshRenderer>();
            }
            meshRenderer.enabled = true;
            // sharedMaterial assigns mat itself, with no per-renderer copy.
            meshRenderer.sharedMaterial = mat;
        }

        // Ear clipping; the triangles wind counter-clockwise whatever the polygon's winding.
        public static int[] Triangulate(List<Vector2> poly)
        {
            int n = poly.Count;
            var indices = new List<int>();
            if (n < 3)
            {
                return indices.ToArray();
            }

            var remaining = new List<int>(n);
            // A positive signed area means counter-clockwise, so the indices go in order. A
            // clockwise or zero-area polygon is walked backwards, so the rest of the method always
            // sees counter-clockwise order.
            if (SignedArea(poly) > 0f)
            {
                for (int i = 0; i < n; i++) remaining.Add(i);
            }
            else
            {
                for (int i = n - 1; i >= 0; i--) remaining.Add(i);
            }

            // guard limits tries without finding an ear to twice the remaining count and resets
            // after each ear. When no ear can be found, for example with collinear or crossing
            // points, the loop stops with a partial result instead of spinning forever.
            int guard = 2 * n;
            // Starting at the last index makes the first candidate corner remaining[0], with
            // neighbours remaining[count-1] and remaining[1].
            int v = remaining.Count - 1;
            while (remaining.Count > 2)
            {
                if (guard-- <= 0)
                {
                    break;
                }
                int count = remaining.Count;
                // Taking each index modulo the current count wraps the walk around the shrinking
                // list; after a removal, v can equal count and wraps to 0.
                int u = v % count;
                v = (u + 1) % count;
                int w = (v + 1) % count;
                if (IsEar(poly, remaining, u, v, w))
                {
                    // Each ear adds the triangle u, v, w and drops its middle corner, so an
                    // n-point polygon gives n-2 triangles when every clip succeeds.
                    indices.Add(remaining[u]);
                    indices.Add(remaining[v]);
                    indices.Add(remaining[w]);
                    remaining.RemoveAt(v);
                    guard = 2 * remaining.Count;
                }
            }
            return indices.ToArray();
        }

        private static float SignedArea(List<Vector2> poly)
        {
            float area = 0f;
            for (int p = poly.Count - 1, q = 0; q < poly.Count; p = q++)
            {
                // Shoelace formula over each edge, with p trailing q and starting at the last
                // point to close the loop. For example, the square (0,0), (1,0), (1,1), (0,1)
                // gives terms 0, 0, 1 and 1, which sum to 2 and halve to area 1, positive for
                // counter-clockwise.
                area += poly[p].x * poly[q].y - poly[q].x * poly[p].y;
            }
            return area * 0.5f;
        }

        private static bool IsEar(List<Vector2> poly, List<int> remaining, int u, int v, int w)
        {
            Vector2 a = poly[remaining[u]];
            Vector2 b = poly[remaining[v]];
            Vector2 c = poly[remaining[w]];
            // This is the cross product of ab and ac. Zero or negative means a straight or reflex
            // corner in counter-clockwise order, which cannot be an ear.
            if ((b.x - a.x) * (c.y - a.y) - (b.y - a.y) * (c.x - a.x) <= 0f)
            {
                return false;
            }
            // Every other remaining point is tested, reflex or not, so each ear test costs one
            // pass over the list.
            for (int i = 0; i < remaining.Count; i++)
            {
                if (i == u || i == v || i == w)
                {
                    continue;
                }
                if (InsideTriangle(a, b, c, poly[remaining[i]]))
                {
                    return false;
                }
            }
            return true;
        }

        private static bool InsideTriangle(Vector2 a, Vector2 b, Vector2 c, Vector2 p)
        {
            float ab = (b.x - a.x) * (p.y - a.y) - (b.y - a.y) * (p.x - a.x);
            float bc = (c.x - b.x) * (p.y - b.y) - (c.y - b.y) * (p.x - b.x);
            float ca = (a.x - c.x) * (p.y - c.y) - (a.y - c.y) * (p.x - c.x);
            // A point counts as inside when it lies left of or on all three edges of the
            // counter-clockwise triangle, so a point on an edge also blocks the ear.
            return ab >= 0f && bc >= 0f && ca >= 0f;
        }
    }
}
