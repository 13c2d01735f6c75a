/*
 * Pairs a PlayFab GetLeaderboardAroundPlayerRequest with a GetLeaderboardAroundPlayerResult in two
 * public fields.
 */
using PlayFab.ClientModels;

namespace RenleDor.AEX
{
    public class GetLeaderboardAroundCurrentUserRequestResultPair
    {
        public GetLeaderboardAroundPlayerRequest request;
        public GetLeaderboardAroundPlayerResult result;
    }
}
