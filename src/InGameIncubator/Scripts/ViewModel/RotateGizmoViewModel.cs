/*
 * Concrete view model over RotateGizmoViewModelBase; its constructor only forwards the aggregator.
 */
namespace RenleDor.AEX {
    
    
    public class RotateGizmoViewModel : RotateGizmoViewModelBase {
        
        public RotateGizmoViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
