/*
 * Concrete drop-skill view model adding nothing to its base.
 */
namespace RenleDor.AEX {
    public class MainObject_SkillDropViewModel : MainObject_SkillDropViewModelBase { 

        public MainObject_SkillDropViewModel(uFrame.Kernel.IEventAggregator aggregator) : base(aggregator) { }

    }
}
