/*
 * Declares data commands as empty derived classes, each inheriting every field and behaviour from
 * the base class of the same name with a Base suffix. None of them adds members, so any change to
 * a command's data or logic belongs in its base class.
 */
namespace RenleDor.AEX {
    public class D_AddFriend : D_AddFriendBase {
    }

    public class D_AddOrSubtractCP : D_AddOrSubtractCPBase {
    }

    public class D_ClearStage : D_ClearStageBase {
    }

    public class D_DownloadRec : D_DownloadRecBase {
    }

    public class D_FinishStage : D_FinishStageBase {
    }

    public class D_ForceSetCurrentStage : D_ForceSetCurrentStageBase {
    }

    public class D_GetFriendsList : D_GetFriendsListBase {
    }

    public class D_GetLeaderboardEx : D_GetLeaderboardExBase {
    }

    public class D_GetUserData_UserStatInfo : D_GetUserData_UserStatInfoBase {
    }

    public class D_LinkFacebook : D_LinkFacebookBase {
    }

    public class D_Load : D_LoadBase {
    }

    public class D_RemoveFriend : D_RemoveFriendBase {
    }

    public class D_Save : D_SaveBase {
    }

    public class D_UnlinkFacebook : D_UnlinkFacebookBase {
    }

    public class D_UpdateDisplayName : D_UpdateDisplayNameBase {
    }

    public class D_UploadRec : D_UploadRecBase {
    }
}
