using UnityEngine;

namespace sylalia
{
    // Marks an axis (hinge) of a GizmoWood; GizmoWood.SetupChildren finds the axises under AxisGroup.
    public class GizmoWood_Axis : MonoBehaviour
    {
    }
}
