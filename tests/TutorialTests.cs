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
    public class TutorialTests
    {
        static TutorialRootViewModel Root { get { return GameWorld.Resolve<TutorialRootViewModel>("TutorialRoot"); } }

        static string State { get { return Root.FlowStatus.Name; } }

        // A new player: booted and stepped until the tutorial's first stage stands and shows its hint.
        static void BootToTutorial()
        {
            GameWorld.Boot();
            GameWorld.StepUntil(() => State == "TFS_ShowHint");
        }

        static void StepUntilState(string prefix)
        {
            GameWorld.StepUntil(() => State.StartsWith(prefix), 600);
        }

        // The player's part in the current stage, from its hint: starts drawing, draws (cuts, deletes) what the stage
        // teaches, the snail reaches the stone, and a tap goes on to the next state that waits for the player.
        static void PlayStage()
        {
            GameWorld.Step();
            GameWorld.Publish(new TS_StartDraw());
            Assert.StartsWith("TFS_GameStart", State);
            if (State == "TFS_GameStart_s3" || State == "TFS_GameStart_s4") GameWorld.Publish(new TS_CutSth());
            else if (State == "TFS_GameStart_s5") Root.Game.PlayerGenerateds.Last().Delete.OnNext(new DeleteCommand());
            else GameWorld.Publish(new TS_DrawSth());
            Assert.StartsWith("TFS_AfterDrawEnd", State);
            Object.FindObjectOfType<TargetObjectView>().ExecuteReach();
            Assert.StartsWith("TFS_GameEnd", State);
            var next = State == "TFS_GameEnd_s9" ? "TFS_LoginModeChoose" : "TFS_ShowHint";
            Object.FindObjectOfType<GameView>().HandleOn_TouchUp(new Gesture());
            StepUntilState(next);
        }

        // The login mode window at the tutorial's end, bound.
        static ModeChooseWindowView LoginWindow()
        {
            GameWorld.Step();
            return Object.FindObjectOfType<ModeChooseWindowView>();
        }

        [Fact]
        public void The_first_run_plays_the_tutorial_from_its_assets_through_its_nine_stages_and_the_login_choice_to_the_map_and_the_menu()
        {
            GameWorld.Boot();
            GameWorld.StepUntil(() => GameWorld.Scenes.Contains("TutorialScene"));
            Assert.True(TutorialService.AssetsReady);
            GameWorld.StepUntil(() => State == "TFS_ShowHint");
            Assert.True(TutorialService.StandaloneMode);
            Assert.Equal("Tutorial stage 1 of 9", Root.TitleVM.title_text);

            var stages = new List<string>();
            while (State.StartsWith("TFS_ShowHint"))
            {
                stages.Add(Root.StageId);
                Assert.NotNull(GameObject.Find("_TutorialSceneRoot/TutorialRoot/LevelContainer/Stage_" + Root.StageId.Substring(6) + "(Clone)"));
                PlayStage();
            }
            Assert.Equal(new[] { "Stage_001", "Stage_007", "Stage_002", "Stage_003", "Stage_004", "Stage_005", "Stage_006", "Stage_008", "Stage_009" }, stages);
            Assert.Equal("TFS_LoginModeChoose", State);
            Assert.Equal(1, PlayerPrefs.GetInt("tutorial_passed"));

            var window = LoginWindow();
            window.transform.Find("NameField").GetComponent<InputField>().text = "Snaily";
            window.transform.Find("EnterButton").GetComponent<Button>().onClick.Invoke();
            GameWorld.StepUntil(() => GameWorld.Scenes.Contains("MenuScene"));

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

            Object.FindObjectOfType<GameView>().HandleOn_TouchUp(new Gesture());
            Assert.Equal("TFS_GameStart", State);

            Root.Game.GameFlowStateProperty.Lose.OnNext(true);
            Assert.Equal("TFS_Stage", State);
            StepUntilState("TFS_ShowHint");
            Assert.NotSame(stage, Root.Game);

            GameWorld.Publish(new TS_StartDraw());
            GameWorld.Publish(new TS_DrawSth());
            Assert.Equal("TFS_AfterDrawEnd", State);
            GameObject.Find("_TutorialSceneRoot/TutorialRoot").GetComponent<TutorialRootView>().ReplayButton.onClick.Invoke();
            StepUntilState("TFS_ShowHint");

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

            window.transform.Find("NameField").GetComponent<InputField>().text = "";
            window.transform.Find("EnterButton").GetComponent<Button>().onClick.Invoke();
            GameWorld.Step(5);
            Assert.Equal("TFS_LoginModeChoose", State);

            window.transform.Find("FacebookButton").GetComponent<Button>().onClick.Invoke();
            GameWorld.StepUntil(() => GameWorld.Scenes.Contains("MenuScene"));
            Assert.False(string.IsNullOrEmpty(DataService.instance.UserCommonInfo.FacebookId));
        }
    }
}
