/*
 * Concrete half-gravity skill view model; only forwards the event aggregator.
 */
namespace RenleDor.AEX {
    public class MainObject_SkillHalfGravityViewModel : MainObject_SkillHalfGravityViewModelBase { 

        public MainObject_SkillHalfGravityViewModel(uFrame.Kernel.IEventAggregator aggregator) : base(aggregator) { }

    }
}
