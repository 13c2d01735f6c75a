// Stands in for UnityEngine.Joint2D and its kinds (hinge, distance, fixed) and JointMotor2D: joint settings kept as values, nothing simulated.
namespace UnityEngine
{
    /// <summary>
    /// The settings are only stored here; unlike Unity, no joint ever constrains or moves a body.
    /// </summary>
    public struct JointMotor2D
    {
        public float motorSpeed { get; set; }
        public float maxMotorTorque { get; set; }
    }

    public class Joint2D : Behaviour
    {
        public Rigidbody2D connectedBody { get; set; }
        public bool enableCollision { get; set; }
    }

    public class AnchoredJoint2D : Joint2D
    {
        public bool autoConfigureConnectedAnchor { get; set; } = true;
        public Vector2 connectedAnchor { get; set; }
    }

    public sealed class HingeJoint2D : AnchoredJoint2D
    {
        public bool useMotor { get; set; }
        public bool useLimits { get; set; }
        public JointMotor2D motor { get; set; }
    }

    public sealed class DistanceJoint2D : AnchoredJoint2D
    {
        public bool autoConfigureDistance { get; set; } = true;
        public float distance { get; set; } = 1f;
    }

    public sealed class FixedJoint2D : AnchoredJoint2D { }
}
