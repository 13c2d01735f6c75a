// Stand-in for the PlayFab client SDK's PlayFabClientAPI: calls served by the run's in-memory PlayFabServer, answered on the next frame.
using System;
using PlayFab.ClientModels;
using UnityEngine;

namespace PlayFab
{
    public static class PlayFabClientAPI
    {
        public static void LoginWithCustomID(LoginWithCustomIDRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null)
        {
            Answer(resultCallback, errorCallback, () => PlayFabServer.LoginWithCustomId(request.CustomId, request.CreateAccount == true));
        }

        public static void LoginWithPlayFab(LoginWithPlayFabRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null)
        {
            Answer(resultCallback, errorCallback, () => PlayFabServer.LoginWithPlayFab(request.Username, request.Password));
        }

        public static void RegisterPlayFabUser(RegisterPlayFabUserRequest request, Action<RegisterPlayFabUserResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null)
        {
            Answer(resultCallback, errorCallback, () => PlayFabServer.Register(request));
        }

        public static void LoginWithFacebook(LoginWithFacebookRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null)
        {
            Answer(resultCallback, errorCallback, () => PlayFabServer.LoginWithFacebook(request.AccessToken, request.CreateAccount == true));
        }

        public static void LinkFacebookAccount(LinkFacebookAccountRequest request, Action<LinkFacebookAccountResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null)
        {
            // ForceLink on the request is not read, so a Facebook account held by another player
            // is always refused with code 1012, whereas in PlayFab ForceLink moves the link to
            // this player instead.
            Answer(resultCallback, errorCallback, () => PlayFabServer.LinkFacebook(request.AccessToken));
        }

        public static void UnlinkFacebookAccount(UnlinkFacebookAccountRequest request, Action<UnlinkFacebookAccountResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null)
        {
            Answer(resultCallback, errorCallback, () => PlayFabServer.UnlinkFacebook());
        }

        public static void LinkCustomID(LinkCustomIDRequest request, Action<LinkCustomIDResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null)
        {
            // ForceLink is not read here either, so a custom ID held by another player is always
            // refused rather than moved to this player as PlayFab does with ForceLink.
            Answer(resultCallback, errorCallback, () => PlayFabServer.LinkCustomId(request.CustomId));
        }

        public static void GetAccountInfo(GetAccountInfoRequest request, Action<GetAccountInfoResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null)
        {
            Answer(resultCallback, errorCallback, () => new GetAccountInfoResult { AccountInfo = PlayFabServer.AccountInfo() });
        }

        public static void GetPlayerCombinedInfo(GetPlayerCombinedInfoRequest request, Action<GetPlayerCombinedInfoResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null)
        {
            Answer(resultCallback, errorCallback, () => PlayFabServer.CombinedInfo(request.InfoRequestParameters));
        }

        public static void UpdateUserTitleDisplayName(UpdateUserTitleDisplayNameRequest request, Action<UpdateUserTitleDisplayNameResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null)
        {
            Answer(resultCallback, errorCallback, () => PlayFabServer.SetDisplayName(request.DisplayName));
        }

        public static void GetUserData(GetUserDataRequest request, Action<GetUserDataResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null)
        {
            Answer(resultCallback, errorCallback, () => PlayFabServer.GetUserData(request.PlayFabId, request.Keys));
        }

        public static void UpdateUserData(UpdateUserDataRequest request, Action<UpdateUserDataResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null)
        {
            Answer(resultCallback, errorCallback, () => PlayFabServer.UpdateUserData(request));
        }

        public static void GetTitleData(GetTitleDataRequest request, Action<GetTitleDataResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null)
        {
            Answer(resultCallback, errorCallback, () => PlayFabServer.GetTitleData(request.Keys));
        }

        public static void UpdatePlayerStatistics(UpdatePlayerStatisticsRequest request, Action<UpdatePlayerStatisticsResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null)
        {
            Answer(resultCallback, errorCallback, () => PlayFabServer.UpdateStatistics(request.Statistics));
        }

        public static void GetLeaderboard(GetLeaderboardRequest request, Action<GetLeaderboardResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null)
        {
            Answer(resultCallback, errorCallback, () => new GetLeaderboardResult { Leaderboard = PlayFabServer.Leaderboard(request.StatisticName, request.StartPosition, request.MaxResultsCount) });
        }

        public static void GetLeaderboardAroundPlayer(GetLeaderboardAroundPlayerRequest request, Action<GetLeaderboardAroundPlayerResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null)
        {
            Answer(resultCallback, errorCallback, () => new GetLeaderboardAroundPlayerResult { Leaderboard = PlayFabServer.LeaderboardAroundMe(request.StatisticName, request.MaxResultsCount) });
        }

        public static void GetFriendLeaderboard(GetFriendLeaderboardRequest request, Action<GetLeaderboardResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null)
        {
            Answer(resultCallback, errorCallback, () => new GetLeaderboardResult { Leaderboard = PlayFabServer.FriendLeaderboard(request.StatisticName, request.MaxResultsCount) });
        }

        public static void GetFriendsList(GetFriendsListRequest request, Action<GetFriendsListResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null)
        {
            Answer(resultCallback, errorCallback, () => new GetFriendsListResult { Friends = PlayFabServer.Friends() });
        }

        public static void AddFriend(AddFriendRequest request, Action<AddFriendResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null)
        {
            // Only FriendPlayFabId is read, whereas PlayFab's AddFriendRequest can also name the
            // friend by username, email or title display name. A friend named only those ways
            // reaches the server as a null id and is refused with AccountNotFound.
            Answer(resultCallback, errorCallback, () => PlayFabServer.AddFriend(request.FriendPlayFabId));
        }

        public static void RemoveFriend(RemoveFriendRequest request, Action<RemoveFriendResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null)
        {
            Answer(resultCallback, errorCallback, () => PlayFabServer.RemoveFriend(request.FriendPlayFabId));
        }

        public static void ExecuteCloudScript(ExecuteCloudScriptRequest request, Action<ExecuteCloudScriptResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null)
        {
            Answer(resultCallback, errorCallback, () => PlayFabServer.CloudScript(request.FunctionName, request.FunctionParameter));
        }

        public static void AddUserVirtualCurrency(AddUserVirtualCurrencyRequest request, Action<ModifyUserVirtualCurrencyResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null)
        {
            Answer(resultCallback, errorCallback, () => PlayFabServer.ChangeCurrency(request.VirtualCurrency, request.Amount, false));
        }

        public static void SubtractUserVirtualCurrency(SubtractUserVirtualCurrencyRequest request, Action<ModifyUserVirtualCurrencyResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null)
        {
            Answer(resultCallback, errorCallback, () => PlayFabServer.ChangeCurrency(request.VirtualCurrency, request.Amount, true));
        }

        // The server does the work now, in call order; the game hears the answer on the next frame.
        static void Answer<TResult>(Action<TResult> resultCallback, Action<PlayFabError> errorCallback, Func<TResult> serve)
        {
            TResult result = default(TResult);
            PlayFabError error = null;
            lock (PlayFabServer.gate)
            {
                try { result = serve(); }
                catch (PlayFabServer.Refusal refusal) { error = new PlayFabError(refusal.Code, refusal.Message); }
            }
            // The result reaches the callback without its Request or CustomData set, whereas the
            // SDK hands the request and the customData argument back in those fields. The
            // customData argument is not used anywhere in this class.
            NextFrame.Post(() =>
            {
                if (error == null) { if (resultCallback != null) resultCallback(result); }
                else if (errorCallback != null) errorCallback(error);
                else Debug.LogError(error.ToString());
            });
        }
    }
}
