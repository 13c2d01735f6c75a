/*
 * Handles the in-game pause menu: resume, replay, return to the main map, and the sound and effect
 * toggles. Resume and main-menu hide the pause screen at once, then publish their follow-up
 * commands from UniRx timers, which spaces the character-hide request and the screen switch apart
 * in time. Replay acts immediately. RefreshScreenCmd loads both toggle states from PlayerPrefs.
 */
using System;
using UniRx;
using uFrame.IOC;
using UnityEngine;

namespace RenleDor.AEX
{
    public class PauseScreenController : PauseScreenControllerBase {
        /// <summary>
        /// Injected under the name "LevelManagerRoot"; replay ends its CurrentGame.
        /// </summary>
        [Inject("LevelManagerRoot")] 
        public LevelManagerViewModel LevelManagerRoot;

        public PauseScreenController() {
        }

        public override void InitializePauseScreen(PauseScreenViewModel viewModel)
        {
            base.InitializePauseScreen(viewModel);
        }

        public override void PauseResumeCmd(PauseScreenViewModel viewModel)
        {
            base.PauseResumeCmd(viewModel);
           
            viewModel.IsActive = false;

            // With MainThreadIgnoreTimeScale these delays count real time, so they still elapse
            // when Time.timeScale is zero.
            Observable.Timer(TimeSpan.FromSeconds(0.1), Scheduler.MainThreadIgnoreTimeScale)
                      .Subscribe(_ =>
                      {
                            RequestCharacterInGUICommand cmd = new RequestCharacterInGUICommand();
                            cmd.GUIHolderFlag = "Hide";
                            cmd.AnimationSequenceFlag = "Hide";
                            Publish(cmd);
                        });

            // At 0.4 s the HUD screen is requested and the game resumed. For a tutorial level
            // whose demo animation has not been cleared, the stage animation for the current stage
            // index is added back.
            Observable.Timer(TimeSpan.FromSeconds(0.4), Scheduler.MainThreadIgnoreTimeScale)
                      .Subscribe(_ =>
                      {
                          RequestMenuScreenCommand cmd = new RequestMenuScreenCommand();
                          cmd.ScreenType = typeof(GameHudScreenViewModel);
                          Publish(cmd);
                          Publish(new RequestResumeGameCommand());

                            GameViewModel game = GameController.GetGame();

                            if (game.IsTutorialLevel && !game.demo_anim_cleared)
                            {
                                TII_AddStageAnim add_cmd = new TII_AddStageAnim();
                                add_cmd.stage_idx = GameController.GetGame().StageInfo.StageIdx;
                                Publish(add_cmd);
                            }

                            // The character-hide request is sent a second time, after the screen
                            // switch.
                            RequestCharacterInGUICommand cmd2 = new RequestCharacterInGUICommand();
                            cmd2.GUIHolderFlag = "Hide";
                            cmd2.AnimationSequenceFlag = "Hide";
                            Publish(cmd2);

                        });
        }

        /// <summary>
        /// Replay runs at once, in this order: end the current game, switch to the HUD, publish
        /// end-game, then reload the current level.
        /// </summary>
        public override void PauseReplayCmd(PauseScreenViewModel viewModel)
        {
            base.PauseReplayCmd(viewModel);

            LevelManagerRoot.CurrentGame.ExecuteEndGame();

            viewModel.IsActive = false;

            RequestMenuScreenCommand cmd = new RequestMenuScreenCommand();
            cmd.ScreenType = typeof(GameHudScreenViewModel);
            Publish(cmd);
            Publish(new RequestEndGameCommand());
            Publish(new RequestLoadCurrentLevelCommand());
        }

        public override void PauseMainMenuCmd(PauseScreenViewModel viewModel)
        {
            base.PauseMainMenuCmd(viewModel);

            viewModel.IsActive = false;

            Observable.Timer(TimeSpan.FromSeconds(0.1), Scheduler.MainThreadIgnoreTimeScale)
                      .Subscribe(_ =>
                      {
                            RequestCharacterInGUICommand cmd = new RequestCharacterInGUICommand();
                            cmd.GUIHolderFlag = "Hide";
                            cmd.AnimationSequenceFlag = "Hide";
                            Publish(cmd);
                        });

            // Resume is published first. NeedSkipPreTutorialLevel is set just before
            // RequestEndGameCommand, so the flag is already in place when the end-game request
            // goes out.
            Observable.Timer(TimeSpan.FromSeconds(0.3))
                      .Subscribe(_ =>
                      {
                          Publish(new RequestResumeGameCommand());

                          if (GameController.GetGame().IsTutorialLevel)
                          {
                              Publish(new TII_ClearStageAnim());
                          }

                          RequestMenuScreenCommand cmd = new RequestMenuScreenCommand();
                          cmd.ScreenType = typeof(MainScreenViewModel);
                          cmd.IsFixed = true;
                          Publish(cmd);
                          MenuService.Instance.GetMenuScreenViewModel(typeof(MainScreenViewModel)).ExecuteRefreshScreenCmd();

                          RequestMapScreenCommand cmd2 = new RequestMapScreenCommand();
                          cmd2.ScreenType = typeof(LevelSelectScreenViewModel);
                          Publish(cmd2);

                          GameController.GetGame().NeedSkipPreTutorialLevel = true;
                          Publish(new RequestEndGameCommand());

                          RequestCharacterInGUICommand cmd3 = new RequestCharacterInGUICommand();
                          cmd3.GUIHolderFlag = "Hide";
                          cmd3.AnimationSequenceFlag = "Hide";
                          Publish(cmd3);
                        });

            // These run right away, before either timer fires: the replay button is hidden and the
            // map playlist clip is triggered.
            ShowReplayButtonCommand cmd_2 = new ShowReplayButtonCommand();
            cmd_2.Argument = false;
            Publish(cmd_2);

            DarkTonic.MasterAudio.MasterAudio.TriggerPlaylistClip("GameMap");
        }

        public override void PauseSwitchSoundCmd(PauseScreenViewModel viewModel, bool arg)
        {
            base.PauseSwitchSoundCmd(viewModel, arg);
        }

        public override void PauseSwitchEffectCmd(PauseScreenViewModel viewModel, bool arg)
        {
            base.PauseSwitchEffectCmd(viewModel, arg);
        }

        /// <summary>
        /// Both toggles are stored in PlayerPrefs as text. A missing key defaults to "True", so
        /// both are on for a new player. Any stored text other than exactly "True" counts as off.
        /// </summary>
        public override void RefreshScreenCmd(MenuCommonScreenViewModel viewModel)
        {
            base.RefreshScreenCmd(viewModel);

            var viewModel_2 = viewModel as PauseScreenViewModel;
            viewModel_2.EffectIsOn  = PlayerPrefs.GetString("Effect", "True")    == "True";
            viewModel_2.SoundIsOn   = PlayerPrefs.GetString("Sound", "True")     == "True";
        }

        public override void QuitScreenCmd(MenuCommonScreenViewModel viewModel)
        {
            base.QuitScreenCmd(viewModel);
        }
    }
}
