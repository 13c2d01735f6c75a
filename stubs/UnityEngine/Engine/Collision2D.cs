// Stands in for UnityEngine.Collision2D and UnityEngine.ContactPoint2D: what a 2D contact reports, as values.
namespace UnityEngine
{
    public struct ContactPoint2D
    {
        public Vector2 point { get; set; }
        public Vector2 normal { get; set; }
    }

    public class Collision2D
    {
        public GameObject gameObject { get; set; }
        public ContactPoint2D[] contacts { get; set; } = new ContactPoint2D[0];
        public Vector2 relativeVelocity { get; set; }
    }
}
