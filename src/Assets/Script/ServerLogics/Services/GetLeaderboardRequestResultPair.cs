/*
 * Pairs a PlayFab GetLeaderboardRequest with a GetLeaderboardResult in two public fields.
 */
using PlayFab.ClientModels;

namespace RenleDor.AEX
{
    public class GetLeaderboardRequestResultPair
    {
        public GetLeaderboardRequest request;
        public GetLeaderboardResult result;
    }
}
