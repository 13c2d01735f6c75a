using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using UniRx;


namespace RenleDor.AEX {
    /// <summary>
    /// This class is for reference only. It is an automatic generated code from
    /// uFrame 2.8.2.0. Use this class with extreme caution.
    /// </summary>
    public partial class LevelManagerViewModel : LevelManagerViewModelBase {
        /// <summary>
        /// CreateEmpty in LevelManagerControllerBase builds instances through this constructor,
        /// passing the controller's EventAggregator.
        /// </summary>
        public LevelManagerViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
