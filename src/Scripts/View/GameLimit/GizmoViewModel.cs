/*
 * Concrete gizmo view model; adds nothing beyond its generated base.
 */
namespace RenleDor.AEX {
    
    
    public class GizmoViewModel : GizmoViewModelBase {
        
        public GizmoViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
