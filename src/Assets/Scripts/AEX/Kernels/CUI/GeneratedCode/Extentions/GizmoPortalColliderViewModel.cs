/*
 * Concrete portal collider view model with no members of its own; its constructor only passes the
 * event aggregator to GizmoPortalColliderViewModelBase.
 */
using uFrame.Kernel;
namespace RenleDor.AEX {


    public class GizmoPortalColliderViewModel : GizmoPortalColliderViewModelBase {

        /// <summary>
        /// <para>
        /// Default constructor.
        /// </para>
        /// </summary>
        public GizmoPortalColliderViewModel(IEventAggregator aggregator)
            : 
                base(aggregator) {
        }
    }
}
