/*
 * Trail view model with no additions; its state and commands come from TrailObjectViewModelBase.
 */
namespace RenleDor.AEX {
    
    
    public class TrailObjectViewModel : TrailObjectViewModelBase {
        
        public TrailObjectViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
