/*
 * Concrete combo view model; hands the event aggregator to its base unchanged.
 */
namespace RenleDor.AEX {
    
    
    public class ComboViewModel : ComboViewModelBase {
        
        public ComboViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
