/*
 * A view model command carrying a LeaderboardEntry and a PlayfabId string together.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class LeaderboardToPlayRecordCommand : ViewModelCommand
    {
        public LeaderboardEntry LeaderboardEntry { get; set; }

        public string PlayfabId { get; set; }
    }
}
