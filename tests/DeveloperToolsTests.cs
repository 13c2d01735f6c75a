// The developer and test tools from the start: the developer console and its codes, the standalone test stage, the level incubator.
using System;
using System.Linq;
using AEX.Host;
using PlayFab;
using PlayFab.ClientModels;
using RenleDor.AEX;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace AEX.Tests
{
    /// <summary>
    /// Exercises the developer and test tools in a booted game world: the developer code console,
    /// the standalone test stage, the level incubator scene and the test-level panel. Console tests
    /// type a code with RunCode, which opens the console, fills its input field, presses its button
    /// and steps the world. They then check the posted notifications, the data service, the replay
    /// manager or the level's flow state. Booting the test stage or incubator sets static
    /// standalone flags, so Dispose, which xUnit calls after each test, turns them off again.
    /// </summary>
    public class DeveloperToolsTests : IDisposable
    {
        static DataService Data { get { return DataService.instance; } }

        // The stage scenes' modes are the game's statics: a test that opens such a scene leaves the next one a normal start.
        public void Dispose()
        {
            TutorialService.StandaloneMode = false;
            TIIService.StandaloneMode = false;
        }

        // Opens the console (the developer's debug panel calls Open), types the code in its input field and sends it.
        static void RunCode(string code)
        {
            DeveloperCodeService.Instance.Open();
            // LastNotificationPanel is the panel Open has just made; after a code runs it becomes
            // null.
            var panel = DeveloperCodeService.Instance.LastNotificationPanel;
            panel.GetComponentInChildren<InputField>().text = code;
            panel.GetComponentInChildren<Button>().onClick.Invoke();
            // Codes that answer at once have done so within these steps; slower ones are waited
            // for by the caller.
            GameWorld.Step(30);
        }

        [Fact]
        public void The_developer_console_opens_on_its_canvas_and_runs_the_codes_typed_in_its_input_field()
        {
            GameWorld.BootToMenu();
            GameWorld.Step(5);
            var notices = new System.Collections.Generic.List<string>();
            // Every posted notification's content is collected, so each code's answer is read as
            // the last one.
            uFrame.Kernel.uFrameKernel.EventAggregator.GetEvent<Noti_PostNotification>().Subscribe(n => notices.Add(n.Content));

            DeveloperCodeService.Instance.Open();
            GameWorld.Step(30);
            var panel = DeveloperCodeService.Instance.LastNotificationPanel;
            // The panel sits under the console canvas's clone, 50 units below its anchor.
            Assert.Equal("DeveloperCodeCanvas(Clone)", panel.transform.parent.name);
            Assert.Equal(new Vector2(0, -50), panel.GetComponent<RectTransform>().anchoredPosition);

            RunCode("id");
            // id answers in a single notification with the player's PlayFab id and display name on
            // two lines.
            Assert.Equal("PlayFabId: " + Data.UserCommonInfo.PlayFabId + "\n DisplayName: " + Data.UserCommonInfo.DisplayName, notices.Last());
            // Running a code closes the panel.
            Assert.Null(DeveloperCodeService.Instance.LastNotificationPanel);
            RunCode("sdr");
            // A fresh player has revision 0 both on the server and locally.
            Assert.Equal("ServerDataRevision: 0\nLocalDataRevision: 0", notices.Last());
            RunCode("uls");
            // uls gives the player skills 0 to 6.
            Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 6 }, Data.UserCommonInfo.OwnSkillIdArray);
            RunCode("fscs 5");
            // fscs answers asynchronously, so the test steps until its notice arrives before
            // checking the stage data and the current stage, level_005.
            GameWorld.StepUntil(() => notices.Contains("Force set current stage success, StageId: 5"));
            Assert.Equal(2, Data.StageInfoList[3].StageStatus);
            Assert.Equal("level_005", Data.UserCommonInfo.currentStageId);
            RunCode("csb 3");
            // csb 3 places a sketch board in the scene, with children.
            var board = GameObject.Find("Sketch_Board(Clone)");
            Assert.True(board.transform.childCount > 0);
            RunCode("s3u");
            byte[] uploaded = null;
            // s3u uploads a file. It is fetched back under the key S3Service builds, and uploaded
            // is only set once GameWorld.Step runs the callback.
            new Amazon.S3.AmazonS3Client(null, null).GetObjectAsync(new Amazon.S3.Model.GetObjectRequest { Key = S3Service.GetFileKey("_playfabid", "_stageid", "_filename") },
                r => uploaded = RecordService.ReadFully(r.Response.ResponseStream));
            GameWorld.Step();
            byte[] text = new byte[0];
            // decompressBuffer fills the ref array, so it starts empty; the uploaded bytes
            // decompress to the text Hello World.
            lzma.decompressBuffer(uploaded, ref text, true, 0);
            Assert.Equal("Hello World\n", System.Text.Encoding.ASCII.GetString(text));
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void The_consoles_lwu_signs_in_as_a_player_with_no_ad_ticket_date_and_the_menu_resets_for_them()
        {
            GameWorld.BootToMenu();
            string other = null;
            // Creates a second account and keeps its PlayFab id, then signs this device back in,
            // so the client is the original player again before the console switches.
            PlayFabClientAPI.LoginWithCustomID(new LoginWithCustomIDRequest { CustomId = "another-device", CreateAccount = true }, r => other = r.PlayFabId, e => { });
            PlayFabClientAPI.LoginWithCustomID(new LoginWithCustomIDRequest { CustomId = SystemInfo.deviceUniqueIdentifier }, r => { }, e => { });

            RunCode("lwu another-device");
            // lwu signs in as the other account. After it the menu has reloaded for that account,
            // and because the account is new, its free-ticket time is empty.
            GameWorld.StepUntil(() => Data.UserCommonInfo.PlayFabId == other);
            GameWorld.Step(120);
            Assert.Equal(string.Empty, Data.UserCommonInfo.LastGetFreeTicketTime);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void The_consoles_restart_plays_the_level_again_with_the_snails_ball_marked_for_the_record_anew()
        {
            var game = Playing.StartLevel(1);
            // A line is drawn first so the level has progress for the restart to throw away.
            Playing.DrawLine(new Vector2(-6f, 1f), new Vector2(4f, -1f));

            RunCode("restart");
            GameWorld.Step(60);

            // After restart the flow is Running again, the restart count is 1, the step is back at
            // 0, and the ball is marked for recording once more.
            Assert.IsType<Running>(game.GameFlowState);
            Assert.Equal(1, game.restart_time);
            Assert.Equal(0, game.CurrentStep);
            Assert.Contains("Ball", EZReplayManager.get.marked.Select(m => m.name));
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void The_consoles_win_ends_the_running_level_won_as_reaching_the_target_does()
        {
            var game = Playing.StartLevel(6);

            RunCode("win");
            // win moves the level to CollectingGame at once, without a step.
            Assert.IsType<CollectingGame>(game.GameFlowState);
            GameWorld.StepUntil(() => game.gainobjects_begin_auto_fly);
            // The gain object has to be tapped once it starts flying, before the level can reach
            // Finished and the stage counts as Clear.
            Playing.Tap(Playing.View<GainObjectView>().transform.position);
            GameWorld.StepUntil(() => game.GameFlowState is Finished);

            Assert.Equal(StageStatus.Clear, Data.StageInfoList[6].StageStatus);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void The_consoles_sst_plays_the_stage_tutorial_of_level_one_on_the_record_hud_after_a_replay_was_left()
        {
            Playing.StartLevel(0);
            // Starting and then stopping a recording on level 0 leaves a replay behind before sst
            // runs.
            Playing.View<GameHudScreenView>().RecordButton.onClick.Invoke();
            GameWorld.Step(60);
            Object.FindObjectOfType<RecordHudScreenView>().RecordHudScreen.ExecuteRecordHudStopCmd();
            GameWorld.Step(60);

            RunCode("sst");

            // sst loads level_001's replay and plays it: the replay manager is in PLAY, past
            // position 0, with the record HUD active.
            Assert.Equal("level_001", RecordPlayService.Instance.ReplayInfo.StageId);
            Assert.Equal(ActionMode.PLAY, EZReplayManager.get.getCurrentAction());
            Assert.True(EZReplayManager.get.getCurrentPosition() > 0);
            Assert.True(MenuService.Instance.GetMenuScreenViewModel(typeof(RecordHudScreenViewModel)).IsActive);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void The_standalone_test_stage_switches_to_standalone_mode_asks_for_the_loading_and_stands_by_once_the_assets_are_loaded()
        {
            GameWorld.Boot();
            // The test stage is placed in a world booted without the menu.
            var stage = SceneObjects.Place<TestStageRootView>(null, "TestStageRoot");
            GameWorld.Step();
            // One step puts the stage in its asset-loading state, with the tutorial in standalone
            // mode and only LoadingScene requested.
            Assert.IsType<TSFS_Assets>(stage.TestStageRoot.FlowStatus);
            Assert.True(TutorialService.StandaloneMode);
            Assert.Equal(new[] { "LoadingScene" }, GameWorld.Scenes);

            // Once the assets have loaded the stage stands by without opening another scene, and
            // the data service holds 120 stages.
            GameWorld.StepUntil(() => stage.TestStageRoot.FlowStatus is TSFS_Standby);
            Assert.Equal(new[] { "LoadingScene" }, GameWorld.Scenes);
            Assert.Equal(120, Data.StageInfoList.Count);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void The_level_incubators_scene_plays_on_its_own_and_its_root_makes_the_path_objects_to_draw_with()
        {
            // The incubator loader turns on both standalone modes, which Dispose resets.
            GameWorld.Boot(null, typeof(InGameIncubatorSystemLoader));
            Assert.True(TutorialService.StandaloneMode);
            Assert.True(TIIService.StandaloneMode);
            var root = SceneObjects.Place<PathObjectRootView>(null, "PathObjectRoot");
            GameWorld.Step();

            // Each call adds one path object to the root's container, so two calls give two.
            root.ExecutePOR_CreatePathObject();
            root.ExecutePOR_CreatePathObject();

            var paths = Object.FindObjectsOfType<PathObjectView>();
            Assert.Equal(2, root.PathObjectRoot.PathObjectContaienr.Count);
            Assert.Equal(2, paths.Length);
            // Each path's parent's parent is the root, so paths sit one level under a holder below
            // the root.
            Assert.All(paths, p => Assert.Equal(root.transform, p.transform.parent.parent));
            // Every new path object can break, check edges and block creation.
            Assert.All(root.PathObjectRoot.PathObjectContaienr, p => Assert.True(p.CanBreak && p.CanCheckEdge && p.CanBlockCreation));
            // Its trail draws at sorting order 4, and a path can reach a length of 20.
            Assert.Equal(4, paths[0].CurrentPathTrail.GetComponent<MeshRenderer>().sortingOrder);
            Assert.Equal(20f, paths[0].maxLength);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void The_test_levels_panel_builds_the_designers_level_in_place_of_the_level_standing_with_its_gizmos_their_parts_and_the_snail()
        {
            // Level 6 is started first so the container already holds a level for the panel's JSON
            // level to replace; afterwards exactly one remains.
            Playing.StartLevel(6);
            var panel = SceneObjects.Place<TestLevelRootView>(null, "TestLevelRoot");
            GameWorld.Step();
            panel.transform.Find("_StartLevelFromJsonButton").GetComponent<Button>().onClick.Invoke();
            GameWorld.Step(120);

            var container = Object.FindObjectOfType<LevelManagerView>().LevelContainer;
            Assert.Equal(1, container.childCount);
            var level = container.GetChild(0).GetComponent<GameView>();
            // The built level uses the scene's existing MainObject rather than one of its own.
            Assert.Same(Object.FindObjectOfType<MainObjectView>().MainObject, level.Game.MainObject);
            // Looks up objects by name under the level's WorldObjectsContainer.
            Func<string, Transform> find = name => level.transform.Find("WorldObjectsContainer/" + name);
            // Each gizmo's part points back to its own gizmo's view model as ParentGizmo; a rotate
            // gizmo's part sits under its Center child.
            Assert.Same(find("GizmoCommon(Clone)").GetComponent<CommonGizmoView>().ViewModelObject, find("GizmoCommon(Clone)/Structure001(Clone)").GetComponent<GizmoPartView>().GizmoPart.ParentGizmo);
            var rotate = find("GizmoRotate(Clone)");
            Assert.Same(rotate.GetComponent<RotateGizmoView>().ViewModelObject, rotate.Find("Center/RotateStructure(Clone)").GetComponent<GizmoPartView>().GizmoPart.ParentGizmo);
            // These positions come from the JSON the panel builds.
            Assert.Equal(new Vector3(3.89f, -0.26f, 0f), rotate.position);
            Assert.Equal(new Vector3(-3.58f, 2.83f, 0f), find("GizmoConvyingBelt(Clone)").position);
            var zone = level.transform.Find("ProhibitedZoneContainer/ProhibitedZone(Clone)");
            // The zone's second-to-last child is the one checked.
            Assert.Equal(new Vector3(8f, 3f, 0f), zone.GetChild(zone.childCount - 2).position);
        }

        [Fact]
        public void The_test_levels_panel_starts_the_level_set_on_it()
        {
            GameWorld.BootToMenu();
            var panel = SceneObjects.Place<TestLevelRootView>(null, "TestLevelRoot");
            // _LevelId 7 starts level_008: the panel's id counts from 0, while stage ids count
            // from 1.
            panel._LevelId = 7;
            GameWorld.Step(5);
            panel.transform.Find("_StartLevelButton").GetComponent<Button>().onClick.Invoke();
            GameWorld.Step(60);

            Assert.Equal("level_008", Playing.Game.StageInfo.StageId);
            Assert.IsType<Running>(Playing.Game.GameFlowState);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void The_test_levels_panel_runs_the_games_data_commands_from_its_buttons_and_shows_their_answers()
        {
            GameWorld.BootToMenu();
            var panel = SceneObjects.Place<TestLevelRootView>(null, "TestLevelRoot");
            GameWorld.Step();
            // Finds a button by the panel's naming: an underscore, the name, then Button.
            Action<string> click = button => panel.transform.Find("_" + button + "Button").GetComponent<Button>().onClick.Invoke();
            var text = panel.transform.Find("_PlayFabDebugTextInput").GetComponent<Text>();
            string friend = null;
            // Creating the friend's account leaves the client signed in as them until the
            // device-login button signs this player back in.
            PlayFabClientAPI.LoginWithCustomID(new LoginWithCustomIDRequest { CustomId = "a-friend", CreateAccount = true }, r => friend = r.PlayFabId, e => { });
            GameWorld.Step();
            click("TestLoginWithDeviceId");
            GameWorld.Step();
            // After that login, this player's id fills the panel's id input.
            Assert.Equal(Data.UserCommonInfo.PlayFabId, panel.transform.Find("_PlayFabIdInput").GetComponent<InputField>().text);

            click("GetCurrentTime");
            // The answer is the time service's current time in the shown format.
            Assert.Equal(TimeService.Instance.GetCurrentTime().ToString("yyyy-MM-dd HH:mm:ss"), text.text);
            click("TestCurrencyChange1");
            GameWorld.StepUntil(() => text.text.StartsWith("ChangeCurrency"));
            // TestCurrencyChange1 changes a currency and writes the new balance as JSON.
            Assert.Equal("ChangeCurrency: {\"CD\":21}", text.text);
            // Typing the friend's id into the input makes them the one added as a friend, and the
            // list then names only them.
            panel.transform.Find("_PlayFabIdInput").GetComponent<InputField>().text = friend;
            click("TestAddFriend");
            GameWorld.StepUntil(() => text.text.StartsWith("AddFriend"));
            click("TestGetFriendList");
            GameWorld.StepUntil(() => text.text.StartsWith("Friends"));
            Assert.Equal("Friends: " + friend, text.text);
            click("TestFinishStageClicked");
            GameWorld.StepUntil(() => text.text.StartsWith("FinishStage"));
            // Finishing a stage from the panel changes the first stage's status to 2.
            Assert.Equal(2, Data.StageInfoList[0].StageStatus);
            click("TestLeaderboard");
            GameWorld.StepUntil(() => text.text.StartsWith("Leaderboard"));
            // The leaderboard lists this player with a value of 0.
            Assert.Equal("Leaderboard: " + Data.UserCommonInfo.PlayFabId + " 0", text.text);
            Assert.Empty(GameWorld.Errors);
        }
    }
}
