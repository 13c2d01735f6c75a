/*
 * Concrete normal-skill view model adding nothing to its base.
 */
namespace RenleDor.AEX {
    public class MainObject_SkillNormalViewModel : MainObject_SkillNormalViewModelBase { 

        public MainObject_SkillNormalViewModel(uFrame.Kernel.IEventAggregator aggregator) : base(aggregator) { }

    }
}
