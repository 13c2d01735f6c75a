// Stand-in for the PlayFab client SDK's request and result models (PlayFab.ClientModels), the fields the game reads and writes.
using System;
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    // Sign-in
    // CreateAccount: make an account for an unknown id; the server does not unless asked.
    public class LoginWithCustomIDRequest { public string TitleId; public string CustomId; public bool? CreateAccount; }
    public class LoginWithFacebookRequest { public string TitleId; public string AccessToken; public bool? CreateAccount; }
    public class LoginWithPlayFabRequest { public string TitleId; public string Username; public string Password; }
    public class RegisterPlayFabUserRequest { public string TitleId; public string Username; public string Password; public bool? RequireBothUsernameAndEmail; public string DisplayName; }
    public class LinkCustomIDRequest { public string CustomId; }
    public class LinkFacebookAccountRequest { public string AccessToken; }
    public class UnlinkFacebookAccountRequest { }

    /// <summary>
    /// Holds only two of the SDK's fields. It has no SessionTicket and no other sign-in data.
    /// </summary>
    public class LoginResult { public string PlayFabId; public bool NewlyCreated; }
    public class RegisterPlayFabUserResult { public string PlayFabId; public string Username; }
    public class LinkCustomIDResult { }
    public class LinkFacebookAccountResult { }
    public class UnlinkFacebookAccountResult { }

    // Account
    public class GetAccountInfoRequest { }
    public class GetAccountInfoResult { public UserAccountInfo AccountInfo; }
    public class UserAccountInfo { public UserCustomIdInfo CustomIdInfo; public UserFacebookInfo FacebookInfo; public UserTitleInfo TitleInfo; }
    public class UserCustomIdInfo { public string CustomId; }
    public class UserFacebookInfo { public string FacebookId; public string FullName; }
    public class UserTitleInfo { public string DisplayName; public DateTime? LastLogin; }

    public class UpdateUserTitleDisplayNameRequest { public string DisplayName; }
    public class UpdateUserTitleDisplayNameResult { public string DisplayName; }

    public class GetPlayerCombinedInfoRequest { public GetPlayerCombinedInfoRequestParams InfoRequestParameters; }
    public class GetPlayerCombinedInfoRequestParams
    {
        public bool GetUserAccountInfo;
        public bool GetUserInventory;
        public bool GetUserVirtualCurrency;
        public bool GetUserReadOnlyData;
        public List<string> UserReadOnlyDataKeys;
        public bool GetCharacterInventories;
        public bool GetCharacterList;
        public bool GetTitleData;
        public List<string> TitleDataKeys;
        public bool GetPlayerStatistics;
        public List<string> PlayerStatisticNames;
        public bool GetUserData;
        public List<string> UserDataKeys;
    }
    public class GetPlayerCombinedInfoResult
    {
        public string PlayFabId;
        /// <summary>
        /// This stub starts it as an empty payload, so a result made here never has it null. The
        /// SDK's model leaves it null until the server's answer fills it.
        /// </summary>
        public GetPlayerCombinedInfoResultPayload InfoResultPayload = new GetPlayerCombinedInfoResultPayload();
    }
    public class GetPlayerCombinedInfoResultPayload
    {
        public UserAccountInfo AccountInfo;
        public Dictionary<string, int> UserVirtualCurrency;
        public Dictionary<string, UserDataRecord> UserData;
    }

    // Player data and title data
    public enum UserDataPermission { Private, Public }
    public class UserDataRecord { public string Value; public DateTime LastUpdated; public UserDataPermission? Permission; }

    public class GetUserDataRequest { public string PlayFabId; public List<string> Keys; }
    public class GetUserDataResult { public Dictionary<string, UserDataRecord> Data; public uint DataVersion; }
    public class UpdateUserDataRequest { public Dictionary<string, string> Data; public List<string> KeysToRemove; public UserDataPermission? Permission; }
    public class UpdateUserDataResult { }

    public class GetTitleDataRequest { public List<string> Keys; }
    public class GetTitleDataResult { public Dictionary<string, string> Data; }

    // Statistics and leaderboards
    public class StatisticUpdate { public string StatisticName; public int Value; }
    public class UpdatePlayerStatisticsRequest { public List<StatisticUpdate> Statistics; }
    public class UpdatePlayerStatisticsResult { }

    public class GetLeaderboardRequest { public string StatisticName; public int StartPosition; public int? MaxResultsCount; }
    public class GetLeaderboardAroundPlayerRequest { public string StatisticName; public int? MaxResultsCount; }
    public class GetFriendLeaderboardRequest { public string StatisticName; public int? MaxResultsCount; }
    public class GetLeaderboardResult { public List<PlayerLeaderboardEntry> Leaderboard; }
    public class GetLeaderboardAroundPlayerResult { public List<PlayerLeaderboardEntry> Leaderboard; }
    public class PlayerLeaderboardEntry { public string PlayFabId; public string DisplayName; public int StatValue; public int Position; }

    // Friends
    public class GetFriendsListRequest { public bool? IncludeFacebookFriends; }
    public class GetFriendsListResult { public List<FriendInfo> Friends; }
    public class FriendInfo { public string FriendPlayFabId; public string Username; public string TitleDisplayName; public UserFacebookInfo FacebookInfo; }
    public class AddFriendRequest { public string FriendPlayFabId; }
    public class AddFriendResult { }
    public class RemoveFriendRequest { public string FriendPlayFabId; }
    public class RemoveFriendResult { }

    // Cloud script
    public class ExecuteCloudScriptRequest { public string FunctionName; public object FunctionParameter; }
    public class ExecuteCloudScriptResult { public object FunctionResult; public ScriptExecutionError Error; }
    public class ScriptExecutionError { public string Message; public string StackTrace; }

    // Virtual currency
    public class AddUserVirtualCurrencyRequest { public string VirtualCurrency; public int Amount; }
    public class SubtractUserVirtualCurrencyRequest { public string VirtualCurrency; public int Amount; }
    public class ModifyUserVirtualCurrencyResult { public string VirtualCurrency; public int Balance; }
}
