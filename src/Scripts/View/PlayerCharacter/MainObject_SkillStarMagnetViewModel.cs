/*
 * Concrete star-magnet skill view model; only forwards the event aggregator.
 */
namespace RenleDor.AEX {
    public class MainObject_SkillStarMagnetViewModel : MainObject_SkillStarMagnetViewModelBase { 

        public MainObject_SkillStarMagnetViewModel(uFrame.Kernel.IEventAggregator aggregator) : base(aggregator) { }

    }
}
