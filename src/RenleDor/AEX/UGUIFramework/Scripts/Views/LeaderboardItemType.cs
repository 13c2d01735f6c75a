/*
 * Two kinds of leaderboard item, Around and Friend, numbered 0 and 1 by default.
 */
namespace RenleDor.AEX
{
    public enum LeaderboardItemType
    {
        Around,
        Friend
    }
}
