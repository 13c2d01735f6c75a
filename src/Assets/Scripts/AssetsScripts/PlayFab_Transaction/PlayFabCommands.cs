/*
 * Declares one empty derived class per PlayFab command, each inheriting all its fields and
 * behaviour from the base class of the same name with a Base suffix. None of them adds members or
 * overrides anything, so the derived class only provides the plain type name. Any change to what a
 * command carries or does has to be made in its base class, and a new command of this family
 * follows the same pattern: a Base class holding the logic and an empty subclass.
 */
namespace RenleDor.AEX {
    public class PF_AddFriend : PF_AddFriendBase {
    }

    public class PF_ChangeCurrency : PF_ChangeCurrencyBase {
    }

    public class PF_CheckAndUpdateUserDataRevision : PF_CheckAndUpdateUserDataRevisionBase {
    }

    public class PF_GetAccountInfo : PF_GetAccountInfoBase {
    }

    public class PF_GetAllData : PF_GetAllDataBase {
    }

    public class PF_GetFriendLeaderboard : PF_GetFriendLeaderboardBase {
    }

    public class PF_GetFriendsList : PF_GetFriendsListBase {
    }

    public class PF_GetLeaderboard : PF_GetLeaderboardBase {
    }

    public class PF_GetLeaderboardAroundCurrentUser : PF_GetLeaderboardAroundCurrentUserBase {
    }

    public class PF_GetTitleData : PF_GetTitleDataBase {
    }

    public class PF_GetUserCombinedInfo_CommonData : PF_GetUserCombinedInfo_CommonDataBase {
    }

    public class PF_GetUserCombinedInfo_StageData : PF_GetUserCombinedInfo_StageDataBase {
    }

    public class PF_GetUserData : PF_GetUserDataBase {
    }

    public class PF_Go : PF_GoBase {
    }

    public class PF_InitUserDataFirstTime : PF_InitUserDataFirstTimeBase {
    }

    public class PF_LinkFacebookAccount : PF_LinkFacebookAccountBase {
    }

    public class PF_Login : PF_LoginBase {
    }

    public class PF_LoginWithDeviceId : PF_LoginWithDeviceIdBase {
    }

    public class PF_LoginWithFacebook : PF_LoginWithFacebookBase {
    }

    public class PF_LoginWithPlayFab : PF_LoginWithPlayFabBase {
    }

    public class PF_RegisterPlayFabUser : PF_RegisterPlayFabUserBase {
    }

    public class PF_RemoveFriend : PF_RemoveFriendBase {
    }

    public class PF_RunCloudScript : PF_RunCloudScriptBase {
    }

    public class PF_UnlinkFacebookAccount : PF_UnlinkFacebookAccountBase {
    }

    public class PF_UpdateUserData : PF_UpdateUserDataBase {
    }
}
