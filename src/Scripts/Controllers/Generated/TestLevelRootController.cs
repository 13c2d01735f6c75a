/*
 * Most handlers call the base hook and then publish one command whose success and failure
 * callbacks write PlayFabDebugText; Show and ShowError build those callbacks and label each text
 * with the operation's name. Login results store the PlayFabId on the view model, and the friend
 * and user-data tests later send whatever id was last stored there. Stage-based tests look up the
 * stage through LevelId, and a few handlers read service caches or the time service directly
 * without publishing anything.
 */
namespace RenleDor.AEX
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Newtonsoft.Json;
    using PlayFab;
    using UnityEngine;
    using uFrame.IOC;

    // The test level's panel: each button runs the game's data command its name says, and its answer shows in the panel's text.
    public class TestLevelRootController : TestLevelRootControllerBase
    {
        /// <summary>
        /// Injected services that the handlers read without null checks, so a missing injection
        /// makes the handler that uses it throw.
        /// </summary>
        [Inject]
        public DataService DataSrv;

        [Inject]
        public PlayFabService PFSrv;

        [Inject]
        public TimeService TimeSrv;

        [Inject]
        public LevelLoaderService LevelLoaderSrv;

        /// <summary>
        /// Builds a callback that writes the label, a colon and the received string:
        /// Show(viewModel, "Save") given "done" sets the text to "Save: done". Failure callbacks
        /// pass labels such as "Save failed", which gives "Save failed: " followed by the message.
        /// </summary>
        static Action<string> Show(TestLevelRootViewModel viewModel, string what)
        {
            return s => viewModel.PlayFabDebugText = what + ": " + s;
        }

        /// <summary>
        /// Same pattern for PlayFab errors; this helper adds " failed" itself and shows only
        /// ErrorMessage, so error X on "Login" gives "Login failed: X".
        /// </summary>
        static Action<PlayFabError> ShowError(TestLevelRootViewModel viewModel, string what)
        {
            return e => viewModel.PlayFabDebugText = what + " failed: " + e.ErrorMessage;
        }

        public override void StartLevel(TestLevelRootViewModel viewModel)
        {
            base.StartLevel(viewModel);
            // The three events go out in this order: the chosen level id with the Normal type,
            // then the gameplay screen request, then the request to load the current level.
            Publish(new SubmitSelectedLevelID { SelectedLevelID = viewModel.LevelId, SelectedLevelType = LevelType.Normal });
            Publish(new RequestMapScreenCommand { ScreenType = typeof(GamePlayScreenViewModel) });
            Publish(new RequestLoadCurrentLevelCommand());
        }

        public override void StartLevelFromJson(TestLevelRootViewModel viewModel)
        {
            base.StartLevelFromJson(viewModel);
            // Skips the event flow and builds the level straight from the loader's Levels entry
            // for LevelId; FindObjectOfType returns null when no LevelManagerView is active, and
            // this line then throws.
            UnityEngine.Object.FindObjectOfType<LevelManagerView>().InstantiateLevelWithDevFromJson(LevelLoaderSrv.Levels[viewModel.LevelId]);
        }

        public override void TestLoginWithDeviceId(TestLevelRootViewModel viewModel)
        {
            base.TestLoginWithDeviceId(viewModel);
            // Success keeps only the PlayFabId, which the friend and user-data tests later send;
            // failure goes through ShowError.
            Publish(new PF_LoginWithDeviceId { ResultCallback = r => viewModel.PlayFabId = r.PlayFabId, ErrorCallback = ShowError(viewModel, "LoginWithDeviceId") });
        }

        public override void TestRegisterPlayFabUser(TestLevelRootViewModel viewModel)
        {
            base.TestRegisterPlayFabUser(viewModel);
            Publish(new PF_RegisterPlayFabUser { ResultCallback = r => viewModel.PlayFabId = r.PlayFabId, ErrorCallback = ShowError(viewModel, "RegisterPlayFabUser") });
        }

        public override void TestLoginWithPlayFab(TestLevelRootViewModel viewModel)
        {
            base.TestLoginWithPlayFab(viewModel);
            Publish(new PF_LoginWithPlayFab { ResultCallback = r => viewModel.PlayFabId = r.PlayFabId, ErrorCallback = ShowError(viewModel, "LoginWithPlayFab") });
        }

        public override void TestLogin(TestLevelRootViewModel viewModel)
        {
            base.TestLogin(viewModel);
            Publish(new PF_Login { ResultCallback = r => viewModel.PlayFabId = r.PlayFabId, ErrorCallback = ShowError(viewModel, "Login") });
        }

        public override void TestGetAllUserInfo(TestLevelRootViewModel viewModel)
        {
            base.TestGetAllUserInfo(viewModel);
            // Success and failure both use Show; the failure label makes the text read "GetAllData
            // failed: " followed by the message.
            Publish(new PF_GetAllData { SuccessCallback = Show(viewModel, "GetAllData"), FailureCallback = Show(viewModel, "GetAllData failed") });
        }

        public override void TestGetAllUserInfoCache(TestLevelRootViewModel viewModel)
        {
            base.TestGetAllUserInfoCache(viewModel);
            // Publishes nothing and serializes the service's cached player info with Json.NET as
            // it stands.
            viewModel.PlayFabDebugText = JsonConvert.SerializeObject(PFSrv.CachedPlayerInfo);
        }

        public override void TestGoClicked(TestLevelRootViewModel viewModel)
        {
            base.TestGoClicked(viewModel);
            Publish(new PF_Go { SuccessCallback = Show(viewModel, "Go"), FailureCallback = Show(viewModel, "Go failed") });
        }

        public override void TestCurrencyChange1(TestLevelRootViewModel viewModel)
        {
            base.TestCurrencyChange1(viewModel);
            // Each press requests a change of +1 on the diamond currency; on success the returned
            // value is shown serialized as JSON.
            Publish(new PF_ChangeCurrency
            {
                Change = new Dictionary<string, int> { { PlayFabItemId.CURRENCY_DIAMOND, 1 } },
                SuccessCallback = d => viewModel.PlayFabDebugText = "ChangeCurrency: " + JsonConvert.SerializeObject(d),
                FailureCallback = Show(viewModel, "ChangeCurrency failed"),
            });
        }

        public override void TestUserDataChange1(TestLevelRootViewModel viewModel)
        {
            base.TestUserDataChange1(viewModel);
            // Writes the current time in round-trip "o" format under the key TestUserData, so
            // every press stores a new value.
            Publish(new PF_UpdateUserData
            {
                Change = new Dictionary<string, string> { { "TestUserData", TimeSrv.GetCurrentTime().ToString("o") } },
                IsSet = true,
                SuccessCallback = Show(viewModel, "UpdateUserData"),
                FailureCallback = Show(viewModel, "UpdateUserData failed"),
            });
        }

        public override void TestSaveClicked(TestLevelRootViewModel viewModel)
        {
            base.TestSaveClicked(viewModel);
            Publish(new D_Save { SuccessCallback = Show(viewModel, "Save"), FailureCallback = Show(viewModel, "Save failed") });
        }

        public override void TestFinishStageClicked(TestLevelRootViewModel viewModel)
        {
            base.TestFinishStageClicked(viewModel);
            // Reports a win on the stage at LevelId in StageInfoList, stamped with the current
            // time and with the snail skin converted to a string.
            Publish(new D_FinishStage
            {
                StageId = DataSrv.StageInfoList[viewModel.LevelId].StageId,
                IsWin = true,
                UserStageStatInfo = new UserStageStatInfo { CreateTime = TimeSrv.GetCurrentTime(), CurrentSkinId = Convert.ToString(DataSrv.UserCommonInfo.SnailSkin) },
                SuccessCallback = Show(viewModel, "FinishStage"),
                FailureCallback = Show(viewModel, "FinishStage failed"),
            });
        }

        public override void TestLeaderboard(TestLevelRootViewModel viewModel)
        {
            base.TestLeaderboard(viewModel);
            // Asks for ten entries starting at position 0; success lists each entry as id and
            // score, so two entries show as "Leaderboard: id1 120, id2 95".
            Publish(new D_GetLeaderboardEx
            {
                StageId = DataSrv.StageInfoList[viewModel.LevelId].StageId,
                StartPosition = 0,
                MaxResultCount = 10,
                SuccessCallback = l => viewModel.PlayFabDebugText = "Leaderboard: " + string.Join(", ", l.Select(e => e.PlayFabId + " " + e.Score).ToArray()),
                FailureCallback = Show(viewModel, "Leaderboard failed"),
            });
        }

        public override void TestAddFriend(TestLevelRootViewModel viewModel)
        {
            base.TestAddFriend(viewModel);
            // Targets the PlayFabId held on the view model, such as one a login test stored.
            Publish(new D_AddFriend { PlayFabId = viewModel.PlayFabId, SuccessCallback = Show(viewModel, "AddFriend"), FailureCallback = Show(viewModel, "AddFriend failed") });
        }

        public override void TestRemoveFriend(TestLevelRootViewModel viewModel)
        {
            base.TestRemoveFriend(viewModel);
            // Removes the same PlayFabId that TestAddFriend adds.
            Publish(new D_RemoveFriend { PlayFabId = viewModel.PlayFabId, SuccessCallback = Show(viewModel, "RemoveFriend"), FailureCallabck = Show(viewModel, "RemoveFriend failed") });
        }

        public override void TestLinkFacebook(TestLevelRootViewModel viewModel)
        {
            base.TestLinkFacebook(viewModel);
            // Success ignores its argument and shows the Facebook id and name from DataSrv's user
            // info; failure ignores the code it receives.
            Publish(new D_LinkFacebook
            {
                SuccessCallback = s => viewModel.FacebookInfo = DataSrv.UserCommonInfo.FacebookId + " " + DataSrv.UserCommonInfo.FacebookName,
                FailureCallback = (s, code) => viewModel.FacebookInfo = "LinkFacebook failed: " + s,
            });
        }

        public override void TestUnlinkFacebook(TestLevelRootViewModel viewModel)
        {
            base.TestUnlinkFacebook(viewModel);
            // Success clears FacebookInfo to an empty string.
            Publish(new D_UnlinkFacebook { SuccessCallback = s => viewModel.FacebookInfo = string.Empty, FailureCallback = s => viewModel.FacebookInfo = "UnlinkFacebook failed: " + s });
        }

        public override void TestGetFriendList(TestLevelRootViewModel viewModel)
        {
            base.TestGetFriendList(viewModel);
            // Success ignores its argument and lists the friend ids from PFSrv's cached friends,
            // joined with commas.
            Publish(new D_GetFriendsList
            {
                SuccessCallback = s => viewModel.PlayFabDebugText = "Friends: " + string.Join(", ", PFSrv.CachedFriendsInfo.Friends.Select(f => f.FriendPlayFabId).ToArray()),
                FailureCallback = Show(viewModel, "GetFriendsList failed"),
            });
        }

        public override void TestGetUserData(TestLevelRootViewModel viewModel)
        {
            base.TestGetUserData(viewModel);
            // Requests data for the view model's PlayFabId and the stage at LevelId; success shows
            // the id and the data string it receives.
            Publish(new D_GetUserData_UserStatInfo
            {
                PlayFabId = viewModel.PlayFabId,
                StageId = DataSrv.StageInfoList[viewModel.LevelId].StageId,
                SuccessCallback = (id, s) => viewModel.PlayFabDebugText = "UserData " + id + ": " + s,
                FailureCallback = Show(viewModel, "GetUserData failed"),
            });
        }

        public override void GetCurrentTime(TestLevelRootViewModel viewModel)
        {
            base.GetCurrentTime(viewModel);
            // Uses 24-hour HH, so 2:05 pm shows as 14:05:00.
            viewModel.PlayFabDebugText = TimeSrv.GetCurrentTime().ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
