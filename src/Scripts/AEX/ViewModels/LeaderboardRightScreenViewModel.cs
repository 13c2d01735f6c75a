/*
 * A concrete leaderboard right-screen view model that only passes the event aggregator to its
 * base.
 */
using RenleDor.AEX;
using uFrame.Kernel;
using UniRx;


namespace RenleDor.AEX {
    public class LeaderboardRightScreenViewModel : LeaderboardRightScreenViewModelBase {
        public LeaderboardRightScreenViewModel(IEventAggregator aggregator) : base(aggregator) {
        }
    }
}
