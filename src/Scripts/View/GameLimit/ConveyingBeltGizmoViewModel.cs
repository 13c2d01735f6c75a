/*
 * Concrete conveying belt gizmo view model; adds nothing beyond its base class.
 */
namespace RenleDor.AEX {
    
    
    public class ConveyingBeltGizmoViewModel : ConveyingBeltGizmoViewModelBase {
        
        public ConveyingBeltGizmoViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
