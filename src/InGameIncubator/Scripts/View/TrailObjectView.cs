/*
 * Applies trail view model changes to the transform and its child trails. The direction sets the
 * up axis, the position sets the world position, and the emit flag is copied to each child
 * MeleeWeaponTrail.
 */
using UnityEngine;

namespace RenleDor.AEX
{
    public partial class TrailObjectView
    {
        /// <summary>
        /// Setting transform.up rotates the object so its local y axis points along the given
        /// vector.
        /// </summary>
        public override void DirectionVectorChanged(Vector3 arg1)
        {
            this.transform.up = arg1;
        }

        public override void PositionChanged(Vector3 arg1)
        {
            this.transform.position = arg1;
        }

        /// <summary>
        /// Searches the children on every change, so trails added later also get the flag; inactive
        /// children are skipped by this overload.
        /// </summary>
        public override void EmitChanged(bool arg1)
        {
            base.EmitChanged(arg1);
            var trails = this.GetComponentsInChildren<MeleeWeaponTrail>();
            foreach (var trail in trails)
            {
                trail.Emit = arg1;
            }
        }

        /// <summary>
        /// Overridden with an empty body, so trail recording marks take no action in this view.
        /// </summary>
        public override void TrailMark4RecordingExecuted(TrailMark4RecordingCommand command)
        {
        }
    }
}
