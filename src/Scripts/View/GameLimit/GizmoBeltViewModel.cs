/*
 * Concrete gizmo belt view model; only forwards the event aggregator.
 */
namespace RenleDor.AEX {
    
    
    public class GizmoBeltViewModel : GizmoBeltViewModelBase {
        
        public GizmoBeltViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
