/*
 * Concrete gizmo wood view model; only forwards the event aggregator.
 */
namespace RenleDor.AEX {
    
    
    public class GizmoWoodViewModel : GizmoWoodViewModelBase {
        
        public GizmoWoodViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
