// Stands in for UnityEngine.Renderer and its kinds (SpriteRenderer, MeshRenderer, TrailRenderer, ParticleSystemRenderer): what to draw, kept as values; nothing is drawn.
namespace UnityEngine
{
    public class Renderer : Component
    {
        Material shared;
        // Not copied by Instantiate: a copy makes its own material when asked.
        [System.NonSerialized] bool ownsMaterial;

        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";

        public Material sharedMaterial
        {
            get { return shared; }
            set { shared = value; ownsMaterial = false; }
        }

        // This renderer's own material: a copy of the shared one made the first time it is asked for (a placeholder's, of
        // missing art, a blank one).
        public Material material
        {
            get
            {
                if (shared == null && gameObject.placeholder) shared = new Material();
                if (!ownsMaterial && shared != null)
                {
                    shared = shared.Copy();
                    ownsMaterial = true;
                }
                return shared;
            }
            set { shared = value; ownsMaterial = value != null; }
        }

        // The box around what is drawn, in world space.
        public Bounds bounds
        {
            get
            {
                var local = LocalPoints();
                if (local == null || local.Length == 0) return new Bounds(transform.position, Vector3.zero);
                Matrix4x4 toWorld = Matrix4x4.TRS(transform.position, transform.rotation, transform.lossyScale);
                var b = new Bounds(toWorld.MultiplyPoint3x4(local[0]), Vector3.zero);
                for (int i = 1; i < local.Length; i++) b.Encapsulate(toWorld.MultiplyPoint3x4(local[i]));
                return b;
            }
        }

        // The corners of what is drawn, in this object's own space.
        internal virtual Vector3[] LocalPoints() { return null; }

        internal static Vector3[] Corners(Bounds b)
        {
            Vector3 lo = b.min, hi = b.max;
            return new[] { lo, new Vector3(hi.x, lo.y, lo.z), new Vector3(lo.x, hi.y, hi.z), hi };
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;

        internal override Vector3[] LocalPoints() { return sprite == null ? null : Corners(sprite.bounds); }
    }

    public class MeshRenderer : Renderer
    {
        internal override Vector3[] LocalPoints()
        {
            var filter = GetComponent<MeshFilter>();
            return filter == null || filter.sharedMesh == null ? null : filter.sharedMesh.VerticesNoCopy;
        }
    }

    public class TrailRenderer : Renderer { }

    public class ParticleSystemRenderer : Renderer { }
}
