/*
 * Concrete gain view model that adds nothing beyond its generated base.
 */
namespace RenleDor.AEX {
    
    
    public class GainStuffViewModel : GainStuffViewModelBase {
        
        public GainStuffViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
