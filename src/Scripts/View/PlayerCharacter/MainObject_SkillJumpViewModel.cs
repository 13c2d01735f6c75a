/*
 * Concrete jump-skill view model adding nothing to its base.
 */
namespace RenleDor.AEX {
    public class MainObject_SkillJumpViewModel : MainObject_SkillJumpViewModelBase { 

        public MainObject_SkillJumpViewModel(uFrame.Kernel.IEventAggregator aggregator) : base(aggregator) { }

    }
}
