// Stands in for UnityEngine.Physics2D and UnityEngine.RaycastHit2D: there is no physics world, so every query finds nothing.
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

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) { return new RaycastHit2D(); }
        public static int RaycastNonAlloc(Vector2 origin, Vector2 direction, RaycastHit2D[] results, float distance) { return 0; }
        public static RaycastHit2D Linecast(Vector2 start, Vector2 end) { return new RaycastHit2D(); }
        public static RaycastHit2D[] LinecastAll(Vector2 start, Vector2 end) { return new RaycastHit2D[0]; }
        public static RaycastHit2D[] CircleCastAll(Vector2 origin, float radius, Vector2 direction) { return new RaycastHit2D[0]; }
        public static Collider2D OverlapPoint(Vector2 point) { return null; }
        public static Collider2D OverlapCircle(Vector2 point, float radius) { return null; }
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius) { return new Collider2D[0]; }
    }
}
