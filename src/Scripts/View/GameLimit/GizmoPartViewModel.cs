/*
 * Concrete gizmo part view model; adds nothing beyond its generated base.
 */
namespace RenleDor.AEX {
    
    
    public class GizmoPartViewModel : GizmoPartViewModelBase {
        
        public GizmoPartViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
