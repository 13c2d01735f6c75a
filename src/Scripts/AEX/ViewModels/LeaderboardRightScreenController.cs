/*
 * The concrete leaderboard right-screen controller; all of its behaviour comes from the base
 * class.
 */
namespace RenleDor.AEX
{
    public class LeaderboardRightScreenController : LeaderboardRightScreenControllerBase
    {
        public LeaderboardRightScreenController()
        {
        }
    }
}
