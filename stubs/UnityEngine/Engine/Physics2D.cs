// Stands in for UnityEngine.Physics2D and UnityEngine.RaycastHit2D: there is no simulation; the queries answer from the shapes of the 2D colliders that stand.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct RaycastHit2D
    {
        public Collider2D collider { get; set; }
        public Vector2 point { get; set; }
        public Vector2 normal { get; set; }
        public float distance { get; set; }

        // True when something was hit.
        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public static class Physics2D
    {
        public static Vector2 gravity { get; set; } = new Vector2(0f, -9.81f);

        static IEnumerable<Collider2D> Standing() { return Object.FindObjectsOfType<Collider2D>().Where(c => c.isActiveAndEnabled); }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) { return Linecast(origin, origin + direction.normalized * 1000f); }
        public static int RaycastNonAlloc(Vector2 origin, Vector2 direction, RaycastHit2D[] results, float distance)
        {
            var hits = LinecastAll(origin, origin + direction.normalized * distance);
            int n = Mathf.Min(hits.Length, results.Length);
            System.Array.Copy(hits, results, n);
            return n;
        }
        public static RaycastHit2D Linecast(Vector2 start, Vector2 end) { return LinecastAll(start, end).FirstOrDefault(); }

        // Each collider the segment enters (or starts in), nearest first: where, the outline's normal there and how far.
        public static RaycastHit2D[] LinecastAll(Vector2 start, Vector2 end)
        {
            var hits = new List<RaycastHit2D>();
            Vector2 d = end - start;
            foreach (var c in Standing())
            {
                if (c.OverlapPoint(start)) { hits.Add(new RaycastHit2D { collider = c, point = start, normal = -d.normalized }); continue; }
                float best = float.MaxValue;
                var hit = new RaycastHit2D();
                foreach (var path in c.WorldPaths())
                    for (int i = 0; i < path.Length; i++)
                    {
                        Vector2 a = path[i], e = path[(i + 1) % path.Length] - a;
                        float den = d.x * e.y - d.y * e.x;
                        if (Mathf.Abs(den) < 1e-9f) continue;
                        Vector2 w = a - start;
                        float t = (w.x * e.y - w.y * e.x) / den, u = (w.x * d.y - w.y * d.x) / den;
                        if (t < 0f || t > 1f || u < 0f || u > 1f || t >= best) continue;
                        best = t;
                        Vector2 n = new Vector2(e.y, -e.x).normalized;
                        hit = new RaycastHit2D { collider = c, point = start + d * t, normal = Vector2.Dot(n, d) > 0f ? -n : n, distance = d.magnitude * t };
                    }
                if (hit.collider != null) hits.Add(hit);
            }
            return hits.OrderBy(h => h.distance).ToArray();
        }

        // Only the direction Vector2.zero is cast: the colliders the circle overlaps, hit at its centre.
        public static RaycastHit2D[] CircleCastAll(Vector2 origin, float radius, Vector2 direction)
        {
            return OverlapCircleAll(origin, radius).Select(c => new RaycastHit2D { collider = c, point = origin }).ToArray();
        }

        public static Collider2D OverlapPoint(Vector2 point) { return Standing().FirstOrDefault(c => c.OverlapPoint(point)); }
        public static Collider2D OverlapCircle(Vector2 point, float radius) { return OverlapCircleAll(point, radius).FirstOrDefault(); }
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius)
        {
            return Standing().Where(c => c.OverlapPoint(point) || c.WorldPaths().Any(path => path.Where((a, i) => Distance(point, a, path[(i + 1) % path.Length]) <= radius).Any())).ToArray();
        }

        // Stand-in only, for tests: the engine's part when two colliders begin (enter) or end (leave) to touch. The GameObject of each,
        // and that of its body if another, gets OnTriggerEnter2D/Exit2D with the other collider when either is a trigger, else
        // OnCollisionEnter2D/Exit2D with a contact between them. A disabled collider (or one on an inactive GameObject) touches nothing.
        public static void Contact(Collider2D a, Collider2D b, bool enter = true)
        {
            if (!a.isActiveAndEnabled || !b.isActiveAndEnabled) return;
            bool trigger = a.isTrigger || b.isTrigger;
            string message = "On" + (trigger ? "Trigger" : "Collision") + (enter ? "Enter" : "Exit") + "2D";
            foreach (var (self, other) in new[] { (a, b), (b, a) })
            {
                Vector2 from = self.transform.position, to = other.transform.position;
                object arg = trigger ? (object)other : new Collision2D { gameObject = other.gameObject, relativeVelocity = Vector2.zero,
                    contacts = new[] { new ContactPoint2D { point = Vector2.Lerp(from, to, 0.5f), normal = (from - to).normalized } } };
                var body = self.attachedRigidbody;
                Send(self.gameObject, message, arg);
                if (body != null && body.gameObject != self.gameObject) Send(body.gameObject, message, arg);
            }
        }

        static void Send(GameObject go, string message, object arg)
        {
            foreach (var mb in go.GetComponents<MonoBehaviour>())
            {
                if (mb == null || !mb.isActiveAndEnabled) continue;
                var m = World.Find(mb.GetType(), message, 1);
                if (m != null) m.Invoke(mb, new[] { arg });
            }
        }

        static float Distance(Vector2 p, Vector2 a, Vector2 b)
        {
            Vector2 e = b - a;
            float t = e.sqrMagnitude > 0f ? Mathf.Clamp01(Vector2.Dot(p - a, e) / e.sqrMagnitude) : 0f;
            return (p - (a + e * t)).magnitude;
        }
    }
}
