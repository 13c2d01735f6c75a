/*
 * Adds action_1, which the RotateGizmo view's Bind calls; it looks up the object's Rigidbody2D
 * into a local.
 */
using UnityEngine;

namespace RenleDor.AEX
{
    public partial class RotateGizmoView
    {
        public void action_1()
        {
            var rigid = gameObject.GetComponent<Rigidbody2D>();
        }
    }
}
