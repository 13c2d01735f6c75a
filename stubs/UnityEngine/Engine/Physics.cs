// Stands in for UnityEngine.Physics and UnityEngine.RaycastHit: there is no 3D physics world, so a raycast hits nothing.
namespace UnityEngine
{
    public struct RaycastHit
    {
        public Vector3 point { get; set; }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            return false;
        }
    }
}
