// Stands in for UnityEngine.Rigidbody2D: a body's values, nothing simulated; forces change the velocity at once.
namespace UnityEngine
{
    public enum CollisionDetectionMode2D
    {
        Discrete = 0,
        Continuous = 1
    }

    public enum ForceMode2D
    {
        Force = 0,
        Impulse = 1
    }

    public sealed class Rigidbody2D : Component
    {
        public bool isKinematic { get; set; }
        public CollisionDetectionMode2D collisionDetectionMode { get; set; }
        public float mass { get; set; } = 1f;
        public Vector2 velocity { get; set; }
        // Degrees a second.
        public float angularVelocity { get; set; }
        // In the body's own space: its origin, with no shapes to weigh.
        public Vector2 centerOfMass { get; set; }

        // The body's place is its transform's.
        public Vector2 position
        {
            get { return transform.position; }
            set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
        }

        // A force acts for one physics step; an impulse at once.
        public void AddForce(Vector2 force) { AddForce(force, ForceMode2D.Force); }
        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            if (isKinematic || mass <= 0f) return;
            velocity += force / mass * (mode == ForceMode2D.Impulse ? 1f : Time.fixedDeltaTime);
        }

        // The mass stands for the moment of inertia; radians become degrees.
        public void AddTorque(float torque) { AddTorque(torque, ForceMode2D.Force); }
        public void AddTorque(float torque, ForceMode2D mode)
        {
            if (isKinematic || mass <= 0f) return;
            angularVelocity += torque / mass * (mode == ForceMode2D.Impulse ? 1f : Time.fixedDeltaTime) * (180f / Mathf.PI);
        }
    }
}
