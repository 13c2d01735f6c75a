/*
 * World element view model with no additions over WorldElementViewModelBase.
 */
namespace RenleDor.AEX {
    
    
    public class WorldElementViewModel : WorldElementViewModelBase {
        
        public WorldElementViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
