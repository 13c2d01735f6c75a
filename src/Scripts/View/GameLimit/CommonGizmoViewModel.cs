/*
 * Concrete common gizmo view model; adds nothing beyond its base class.
 */
namespace RenleDor.AEX {
    
    
    public class CommonGizmoViewModel : CommonGizmoViewModelBase {
        
        public CommonGizmoViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
