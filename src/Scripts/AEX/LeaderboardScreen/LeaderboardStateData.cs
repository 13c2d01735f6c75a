/*
 * A leaderboard's loading flags, overall, downward and upward, each a WProperty so that listeners
 * see changes.
 */
namespace RenleDor.AEX
{
    public class LeaderboardStateData
    {
        public WProperty<bool> IsLoading = new WProperty<bool>();

        public WProperty<bool> IsLoadingDown = new WProperty<bool>();

        public WProperty<bool> IsLoadingUp = new WProperty<bool>();
    }
}
