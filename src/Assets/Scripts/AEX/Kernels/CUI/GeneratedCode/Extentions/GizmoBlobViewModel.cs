/*
 * Concrete blob view model with no members of its own, only forwarding the event aggregator to
 * GizmoBlobViewModelBase.
 */
namespace RenleDor.AEX {
    using uFrame.Kernel;
    
    public class GizmoBlobViewModel : GizmoBlobViewModelBase {
        
        /// <summary>
        /// <para>
        /// Default constructor.
        /// </para>
        /// </summary>
        public GizmoBlobViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
