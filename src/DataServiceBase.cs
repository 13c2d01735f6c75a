/*
 * Connects twenty-one event types from the uFrame event stream to matching virtual handlers, one
 * handler per type. Setup runs base.Setup() and then subscribes each handler with UniRx, so no
 * handler runs until Setup has been called. Every handler here has an empty body, so an event
 * whose handler a subclass does not override is received and ignored. A derived service adds
 * behaviour by overriding the handlers it needs; because Setup passes the virtual methods as
 * delegates, the most-derived override is what runs.
 */
using System;
using UnityEngine;
using uFrame.Kernel;
using UniRx;

namespace RenleDor.AEX {
    public class DataServiceBase : SystemServiceMonoBehavior {
        /// <summary>
        /// A subclass that overrides Setup must call this version, since dropping it drops all
        /// twenty-one subscriptions. Calling Setup a second time would subscribe every handler
        /// again, so each event would then reach its handler twice.
        /// </summary>
        public override void Setup() {
            base.Setup();
            OnEvent<D_Load>().Subscribe(D_LoadHandler);
            OnEvent<D_Save>().Subscribe(D_SaveHandler);
            OnEvent<D_FinishStage>().Subscribe(D_FinishStageHandler);
            OnEvent<D_AddFriend>().Subscribe(D_AddFriendHandler);
            OnEvent<D_RemoveFriend>().Subscribe(D_RemoveFriendHandler);
            OnEvent<D_GetFriendsList>().Subscribe(D_GetFriendsListHandler);
            OnEvent<D_LinkFacebook>().Subscribe(D_LinkFacebookHandler);
            OnEvent<D_UnlinkFacebook>().Subscribe(D_UnlinkFacebookHandler);
            OnEvent<D_GetUserData_UserStatInfo>().Subscribe(D_GetUserData_UserStatInfoHandler);
            OnEvent<D_AddOrSubtractCP>().Subscribe(D_AddOrSubtractCPHandler);
            OnEvent<D_UploadRec>().Subscribe(D_UploadRecHandler);
            OnEvent<D_DownloadRec>().Subscribe(D_DownloadRecHandler);
            OnEvent<D_ClearStage>().Subscribe(D_ClearStageHandler);
            OnEvent<D_UpdateDisplayName>().Subscribe(D_UpdateDisplayNameHandler);
            OnEvent<D_ForceSetCurrentStage>().Subscribe(D_ForceSetCurrentStageHandler);
            OnEvent<AddExperience>().Subscribe(AddExperienceHandler);
            OnEvent<AfterExperienceAnim>().Subscribe(AfterExperienceAnimHandler);
            OnEvent<D_GetLeaderboardEx>().Subscribe(D_GetLeaderboardExHandler);
            OnEvent<D_GetLeaderboardAroundCurrentUserEx>().Subscribe(D_GetLeaderboardAroundCurrentUserExHandler);
            OnEvent<D_GetFriendLeaderboardEx>().Subscribe(D_GetFriendLeaderboardExHandler);
            OnEvent<D_SyncLocalStageInfo>().Subscribe(D_SyncLocalStageInfoHandler);
        }

        /// <summary>
        /// Each handler receives the published event instance as data; an override does not need to
        /// call this base version, which does nothing.
        /// </summary>
        public virtual void D_LoadHandler(D_Load data) {
        }

        public virtual void D_SaveHandler(D_Save data) {
        }

        public virtual void D_FinishStageHandler(D_FinishStage data) {
        }

        public virtual void D_AddFriendHandler(D_AddFriend data) {
        }

        public virtual void D_RemoveFriendHandler(D_RemoveFriend data) {
        }

        public virtual void D_GetFriendsListHandler(D_GetFriendsList data) {
        }

        public virtual void D_LinkFacebookHandler(D_LinkFacebook data) {
        }

        public virtual void D_UnlinkFacebookHandler(D_UnlinkFacebook data) {
        }

        public virtual void D_GetUserData_UserStatInfoHandler(D_GetUserData_UserStatInfo data) {
        }

        public virtual void D_AddOrSubtractCPHandler(D_AddOrSubtractCP data) {
        }

        public virtual void D_UploadRecHandler(D_UploadRec data) {
        }

        public virtual void D_DownloadRecHandler(D_DownloadRec data) {
        }

        public virtual void D_ClearStageHandler(D_ClearStage data) {
        }

        public virtual void D_UpdateDisplayNameHandler(D_UpdateDisplayName data) {
        }

        public virtual void D_ForceSetCurrentStageHandler(D_ForceSetCurrentStage data) {
        }

        public virtual void AddExperienceHandler(AddExperience data) {
        }

        public virtual void AfterExperienceAnimHandler(AfterExperienceAnim data) {
        }

        public virtual void D_GetLeaderboardExHandler(D_GetLeaderboardEx data) {
        }

        public virtual void D_GetLeaderboardAroundCurrentUserExHandler(D_GetLeaderboardAroundCurrentUserEx data) {
        }

        public virtual void D_GetFriendLeaderboardExHandler(D_GetFriendLeaderboardEx data) {
        }

        /// <summary>
        /// Subscribed last in Setup; like the rest, it is a no-op until overridden.
        /// </summary>
        public virtual void D_SyncLocalStageInfoHandler(D_SyncLocalStageInfo data) {
        }
    }
}
