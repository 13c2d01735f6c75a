// Stands in for UnityEngine.Physics, Collider, BoxCollider and RaycastHit: no 3D physics world; a ray hits the box colliders that stand, as boxes along the world axes.
namespace UnityEngine
{
    public struct RaycastHit
    {
        /// <summary>
        /// Only the point is ever filled, while Unity's RaycastHit also carries the collider,
        /// normal and distance.
        /// </summary>
        public Vector3 point { get; set; }
    }

    public class Collider : Behaviour { }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
    }

    public static class Physics
    {
        // The nearest box in the layer mask that the ray enters within maxDistance.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            float best = maxDistance;
            bool found = false;
            foreach (var box in Object.FindObjectsOfType<BoxCollider>())
            {
                if (!box.isActiveAndEnabled || (layerMask & (1 << box.gameObject.layer)) == 0) continue;
                Vector3 p = box.transform.position + box.center, l = box.transform.lossyScale, z = box.size, o3 = ray.origin, d3 = ray.direction;
                float[] c = { p.x, p.y, p.z }, s = { l.x * z.x / 2f, l.y * z.y / 2f, l.z * z.z / 2f }, os = { o3.x, o3.y, o3.z }, ds = { d3.x, d3.y, d3.z };
                float near = float.MinValue, far = float.MaxValue;
                for (int i = 0; i < 3; i++)
                {
                    float o = os[i], d = ds[i], lo = c[i] - Mathf.Abs(s[i]), hi = c[i] + Mathf.Abs(s[i]);
                    if (Mathf.Abs(d) < 1e-6f) { if (o < lo || o > hi) { near = float.MaxValue; break; } continue; }
                    float t1 = (lo - o) / d, t2 = (hi - o) / d;
                    near = Mathf.Max(near, Mathf.Min(t1, t2));
                    far = Mathf.Min(far, Mathf.Max(t1, t2));
                }
                // A ray that starts inside a box hits it at its origin, at distance 0, unlike
                // Unity, where a raycast misses colliders it starts inside.
                float t = Mathf.Max(near, 0f);
                if (near > far || far < 0f || t > best) continue;
                best = t;
                hitInfo = new RaycastHit { point = ray.origin + ray.direction * t };
                found = true;
            }
            return found;
        }
    }
}
