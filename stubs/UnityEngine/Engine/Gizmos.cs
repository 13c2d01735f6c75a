// Stands in for UnityEngine.Gizmos and UnityEngine.Graphics: drawing calls that draw nothing.
namespace UnityEngine
{
    /// <summary>
    /// Every call here does nothing, unlike Unity, which draws gizmos and blits textures.
    /// </summary>
    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
        public static void DrawCube(Vector3 center, Vector3 size) { }
    }

    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
    }
}
