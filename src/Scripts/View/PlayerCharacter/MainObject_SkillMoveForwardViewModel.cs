/*
 * Concrete move-forward skill view model adding nothing to its base.
 */
namespace RenleDor.AEX {
    public class MainObject_SkillMoveForwardViewModel : MainObject_SkillMoveForwardViewModelBase { 

        public MainObject_SkillMoveForwardViewModel(uFrame.Kernel.IEventAggregator aggregator) : base(aggregator) { }

    }
}
