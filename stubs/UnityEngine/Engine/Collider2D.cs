// Stands in for UnityEngine.Collider2D and its circle and polygon shapes and PhysicsMaterial2D: shapes kept as values, with point tests computed in world space.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class PhysicsMaterial2D : Object { }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public PhysicsMaterial2D sharedMaterial { get; set; }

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
            return ContainsLocal(new Vector2(local.x, local.y));
        }

        internal virtual bool ContainsLocal(Vector2 p) { return false; }
    }

    public sealed class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;

        internal override bool ContainsLocal(Vector2 p) { return p.sqrMagnitude <= radius * radius; }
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
