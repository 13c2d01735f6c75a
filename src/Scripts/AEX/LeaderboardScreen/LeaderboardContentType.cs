/*
 * Which leaderboard list to show: the rows around the player, or friends.
 */
namespace RenleDor.AEX
{
    public enum LeaderboardContentType
    {
        Around,
        Friend
    }
}
