/*
 * Concrete resurrect skill view model; only forwards the event aggregator.
 */
namespace RenleDor.AEX {
    public class MainObject_SkillResurrectViewModel : MainObject_SkillResurrectViewModelBase { 

        public MainObject_SkillResurrectViewModel(uFrame.Kernel.IEventAggregator aggregator) : base(aggregator) { }

    }
}
