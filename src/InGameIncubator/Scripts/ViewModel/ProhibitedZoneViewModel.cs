/*
 * Concrete view model over ProhibitedZoneViewModelBase; its constructor only passes the event
 * aggregator up.
 */
namespace RenleDor.AEX {
    
    
    public class ProhibitedZoneViewModel : ProhibitedZoneViewModelBase {
        
        public ProhibitedZoneViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
