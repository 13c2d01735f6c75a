/*
 * Concrete leaderboard right-screen view adding nothing to its generated base.
 */
namespace RenleDor.AEX
{
    public class LeaderboardRightScreenView : LeaderboardRightScreenViewBase
    {
    }
}
