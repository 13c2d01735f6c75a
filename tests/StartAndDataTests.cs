// The start's second half: the scene flow, the sign-in and the player's data load, saving, restarting, switching account.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using PlayFab;
using PlayFab.ClientModels;
using RenleDor.AEX;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using Xunit;

namespace AEX.Tests
{
    public class StartAndDataTests
    {
        /// <summary>
        /// Read through DataService.instance on each access, so after a restart it yields the new
        /// instance.
        /// </summary>
        static DataService Data { get { return DataService.instance; } }

        [Fact]
        public void The_start_loads_the_level_data_then_the_players_data_and_asks_for_the_map_and_the_menu_counting_the_loading()
        {
            var finished = 0;
            GameWorld.Boot(new Dictionary<string, int> { { "tutorial_passed", 1 } });
            // Subscribed right after Boot and before any step, so the single IntroFinishedEvent is
            // counted.
            uFrameKernel.EventAggregator.GetEvent<IntroFinishedEvent>().Subscribe(_ => finished++);
            GameWorld.StepUntil(() => GameWorld.Scenes.Contains("MenuScene"));

            var flow = GameWorld.Resolve<SceneFlowService>();
            // The map scene is expected to load before the menu scene, with 13 loading operations
            // counted and progress ending at 1.
            Assert.Equal(new[] { "MapScene", "MenuScene" }, GameWorld.Scenes);
            Assert.Equal(1, finished);
            Assert.Equal(13, flow.LoadingOperationsCount);
            Assert.Equal(1f, flow.LoadingProgress);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void A_player_who_has_not_passed_the_tutorial_is_sent_to_the_tutorial_scene()
        {
            // Without the tutorial_passed flag, only the tutorial scene is loaded.
            GameWorld.Boot();
            GameWorld.StepUntil(() => GameWorld.Scenes.Count > 0);

            Assert.Equal(new[] { "TutorialScene" }, GameWorld.Scenes);
        }

        [Fact]
        public void The_intro_asked_to_check_permissions_shows_the_tip_and_a_tap_asks_for_the_location()
        {
            // Set before Boot; the intro is expected to clear it, as checked below.
            IntroSceneFlow.need_check_permission = true;
            GameWorld.Boot();
            GameWorld.Step(2);
            var tip = UnityEngine.Object.FindObjectOfType<AndroidPermissionTipScript>();
            Assert.Equal("AEX asks for your location to show the players near you.", tip.text0.GetComponent<TextMesh>().text);
            Assert.False(IntroSceneFlow.need_check_permission);

            // Requests are counted before the tap, so exactly one more is expected after the press
            // that follows 61 steps.
            var asked = PermissionsManager.Instance.Requested.Count;
            GameWorld.Step(61);
            Input.PressMouseButton();
            GameWorld.Step();
            Assert.Equal(asked + 1, PermissionsManager.Instance.Requested.Count);
        }

        [Fact]
        public void Signing_in_loads_the_title_data_the_players_data_and_the_stage_infos()
        {
            GameWorld.BootToMenu();

            Assert.Equal(PlayFabService.Instance.CachedPlayerInfo.PlayFabId, Data.UserCommonInfo.PlayFabId);
            // Sign-in is by device id; the loaded defaults are server data revision 0, 15
            // physical, 20 diamonds and 120 stages from level_001.
            Assert.Equal(LoginPathway.DeviceId, PlayFabService.Instance.CurrentLoginPathway);
            Assert.Equal(0, Data.GeneralInfo.MiscTable["_ServerDataRevision"]["v0"].Value<int>());
            Assert.NotNull(Data.GeneralInfo.SnailSkinTable);
            Assert.Equal(15, Data.UserCommonInfo.Physical);
            Assert.Equal(20, Data.UserCommonInfo.Diamond);
            Assert.Equal(120, Data.StageInfoList.Count);
            Assert.Equal("level_001", Data.StageInfoList[0].StageId);
            // The server clock must be within five seconds of the local one.
            Assert.InRange(Math.Abs(TimeService.Instance.TimeDifference.TotalSeconds), 0, 5);
            Assert.NotNull(TaskManager.Instance.TaskElementList);
            Assert.True(Data.AlreadyLoadToGeneralInfoFromLocal);
        }

        [Fact]
        public void A_saved_change_reaches_the_server_and_a_restart_loads_it_back()
        {
            GameWorld.BootToMenu();
            // Diamonds go from 20 to 15, skin 3 is equipped and skin 5 is granted before the save.
            Data.UserCommonInfo.Diamond -= 5;
            Data.UserCommonInfo.SnailSkin = 3;
            SnailSkinUIService.Instance.TryGetNewSnailSkin(5);

            GameWorld.Publish(new D_Save());
            GameWorld.RestartFullGame();   // while the save still waits its second
            // The pending save is expected to reach the server despite the restart: the server
            // balance and the reloaded data both read 15.
            Assert.Equal(15, Menu.ServerBalance(PlayFabItemId.CURRENCY_DIAMOND));
            Assert.Equal(15, Data.UserCommonInfo.Diamond);
            Assert.Equal(3, Data.UserCommonInfo.SnailSkin);
            GameWorld.Step(30);
            // After 30 steps the skin achievement a013 is expected to read 1 from the skin granted
            // before the restart.
            Assert.Equal(1, AchievementService.Instance.GetAchievementItemGroupByID("a013").DynamicItem.CurrentValue);
        }

        [Fact]
        public void A_newer_server_data_revision_updates_the_player_and_loads_the_data_again()
        {
            GameWorld.BootToMenu();
            // The misc table is kept on the server as a JSON string, so it is parsed, its revision
            // is raised from 0 to 1, and it is written back.
            var misc = JObject.Parse(PlayFabServer.TitleData[PlayFabItemId.GENERAL_MISC_TABLE]);
            misc["_ServerDataRevision"]["v0"] = 1;
            PlayFabServer.TitleData[PlayFabItemId.GENERAL_MISC_TABLE] = misc.ToString();
            var loads = 0;
            // Counts stage-list loads by their log lines; the handler is removed in finally so
            // that a failing restart leaves no listener behind.
            Application.LogCallback count = (text, stack, type) => { if (text.StartsWith("LoadToStageInfoList:")) loads++; };
            Application.logMessageReceived += count;
            try
            {
                GameWorld.RestartFullGame();
            }
            finally
            {
                Application.logMessageReceived -= count;
            }

            // With the newer revision, the restart is expected to load the stage list twice and to
            // keep revision 1 in PlayerPrefs.
            Assert.Equal(2, loads);
            Assert.Equal(1, PlayerPrefs.GetInt(PlayFabItemId.GENERAL_SERVER_DATA_REVISION));
        }

        [Fact]
        public void A_restart_while_the_map_still_moves_to_the_players_last_level_logs_no_error()
        {
            // a player who has just won level 100: the next start's map moves to level 101 for two seconds
            Playing.StartLevel(100);
            Playing.WinLevel();
            Playing.View<WinScreenView>().MainMenuButton.onClick.Invoke();
            GameWorld.Step(300);
            // The first restart starts the move to level 101; the second comes 60 steps later,
            // while that move is expected to still be running.
            GameWorld.RestartFullGame();
            GameWorld.Step(60);

            GameWorld.RestartFullGame();
            GameWorld.Step(300);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void Restarting_the_whole_game_places_the_kernel_again_and_loads_the_data_again()
        {
            GameWorld.BootToMenu();
            var before = Data;
            var playFabId = Data.UserCommonInfo.PlayFabId;

            GameWorld.RestartFullGame();

            // A restart is expected to build a new DataService and load the kernel again, for the
            // same account and stage count.
            Assert.NotSame(before, Data);
            Assert.True(uFrameKernel.IsKernelLoaded);
            Assert.Equal(playFabId, Data.UserCommonInfo.PlayFabId);
            Assert.Equal(120, Data.StageInfoList.Count);
            GameWorld.Step(120);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void Reloading_resets_the_map_and_closing_the_scenes_for_another_user_unloads_them()
        {
            GameWorld.BootToMenu();
            var levelSelect = (LevelSelectScreenViewModel)MapService.Instence.GetMapScreenViewModel(typeof(LevelSelectScreenViewModel));
            var resets = 0;
            // Counts each reset command the level select screen receives.
            levelSelect.ResetLevelSelectScreenCmd.Subscribe(_ => resets++);

            // One Reload is expected to give exactly one reset.
            Data.Reload();
            GameWorld.Step(2);
            Assert.Equal(1, resets);

            // Closing for another user is expected to remove both scene roots and empty the menu
            // root's screen list.
            Data.CloseSceneForReplaceUser();
            GameWorld.Step(2);
            Assert.Null(GameObject.Find("_MenuSceneRoot"));
            Assert.Null(GameObject.Find("_MapSceneRoot"));
            Assert.Empty(GameWorld.Resolve<MenuRootViewModel>("MenuRoot").Screens);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void Switching_account_loads_the_other_players_data_and_an_unknown_account_is_refused()
        {
            GameWorld.BootToMenu();
            var first = Data.UserCommonInfo.PlayFabId;
            // Seven diamonds are saved, and 120 steps let the save reach the server before the
            // account changes.
            Data.UserCommonInfo.Diamond = 7;
            GameWorld.Publish(new D_Save());
            GameWorld.Step(120);
            string second = null;
            // A second account is created on the server by custom id; its PlayFab id is kept for
            // the check below.
            PlayFabClientAPI.LoginWithCustomID(new LoginWithCustomIDRequest { CustomId = "another-device", CreateAccount = true }, r => second = r.PlayFabId, e => { });
            GameWorld.Step();

            string failure = null, loaded = null;
            Data.LoginWithUser("another-device", s => loaded = s, f => failure = f);
            GameWorld.StepUntil(() => loaded != null);
            Assert.Equal(second, Data.UserCommonInfo.PlayFabId);
            // The new account carries the default 20 diamonds, not the 7 saved for the first one.
            Assert.Equal(20, Data.UserCommonInfo.Diamond);

            loaded = null;
            // Switching back is given the first account's PlayFab id, where the call above was
            // given a custom id, and it brings back the 7 diamonds.
            Data.LoginWithUser(first, s => loaded = s, f => failure = f);
            GameWorld.StepUntil(() => loaded != null);
            Assert.Equal(first, Data.UserCommonInfo.PlayFabId);
            Assert.Equal(7, Data.UserCommonInfo.Diamond);
            Assert.Null(failure);

            // An unknown account ends in the failure callback, leaves the custom_id pref empty and
            // sets the error flag.
            Data.LoginWithUser("nobody", s => { }, f => failure = f);
            GameWorld.StepUntil(() => failure != null);
            Assert.Equal("", PlayerPrefs.GetString("custom_id"));
            Assert.True(NotificationService.error_already);
        }

        [Fact]
        public void Linking_and_unlinking_facebook_and_setting_the_display_name_reach_the_server()
        {
            GameWorld.BootToMenu();
            string linked = null, unlinked = null, named = null, refused = null;

            // Both callbacks write the same variable so the wait ends either way; the assertions
            // then tell success from failure.
            GameWorld.Publish(new D_LinkFacebook { SuccessCallback = s => linked = s, FailureCallback = (s, code) => linked = s });
            GameWorld.StepUntil(() => linked != null);
            Assert.Equal(FacebookService.Instance.PFUserId, Data.UserCommonInfo.FacebookId);
            Assert.NotNull(Data.UserCommonInfo.FacebookId);

            GameWorld.Publish(new D_UnlinkFacebook { SuccessCallback = s => unlinked = s, FailureCallback = s => unlinked = s });
            GameWorld.StepUntil(() => unlinked != null);
            Assert.Equal("#UnlinkFacebook success", unlinked);
            Assert.Null(Data.UserCommonInfo.FacebookId);

            GameWorld.Publish(new D_UpdateDisplayName { DisplayName = "Snail Fan", SuccessCallback = s => named = s, FailureCallback = s => named = "failed " + s });
            GameWorld.StepUntil(() => named != null);
            Assert.Equal("Snail Fan", Data.UserCommonInfo.DisplayName);

            // A two-letter name is expected to be refused, and the earlier name is kept.
            GameWorld.Publish(new D_UpdateDisplayName { DisplayName = "ab", SuccessCallback = s => refused = s, FailureCallback = s => refused = "failed " + s });
            GameWorld.StepUntil(() => refused != null);
            Assert.StartsWith("failed", refused);
            Assert.Equal("Snail Fan", Data.UserCommonInfo.DisplayName);
        }

        [Fact]
        public void Server_time_runs_the_timers_and_notifications_and_platform_reports_are_posted()
        {
            GameWorld.BootToMenu();
            var ticks = 0;
            var done = false;
            // The condition counts its calls and first returns true on the third, which runs the
            // finish action; ticks staying at 3 shows it is not checked again.
            TimeService.Instance.AddTimerAction("test", new TimerAction(() => ++ticks == 3, () => done = true));
            GameWorld.Step(60 * 4);
            Assert.Equal(3, ticks);
            Assert.True(done);

            // A notification lasting 2 is shown after two steps and is gone after 180 more.
            GameWorld.Publish(new Noti_PostNotification { Content = "hello", LastTime = 2 });
            GameWorld.Step(2);
            Assert.Equal("hello", GameWorld.Resolve<NotificationService>().CurrentNotification.Content);
            GameWorld.Step(60 * 3);
            Assert.Null(GameWorld.Resolve<NotificationService>().CurrentNotification);

            // A leaderboard update is expected to post score 5 under b1.
            GameWorld.Publish(new GP_UpdateLeaderboard { ID = "b1", Score = 5 });
            GameWorld.Step(2);
            Assert.Equal(5, Social.Scores["b1"]);
        }
    }
}
