/*
 * Stage element view model that adds nothing beyond its base constructor.
 */
namespace RenleDor.AEX {
    
    
    public class StageElementViewModel : StageElementViewModelBase {
        
        public StageElementViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
