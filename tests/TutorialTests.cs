// The first-run tutorial: TutorialScene's root and its state machine (FlowStatusSM), the input the stages report to
// TutorialService, the login mode window at its end, and the map and menu that follow.
using System.Collections.Generic;
using System.Linq;
using HedgehogTeam.EasyTouch;
using RenleDor.AEX;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace AEX.Tests
{
    /// <summary>
    /// Each test drives the game frame by frame through GameWorld and checks the tutorial, the TII
    /// guidance on the menu, a tutorial level's demo and the open box tutorial by their view
    /// models, scene objects and saved data.
    /// </summary>
    public class TutorialTests
    {
        /// <summary>
        /// The root is resolved by name at every read rather than kept, so each check sees whatever
        /// GameWorld holds under TutorialRoot at that moment.
        /// </summary>
        static TutorialRootViewModel Root { get { return GameWorld.Resolve<TutorialRootViewModel>("TutorialRoot"); } }

        /// <summary>
        /// Some state names carry a stage suffix, as TFS_GameStart_s3 or TFS_GameEnd_s9, which is
        /// why most waits and checks match by prefix.
        /// </summary>
        static string State { get { return Root.FlowStatus.Name; } }

        // A new player: booted and stepped until the tutorial's first stage stands and shows its hint.
        static void BootToTutorial()
        {
            GameWorld.Boot();
            // This wait needs the exact name, while the waits after a stage match by prefix.
            GameWorld.StepUntil(() => State == "TFS_ShowHint");
        }

        static void StepUntilState(string prefix)
        {
            // Matching by prefix lets a wait for a state end on any suffixed name of it; 600 is
            // passed on to StepUntil with the condition.
            GameWorld.StepUntil(() => State.StartsWith(prefix), 600);
        }

        // The player's part in the current stage, from its hint: the finger draws a line under the snail (and cuts it
        // with a quick stroke across, or deletes it, where the stage teaches that), the snail meets the stars and the
        // stone, and a tap goes on to the next state that waits for the player.
        static void PlayStage()
        {
            GameWorld.Step();
            // Every stage takes the same line, from x -5 to x 5 at height -1.
            Playing.DrawLine(new Vector2(-5f, -1f), new Vector2(5f, -1f));
            // In stages s3 and s4 a one-finger stroke from (0,0) down to (0,-2) crosses the line
            // where it runs at y -1.
            if (State == "TFS_GameStart_s3" || State == "TFS_GameStart_s4") Playing.Swipe(new Vector2(0f, 0f), new Vector2(0f, -2f));
            else if (State == "TFS_GameStart_s5")
            {
                // a tap away from the line deletes only its own empty path: the stage waits for a two-finger quick stroke across the line
                Playing.Tap(new Vector2(0f, 3f));
                // Three steps give the tap time to act before the check that the state has not
                // moved.
                GameWorld.Step(3);
                Assert.Equal("TFS_GameStart_s5", State);
                // With two fingers the same stroke removes the line, so no generated path is still
                // Live afterwards.
                Playing.Swipe(new Vector2(0f, 0f), new Vector2(0f, -2f), fingers: 2);
                Assert.DoesNotContain(Root.Game.PlayerGenerateds, p => p.State is Live);
            }
            // Whatever the stage, the drawing must have brought it to an AfterDrawEnd state before
            // the snail moves.
            Assert.StartsWith("TFS_AfterDrawEnd", State);
            // The stars are met by hand rather than by running the snail's motion, and meeting the
            // stone then ends the stage.
            foreach (var star in Object.FindObjectsOfType<CollectableObjectView>()) Playing.BallMeets(star);
            Playing.BallMeets(Object.FindObjectOfType<TargetObjectView>());
            Assert.StartsWith("TFS_GameEnd", State);
            // Only s9 leads on to the login choice; every other stage goes back to a new hint, so
            // the caller's loop on TFS_ShowHint stops after the ninth stage.
            var next = State == "TFS_GameEnd_s9" ? "TFS_LoginModeChoose" : "TFS_ShowHint";
            // The tap at (0,3) lies above the line, away from it.
            Playing.Tap(new Vector2(0f, 3f));
            StepUntilState(next);
        }

        // The login mode window at the tutorial's end, bound.
        static ModeChooseWindowView LoginWindow()
        {
            // One step lets the window appear before it is looked up.
            GameWorld.Step();
            return Object.FindObjectOfType<ModeChooseWindowView>();
        }

        [Fact]
        public void The_first_run_plays_the_tutorial_from_its_assets_through_its_nine_stages_and_the_login_choice_to_the_map_and_the_menu()
        {
            GameWorld.Boot();
            // The tutorial scene is loaded, and its assets ready, before the state machine reaches
            // its first hint.
            GameWorld.StepUntil(() => GameWorld.Scenes.Contains("TutorialScene"));
            Assert.True(TutorialService.AssetsReady);
            GameWorld.StepUntil(() => State == "TFS_ShowHint");
            Assert.True(TutorialService.StandaloneMode);
            Assert.Equal("Tutorial stage 1 of 9", Root.TitleVM.title_text);

            var stages = new List<string>();
            // Each pass records the stage standing at its hint and plays it, so the list holds the
            // order the stages were played in.
            while (State.StartsWith("TFS_ShowHint"))
            {
                stages.Add(Root.StageId);
                // Substring(6) drops "Stage_", so Stage_001 is looked for as the clone
                // Stage_001(Clone) under LevelContainer.
                Assert.NotNull(GameObject.Find("_TutorialSceneRoot/TutorialRoot/LevelContainer/Stage_" + Root.StageId.Substring(6) + "(Clone)"));
                PlayStage();
            }
            // The stages are not played in id order: Stage_007 comes second.
            Assert.Equal(new[] { "Stage_001", "Stage_007", "Stage_002", "Stage_003", "Stage_004", "Stage_005", "Stage_006", "Stage_008", "Stage_009" }, stages);
            Assert.Equal("TFS_LoginModeChoose", State);
            // The pass is saved in PlayerPrefs once the login choice is reached, before any name
            // is entered.
            Assert.Equal(1, PlayerPrefs.GetInt("tutorial_passed"));

            var window = LoginWindow();
            // The name is set on the field directly and the button's onClick invoked, as a press
            // would.
            window.transform.Find("NameField").GetComponent<InputField>().text = "Snaily";
            window.transform.Find("EnterButton").GetComponent<Button>().onClick.Invoke();
            GameWorld.StepUntil(() => GameWorld.Scenes.Contains("MenuScene"));

            // The flow ends in TFS_Stage with standalone mode off and the tutorial root gone,
            // while TutorialScene still stands first in the scene list.
            Assert.Equal("TFS_Stage", State);
            Assert.Equal("Snaily", DataService.instance.UserCommonInfo.DisplayName);
            Assert.False(TutorialService.StandaloneMode);
            Assert.Null(GameObject.Find("_TutorialSceneRoot"));
            Assert.Equal(new[] { "TutorialScene", "MapScene", "MenuScene" }, GameWorld.Scenes);
        }
    
        [Fact]
        public void The_stages_input_moves_the_tutorial_a_lost_snail_or_the_replay_button_builds_the_stage_again_and_outside_it_moves_nothing()
        {
            BootToTutorial();
            GameWorld.Step();
            var stage = Root.Game;

            // A touch up on the game view with an empty Gesture is enough to leave the hint for
            // TFS_GameStart.
            Object.FindObjectOfType<GameView>().HandleOn_TouchUp(new Gesture());
            Assert.Equal("TFS_GameStart", State);

            // A lost game sends the flow back to TFS_Stage, which builds a new game, checked below
            // against the one kept before.
            Root.Game.GameFlowStateProperty.Lose.OnNext(true);
            Assert.Equal("TFS_Stage", State);
            StepUntilState("TFS_ShowHint");
            Assert.NotSame(stage, Root.Game);

            // Events published on the bus move the state as the drawing would, without any touch
            // on the view.
            GameWorld.Publish(new TS_StartDraw());
            GameWorld.Publish(new TS_DrawSth());
            Assert.Equal("TFS_AfterDrawEnd", State);
            GameObject.Find("_TutorialSceneRoot/TutorialRoot").GetComponent<TutorialRootView>().ReplayButton.onClick.Invoke();
            StepUntilState("TFS_ShowHint");

            // Outside standalone mode the same start event leaves the state where it is.
            TutorialService.StandaloneMode = false;
            GameWorld.Publish(new TS_StartDraw());
            Assert.Equal("TFS_ShowHint", State);
        }
    
        [Fact]
        public void At_the_login_choice_facebook_links_the_account_and_ends_the_tutorial_and_a_refused_name_keeps_the_window()
        {
            BootToTutorial();
            while (State.StartsWith("TFS_ShowHint")) PlayStage();
            var window = LoginWindow();

            // An empty name is refused: five steps later the state is still the login choice.
            window.transform.Find("NameField").GetComponent<InputField>().text = "";
            window.transform.Find("EnterButton").GetComponent<Button>().onClick.Invoke();
            GameWorld.Step(5);
            Assert.Equal("TFS_LoginModeChoose", State);

            window.transform.Find("FacebookButton").GetComponent<Button>().onClick.Invoke();
            GameWorld.StepUntil(() => GameWorld.Scenes.Contains("MenuScene"));
            // Facebook login leaves a FacebookId on the user and goes on to the menu like an
            // entered name.
            Assert.False(string.IsNullOrEmpty(DataService.instance.UserCommonInfo.FacebookId));
        }
    
        /// <summary>
        /// Like Root, the TII root is resolved by name at every read.
        /// </summary>
        static TIIRootViewModel Tii { get { return GameWorld.Resolve<TIIRootViewModel>("TIIRoot"); } }

        static MenuCommonScreenViewModel Screen(System.Type type) { return MenuService.Instance.GetMenuScreenViewModel(type); }

        // A player past the tutorial who has cleared the first level, at the menu, before any TII section is done.
        static void BootToMenuWithTii()
        {
            // The boot starts from preferences that already hold tutorial_passed as 1 and waits
            // for the menu scene.
            GameWorld.Boot(new Dictionary<string, int> { { "tutorial_passed", 1 } });
            GameWorld.StepUntil(() => GameWorld.Scenes.Contains("MenuScene"));
            // The five steps after setting level_002 let the guidance start its first section,
            // which the tests find at ts1ex-0.ts1finish.
            DataService.instance.UserCommonInfo.currentStageId = "level_002";
            GameWorld.Step(5);
        }

        // The player taps the TII's dialog box.
        static void TapDialog()
        {
            // The dialog box is the first child of DialogContainer and is pressed through its
            // Button.
            Object.FindObjectOfType<TIIRootView>().DialogContainer.GetChild(0).GetComponent<Button>().onClick.Invoke();
            GameWorld.Step();
        }

        [Fact]
        public void After_the_tutorial_the_main_screens_guidance_runs_its_nodes_opens_the_shop_button_and_ends_on_the_first_level()
        {
            BootToMenuWithTii();
            var main = (MainScreenViewModel)Screen(typeof(MainScreenViewModel));
            var view = Object.FindObjectOfType<MainScreenView>();
            Assert.Equal("ts1ex-0.ts1finish", Tii.tsn_id);
            Assert.Equal("ts1ex-3.id", Tii.NextTSNid);
            // While the guidance holds the main screen, that screen takes no events.
            Assert.False(main.CanReceiveEvent);

            // One tap goes to ts1ex-3.id and a second to ts1ex-4.currency, so node ids jump and
            // NextTSNid, not a count, tells where a tap leads.
            TapDialog();
            TapDialog();
            Assert.Equal("ts1ex-4.currency", Tii.tsn_id);
            // Reaching the currency node sets the currency panel flag and shows the diamond shop
            // button.
            Assert.True(TIIService.instance.DoesDDExistAndTrue(TIIService.user_currency_panel_on));
            Assert.True(view.DiamondOpenShopButton.gameObject.activeSelf);
            TapDialog();
            TapDialog();
            Assert.Equal("ts1ex-6.selectfinger", Tii.tsn_id);
            // At the finger node the screen takes events again and the guidance waits on a special
            // command, so a dialog tap leaves the node where it is.
            Assert.True(main.CanReceiveEvent);
            Assert.True(Tii.TiiStatus is TiiSpecialCmdWait);
            TapDialog();
            Assert.Equal("ts1ex-6.selectfinger", Tii.tsn_id);

            // the first level's entry, pressed, passes the finger's node (LevelEntryView)
            GameWorld.Publish(new TII_SpecialCmdSuccess { tsn_id = "ts1ex-6.selectfinger" });
            // Passing the last node clears tsn_id, marks ts1ex done in the dynamic data and writes
            // it into the user's TIIData as JSON.
            Assert.Null(Tii.tsn_id);
            Assert.True(Tii.TiiStatus is TiiCompleted);
            Assert.True(TIIService.instance.DoesDDExistAndTrue("ts1ex"));
            Assert.Contains("\"ts1ex\":true", DataService.instance.UserCommonInfo.TIIData);
        }

        [Fact]
        public void A_tii_section_starts_from_its_level_once_a_forced_start_runs_it_again_and_a_failure_goes_back_to_its_first_node()
        {
            BootToMenuWithTii();
            Assert.Equal("ts1ex-0.ts1finish", Tii.tsn_id);
            GameWorld.Publish(new TII_EndSection());
            Assert.True(TIIService.instance.DoesDDExistAndTrue("ts1ex"));

            // At level_002 a try start on the main screen begins nothing; at level_003 it begins
            // ts3 and turns on the heart panel flag.
            GameWorld.Publish(new TII_TryStart_MainScreen());
            Assert.Null(Tii.tsn_id);
            DataService.instance.UserCommonInfo.currentStageId = "level_003";
            GameWorld.Publish(new TII_TryStart_MainScreen());
            Assert.Equal("ts3-0.start", Tii.tsn_id);
            Assert.True(TIIService.instance.DoesDDExistAndTrue(TIIService.user_heart_panel_on));
            // One tap finishes ts3, and the next try start goes on to ts3ex3.
            TapDialog();
            Assert.True(TIIService.instance.DoesDDExistAndTrue("ts3"));
            GameWorld.Publish(new TII_TryStart_MainScreen());
            Assert.Equal("ts3ex3-0.clicktip", Tii.tsn_id);

            // Without force a try start of the finished ts1ex leaves the running ts3ex3 node; with
            // force it restarts ts1ex from its first node.
            GameWorld.Publish(new TII_TryStartTutorial { key = "ts1ex" });
            Assert.Equal("ts3ex3-0.clicktip", Tii.tsn_id);
            GameWorld.Publish(new TII_TryStartTutorial { key = "ts1ex", force = true });
            Assert.Equal("ts1ex-0.ts1finish", Tii.tsn_id);
            TapDialog();
            // After a tap has moved on, a failure puts the section back at its first node.
            GameWorld.Publish(new TII_ProcFail());
            Assert.Equal("ts1ex-0.ts1finish", Tii.tsn_id);
        }

        [Fact]
        public void A_tutorial_levels_demo_plays_over_a_mask_its_tips_pop_up_and_their_button_gives_the_drawing_back_until_the_demo_is_cleared()
        {
            // level 8, a tutorial level whose data names its demo
            var game = Playing.StartLevel(7);
            var hud = (GameHudScreenViewModel)Screen(typeof(GameHudScreenViewModel));
            var popup = GameWorld.Resolve<TutorialPopupScreenViewModel>("TutorialPopupScreen");
            var tiiView = Object.FindObjectOfType<TIIRootView>();
            // Starting the level puts the guidance in TiiStageStart, shows the black mask and
            // limits the HUD.
            Assert.True(Tii.TiiStatus is TiiStageStart);
            Assert.True(tiiView.BlackMask.activeSelf);
            var demo = tiiView.DemoContainer.GetChild(0);
            Assert.True(hud.LimitActive);

            foreach (var tip in new[] { "LOC_Tii_Stage08_1", "LOC_Tii_Stage08_2" })
            {
                // the demo's animation reaches its next event
                demo.GetComponent<AnimationStageEvent>().OnStageEvent();
                GameWorld.Step(5);
                Assert.True(popup.IsActive);
                Assert.Equal(tip, popup.ShowTip);
                // While a tip is up nothing can be drawn.
                Assert.True(game.GameLimit.CanNotDrawAnything);
                var ok = GameObject.Find("TutorialPopupScreen/Content/OKButton").GetComponent<Button>();
                // A press right after the tip shows leaves the popup open; after 80 more steps a
                // second press goes on.
                ok.onClick.Invoke();
                Assert.True(popup.IsActive);
                GameWorld.Step(80);
                ok.onClick.Invoke();
            }

            Assert.False(popup.IsActive);
            Assert.False(game.GameLimit.CanNotDrawAnything);
            Assert.False(hud.LimitActive);
            // The demo's pass is counted once in the first slot of tii_anim_passed_count.
            Assert.Equal(1, TIIService.instance.tii_anim_passed_count[0]);

            GameWorld.Publish(new TII_ClearStageAnim());
            GameWorld.Step();
            // Clearing the demo empties its container, hides the mask and sets the guidance to
            // TiiStandby.
            Assert.Equal(0, tiiView.DemoContainer.childCount);
            Assert.False(tiiView.BlackMask.activeSelf);
            Assert.True(Tii.TiiStatus is TiiStandby);
        }
    
        [Fact]
        public void The_tii_progress_is_uploaded_at_once_when_asked_and_downloaded_at_the_next_start()
        {
            BootToMenuWithTii();
            TIIService.instance.SetKeyValue("ts3", true);
            GameWorld.Publish(new TII_UploadData { UploadImmediately = true });

            // With the local dynamic data cleared before the restart, ts3 can only come back from
            // the uploaded copy; ts1ex was never done here and stays false.
            TIIService.instance.dynamicData.Clear();
            GameWorld.RestartFullGame();
            Assert.True(TIIService.instance.DoesDDExistAndTrue("ts3"));
            Assert.False(TIIService.instance.DoesDDExistAndTrue("ts1ex"));
        }

        [Fact]
        public void The_nickname_panel_names_the_player_and_goes_on_and_tells_a_refused_name()
        {
            BootToMenuWithTii();
            TapDialog();
            Assert.Equal("ts1ex-3.id", Tii.tsn_id);
            // The panel's view model is created directly, without its view.
            var panel = uFrame.MVVM.MVVMKernelExtensions.CreateViewModel<TIINicknamePanelViewModel>();

            // A two-letter name is refused: tip gets text and the node stays at ts1ex-3.id.
            panel.nickname = "ab";
            panel.ExecuteOKButtonClicked();
            GameWorld.Step(2);
            Assert.False(string.IsNullOrEmpty(panel.tip));
            Assert.Equal("ts1ex-3.id", Tii.tsn_id);

            // An accepted name is saved as DisplayName, sets tip to an empty string and moves the
            // guidance to ts1ex-4.currency.
            panel.nickname = "Nicky";
            panel.ExecuteOKButtonClicked();
            GameWorld.Step(2);
            Assert.Equal("Nicky", DataService.instance.UserCommonInfo.DisplayName);
            Assert.Equal("", panel.tip);
            Assert.Equal("ts1ex-4.currency", Tii.tsn_id);
        }

        [Fact]
        public void A_tutorial_scene_opened_before_the_loading_is_over_waits_on_the_loading_scene_then_opens_its_test_stage()
        {
            GameWorld.Boot();
            GameWorld.StepUntil(() => GameWorld.Scenes.Contains("TutorialScene"));
            // this scene was opened while the start still loads, and asks for the test stage
            TutorialService.AssetsReady = false;
            Object.FindObjectOfType<TutorialRootView>().EnterTestStage = true;
            GameWorld.Step(5);
            Assert.Equal("TFS_Assets", State);
            Assert.Contains("LoadingScene", GameWorld.Scenes);

            // Ending the intro lets the assets load and the test stage, Stage_000, be built.
            GameWorld.Publish(new IntroFinishedEvent());
            GameWorld.StepUntil(() => Root.Game != null);
            Assert.Equal("TFS_TestStage", State);
            Assert.Equal("Stage_000", Root.StageId);
            Assert.True(TutorialService.AssetsReady);
            // Standalone mode lives on TutorialService itself, so it is cleared here as the test
            // ends.
            TutorialService.StandaloneMode = false;
        }

        [Fact]
        public void The_tutorial_chest_is_given_once_at_the_open_box_tutorials_last_gift_and_then_the_box_tutorial_goes_back_to_the_map()
        {
            GameWorld.BootToMenu();
            GameWorld.Step(5);
            // Before any gift step the chest has not been taken.
            Assert.False(TutorialTC.My.IsAlreadyGet());

            // TutorialStepGet(0) gives the chest; the second call adds nothing, so the saved count
            // stays 1.
            TutorialOpenBoxController.GetInstance.TutorialStepGet(0);
            GameWorld.Step(2);
            Assert.True(TutorialTC.My.IsAlreadyGet());
            TutorialOpenBoxController.GetInstance.TutorialStepGet(0);
            Assert.Equal(1, MiscUserDataManager.Instance.data.TutorialTCAlreadyGet);

            // Forty steps let the open box tutorial run and end on the main screen with the level
            // select map active.
            MenuService.Instance.TryShowOpenBoxTutorial();
            GameWorld.Step(40);
            Assert.Equal(typeof(MainScreenViewModel), GameWorld.Resolve<MenuRootViewModel>("MenuRoot").CurrentScreenType);
            Assert.True(MapService.Instence.GetMapScreenViewModel(typeof(LevelSelectScreenViewModel)).IsActive);
        }
    }
}
