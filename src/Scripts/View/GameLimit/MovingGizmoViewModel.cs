/*
 * Concrete moving gizmo view model; adds nothing beyond its generated base.
 */
namespace RenleDor.AEX {
    
    
    public class MovingGizmoViewModel : MovingGizmoViewModelBase {
        
        public MovingGizmoViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
