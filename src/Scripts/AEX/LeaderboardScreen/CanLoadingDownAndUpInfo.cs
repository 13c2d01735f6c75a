/*
 * Two flags for whether more leaderboard rows can load downward or upward.
 */
namespace RenleDor.AEX
{
    public class CanLoadingDownAndUpInfo
    {
        public bool CanLoadingDown;

        public bool CanLoadingUp;
    }
}
