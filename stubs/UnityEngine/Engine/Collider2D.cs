// Stands in for UnityEngine.Collider2D and its circle and polygon shapes and PhysicsMaterial2D: shapes kept as values, with point tests and outlines computed in world space.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class PhysicsMaterial2D : Object { }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public PhysicsMaterial2D sharedMaterial { get; set; }
        // The shape's centre in the collider's own space.
        public Vector2 offset { get; set; }

        // The Rigidbody2D on this GameObject or the nearest parent that has one.
        public Rigidbody2D attachedRigidbody
        {
            get
            {
                for (var t = transform; t != null; t = t.parent)
                {
                    var body = t.GetComponent<Rigidbody2D>();
                    if (body != null) return body;
                }
                return null;
            }
        }

        // Whether the world point lies in the shape, taken into the collider's own space.
        public bool OverlapPoint(Vector2 point)
        {
            if (!isActiveAndEnabled) return false;
            Vector3 local = transform.worldToLocalMatrix.MultiplyPoint3x4(new Vector3(point.x, point.y, transform.position.z));
            return ContainsLocal(new Vector2(local.x, local.y) - offset);
        }

        internal virtual bool ContainsLocal(Vector2 p) { return false; }

        // The outline in world space (a circle as a 32-gon), for Physics2D's queries.
        internal virtual List<Vector2[]> WorldPaths() { return new List<Vector2[]>(); }

        internal Vector2 ToWorld(Vector2 local) { return Matrix4x4.TRS(transform.position, transform.rotation, transform.lossyScale).MultiplyPoint3x4(local + offset); }
    }

    public sealed class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;

        internal override bool ContainsLocal(Vector2 p) { return p.sqrMagnitude <= radius * radius; }

        internal override List<Vector2[]> WorldPaths()
        {
            var ring = new Vector2[32];
            for (int i = 0; i < ring.Length; i++)
            {
                double a = 2.0 * System.Math.PI * i / ring.Length;
                ring[i] = ToWorld(new Vector2((float)(radius * System.Math.Cos(a)), (float)(radius * System.Math.Sin(a))));
            }
            return new List<Vector2[]> { ring };
        }
    }

    public sealed class PolygonCollider2D : Collider2D
    {
        readonly List<Vector2[]> paths = new List<Vector2[]>();

        public void SetPath(int index, Vector2[] points)
        {
            while (paths.Count <= index) paths.Add(new Vector2[0]);
            paths[index] = points == null ? new Vector2[0] : (Vector2[])points.Clone();
        }

        // One path: a regular polygon of the given sides within the unit square.
        public void CreatePrimitive(int sides)
        {
            if (sides < 3) return;
            var ring = new Vector2[sides];
            for (int i = 0; i < sides; i++)
            {
                double a = 2.0 * System.Math.PI * i / sides;
                ring[i] = new Vector2((float)(0.5 * System.Math.Sin(a)), (float)(0.5 * System.Math.Cos(a)));
            }
            paths.Clear();
            paths.Add(ring);
        }

        internal override List<Vector2[]> WorldPaths() { return paths.ConvertAll(path => System.Array.ConvertAll(path, ToWorld)); }

        // Even-odd rule over every path.
        internal override bool ContainsLocal(Vector2 p)
        {
            bool inside = false;
            foreach (var path in paths)
                for (int i = 0, j = path.Length - 1; i < path.Length; j = i++)
                {
                    Vector2 a = path[i], b = path[j];
                    if ((a.y > p.y) != (b.y > p.y) && p.x < (b.x - a.x) * (p.y - a.y) / (b.y - a.y) + a.x)
                        inside = !inside;
                }
            return inside;
        }
    }
}
