/*
 * World edge view model with no additions over WorldEdgeViewModelBase's OutOf command.
 */
namespace RenleDor.AEX {
    
    
    public class WorldEdgeViewModel : WorldEdgeViewModelBase {
        
        public WorldEdgeViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
