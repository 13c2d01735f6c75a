/*
 * Binds twenty-eight event types to virtual handlers, one per type, in Setup after base.Setup().
 * All twenty-eight bodies are empty, so on its own this class receives those events and does
 * nothing with them. A derived service overrides the handlers it needs, and because Setup passes
 * the virtual methods as delegates, the overrides run without any change to Setup. Handlers return
 * void, so any result of a request must travel by some route other than a return value.
 */
using System;
using UnityEngine;
using uFrame.Kernel;
using UniRx;

namespace RenleDor.AEX {
    public class PlayFabServiceBase : SystemServiceMonoBehavior {
        /// <summary>
        /// A subclass that overrides Setup must call this method, or none of the twenty-eight
        /// events reach their handlers. The order of these lines only matters among subscribers to
        /// the same event type; handlers for different types run in the order their events are
        /// published, not in the order listed here.
        /// </summary>
        public override void Setup() {
            base.Setup();
            OnEvent<PF_Go>().Subscribe(PF_GoHandler);
            OnEvent<PF_ChangeCurrency>().Subscribe(PF_ChangeCurrencyHandler);
            OnEvent<PF_UpdateUserData>().Subscribe(PF_UpdateUserDataHandler);
            OnEvent<PF_Login>().Subscribe(PF_LoginHandler);
            OnEvent<PF_LoginWithDeviceId>().Subscribe(PF_LoginWithDeviceIdHandler);
            OnEvent<PF_LoginWithPlayFab>().Subscribe(PF_LoginWithPlayFabHandler);
            OnEvent<PF_LoginWithFacebook>().Subscribe(PF_LoginWithFacebookHandler);
            OnEvent<PF_RegisterPlayFabUser>().Subscribe(PF_RegisterPlayFabUserHandler);
            OnEvent<PF_InitUserDataFirstTime>().Subscribe(PF_InitUserDataFirstTimeHandler);
            OnEvent<PF_GetUserCombinedInfo_CommonData>().Subscribe(PF_GetUserCombinedInfo_CommonDataHandler);
            OnEvent<PF_GetUserCombinedInfo_StageData>().Subscribe(PF_GetUserCombinedInfo_StageDataHandler);
            OnEvent<PF_GetTitleData>().Subscribe(PF_GetTitleDataHandler);
            OnEvent<PF_GetAccountInfo>().Subscribe(PF_GetAccountInfoHandler);
            OnEvent<PF_GetAllData>().Subscribe(PF_GetAllDataHandler);
            OnEvent<PF_UpdateUserStatistics>().Subscribe(PF_UpdateUserStatisticsHandler);
            OnEvent<PF_GetLeaderboard>().Subscribe(PF_GetLeaderboardHandler);
            OnEvent<PF_GetLeaderboardAroundCurrentUser>().Subscribe(PF_GetLeaderboardAroundCurrentUserHandler);
            OnEvent<PF_GetFriendLeaderboard>().Subscribe(PF_GetFriendLeaderboardHandler);
            OnEvent<PF_GetFriendsList>().Subscribe(PF_GetFriendsListHandler);
            OnEvent<PF_AddFriend>().Subscribe(PF_AddFriendHandler);
            OnEvent<PF_RemoveFriend>().Subscribe(PF_RemoveFriendHandler);
            OnEvent<PF_LinkFacebookAccount>().Subscribe(PF_LinkFacebookAccountHandler);
            OnEvent<PF_UnlinkFacebookAccount>().Subscribe(PF_UnlinkFacebookAccountHandler);
            OnEvent<PF_GetUserData>().Subscribe(PF_GetUserDataHandler);
            OnEvent<PF_UpdateUserTitleDisplayName>().Subscribe(PF_UpdateUserTitleDisplayNameHandler);
            OnEvent<PF_CheckAndUpdateUserDataRevision>().Subscribe(PF_CheckAndUpdateUserDataRevisionHandler);
            OnEvent<PF_RunCloudScript>().Subscribe(PF_RunCloudScriptHandler);
            OnEvent<PF_RetrieveFBUserPicture>().Subscribe(PF_RetrieveFBUserPictureHandler);
        }

        /// <summary>
        /// Like every handler below, this is a no-op placeholder, and an override can replace it
        /// outright without calling base.
        /// </summary>
        public virtual void PF_GoHandler(PF_Go data) {
        }

        public virtual void PF_ChangeCurrencyHandler(PF_ChangeCurrency data) {
        }

        public virtual void PF_UpdateUserDataHandler(PF_UpdateUserData data) {
        }

        /// <summary>
        /// This handler and the three after it are subscribed to four distinct login-named event
        /// types, so publishing one of those events does not trigger the other three handlers.
        /// </summary>
        public virtual void PF_LoginHandler(PF_Login data) {
        }

        public virtual void PF_LoginWithDeviceIdHandler(PF_LoginWithDeviceId data) {
        }

        public virtual void PF_LoginWithPlayFabHandler(PF_LoginWithPlayFab data) {
        }

        public virtual void PF_LoginWithFacebookHandler(PF_LoginWithFacebook data) {
        }

        public virtual void PF_RegisterPlayFabUserHandler(PF_RegisterPlayFabUser data) {
        }

        public virtual void PF_InitUserDataFirstTimeHandler(PF_InitUserDataFirstTime data) {
        }

        /// <summary>
        /// The two GetUserCombinedInfo handlers take distinct event types, so each must be
        /// overridden on its own.
        /// </summary>
        public virtual void PF_GetUserCombinedInfo_CommonDataHandler(PF_GetUserCombinedInfo_CommonData data) {
        }

        public virtual void PF_GetUserCombinedInfo_StageDataHandler(PF_GetUserCombinedInfo_StageData data) {
        }

        public virtual void PF_GetTitleDataHandler(PF_GetTitleData data) {
        }

        public virtual void PF_GetAccountInfoHandler(PF_GetAccountInfo data) {
        }

        public virtual void PF_GetAllDataHandler(PF_GetAllData data) {
        }

        public virtual void PF_UpdateUserStatisticsHandler(PF_UpdateUserStatistics data) {
        }

        public virtual void PF_GetLeaderboardHandler(PF_GetLeaderboard data) {
        }

        public virtual void PF_GetLeaderboardAroundCurrentUserHandler(PF_GetLeaderboardAroundCurrentUser data) {
        }

        public virtual void PF_GetFriendLeaderboardHandler(PF_GetFriendLeaderboard data) {
        }

        public virtual void PF_GetFriendsListHandler(PF_GetFriendsList data) {
        }

        public virtual void PF_AddFriendHandler(PF_AddFriend data) {
        }

        public virtual void PF_RemoveFriendHandler(PF_RemoveFriend data) {
        }

        public virtual void PF_LinkFacebookAccountHandler(PF_LinkFacebookAccount data) {
        }

        public virtual void PF_UnlinkFacebookAccountHandler(PF_UnlinkFacebookAccount data) {
        }

        public virtual void PF_GetUserDataHandler(PF_GetUserData data) {
        }

        public virtual void PF_UpdateUserTitleDisplayNameHandler(PF_UpdateUserTitleDisplayName data) {
        }

        /// <summary>
        /// Receives only PF_CheckAndUpdateUserDataRevision events; because the body is empty, any
        /// such event is dropped unless a subclass overrides this.
        /// </summary>
        public virtual void PF_CheckAndUpdateUserDataRevisionHandler(PF_CheckAndUpdateUserDataRevision data) {
        }

        public virtual void PF_RunCloudScriptHandler(PF_RunCloudScript data) {
        }

        /// <summary>
        /// Subscribed last in Setup; adding a new event means adding a new OnEvent line there plus
        /// a matching virtual handler here.
        /// </summary>
        public virtual void PF_RetrieveFBUserPictureHandler(PF_RetrieveFBUserPicture data) {
        }
    }
}
