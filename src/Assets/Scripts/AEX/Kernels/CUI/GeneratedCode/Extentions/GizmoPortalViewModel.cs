/*
 * Supplies the id computations the base class wires up in Bind, turning the assigned
 * MyGizmoPortal's Info into SelfId and TargetId.
 */
using uFrame.Kernel;
namespace RenleDor.AEX {
    using UnityEngine;
    using uFrame.IOC;
    using uFrame.Kernel;
    using sylalia;
    using DG.Tweening;

    
    public class GizmoPortalViewModel : GizmoPortalViewModelBase {

        /// <summary>
        /// A plain field rather than an observable property, so it is neither serialized nor listed
        /// by FillProperties.
        /// </summary>
        public float cooldown_time;

        /// <summary>
        /// <para>
        /// Default constructor.
        /// </para>
        /// </summary>
        public GizmoPortalViewModel(IEventAggregator aggregator)
            : 
                base(aggregator) {
        }
        
        /// <summary>
        /// Yields "n/a" instead of null while no portal is assigned.
        /// </summary>
        public override string ComputeSelfId() {
            if(MyGizmoPortal != null) return MyGizmoPortal.Info.Id;
            return "n/a";
        }
        
        public override string ComputeTargetId() {
            if(MyGizmoPortal != null) return MyGizmoPortal.Info.TargetId;
            return "n/a";
        }
        
    }
}
