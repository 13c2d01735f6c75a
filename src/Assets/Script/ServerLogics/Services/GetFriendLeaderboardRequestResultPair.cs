/*
 * Pairs a PlayFab GetFriendLeaderboardRequest with a GetLeaderboardResult in two public fields.
 */
using PlayFab.ClientModels;

namespace RenleDor.AEX
{
    public class GetFriendLeaderboardRequestResultPair
    {
        public GetFriendLeaderboardRequest request;
        public GetLeaderboardResult result;
    }
}
