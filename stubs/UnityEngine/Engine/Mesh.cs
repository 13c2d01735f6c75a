// Stands in for UnityEngine.Mesh and UnityEngine.MeshFilter: vertex data kept in plain arrays.
namespace UnityEngine
{
    public sealed class Mesh : Object
    {
        Vector3[] m_Vertices = new Vector3[0];
        int[] m_Triangles = new int[0];
        Color[] m_Colors = new Color[0];
        Vector2[] m_Uv = new Vector2[0];

        // Each get and set copies the array, as the engine does.
        public Vector3[] vertices { get { return (Vector3[])m_Vertices.Clone(); } set { m_Vertices = value == null ? new Vector3[0] : (Vector3[])value.Clone(); } }
        public int[] triangles { get { return (int[])m_Triangles.Clone(); } set { m_Triangles = value == null ? new int[0] : (int[])value.Clone(); } }
        public Color[] colors { get { return (Color[])m_Colors.Clone(); } set { m_Colors = value == null ? new Color[0] : (Color[])value.Clone(); } }
        public Vector2[] uv { get { return (Vector2[])m_Uv.Clone(); } set { m_Uv = value == null ? new Vector2[0] : (Vector2[])value.Clone(); } }

        internal Vector3[] VerticesNoCopy { get { return m_Vertices; } }

        public void Clear()
        {
            m_Vertices = new Vector3[0];
            m_Triangles = new int[0];
            m_Colors = new Color[0];
            m_Uv = new Vector2[0];
        }

        public void Optimize() { }

        internal Mesh Copy()
        {
            return new Mesh { name = name, m_Vertices = m_Vertices, m_Triangles = m_Triangles, m_Colors = m_Colors, m_Uv = m_Uv };
        }
    }

    public sealed class MeshFilter : Component
    {
        // Not copied by Instantiate: a copy makes its own mesh when asked.
        [System.NonSerialized] Mesh owned;

        public Mesh sharedMesh { get; set; }

        // This filter's own mesh: a copy of the shared one (or a new one) made the first time it is asked for.
        public Mesh mesh
        {
            get
            {
                if (owned != null && ReferenceEquals(owned, sharedMesh)) return owned;
                owned = sharedMesh != null ? sharedMesh.Copy() : new Mesh();
                sharedMesh = owned;
                return owned;
            }
            set { sharedMesh = value; owned = value; }
        }
    }
}
