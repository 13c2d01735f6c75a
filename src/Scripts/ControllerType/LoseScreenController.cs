/*
 * Drives the lose screen. RefreshScreenCmd fills in the best score and level name, using the stage
 * number taken from the current stage id. LoseReplayCmd restarts the level and charges one
 * physical point, unless a GB prop is in use or the level is a tutorial. With no physical left, it
 * opens the physical screen instead and retries afterwards. LoseMainMenuCmd hides the screen and
 * then, after a short delay, restores the main menu and map, ends the game and switches the music.
 * QuitScreenCmd sends the player down that same main-menu path.
 */
namespace RenleDor.AEX
{
    using RenleDor.AEX;
    using System;
    using System.Linq;
    using UniRx;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using DarkTonic.MasterAudio;

    public class LoseScreenController : LoseScreenControllerBase
    {
        [uFrame.IOC.Inject("LevelManagerRoot")]
        public LevelManagerViewModel LevelManagerRoot;
        [uFrame.IOC.Inject]
        public MenuService menuService;
        [uFrame.IOC.Inject]
        public DataService dataService;

        #region User defined methods
        /// <summary>
        /// Called when a new LoseScreenViewModel is initialized
        /// </summary>
        /// <param name="viewModel"></param>
        public override void InitializeLoseScreen(LoseScreenViewModel  viewModel)
        {
            base.InitializeLoseScreen(viewModel);

        }

        #endregion

        #region User defined methods
        /// <summary>
        /// Called when the player returns from the LoseScreenViewModel to the main menu
        /// </summary>
        /// <param name="viewModel"></param>
        public override void LoseMainMenuCmd(LoseScreenViewModel  viewModel)
        {
            base.LoseMainMenuCmd(viewModel);
			// The lose screen hides at once, and the rest runs half a second later.
			viewModel.IsActive = false;
			// MainThreadIgnoreTimeScale makes the delay count real time, so it still fires while
			// Unity's time scale is zero.
			Observable.Timer (TimeSpan.FromSeconds(0.5),Scheduler.MainThreadIgnoreTimeScale).Subscribe (_ => {
				Publish (new RequestMenuScreenCommand (){ ScreenType = typeof(MainScreenViewModel), IsFixed = true });

                // The lookup result is cast directly, so the registered main screen must be a
                // MainScreenViewModel.
                MainScreenViewModel mainScreen = (MainScreenViewModel)menuService.GetMenuScreenViewModel(typeof(MainScreenViewModel));
                mainScreen.ExecuteMainScreenRefresh();

				Publish(new RequestMapScreenCommand() { ScreenType  = typeof(LevelSelectScreenViewModel) });
				Publish (new RequestEndGameCommand ());

				Publish(new RequestCharacterInGUICommand(){ GUIHolderFlag = "Hide", AnimationSequenceFlag = "Hide" });
				MasterAudio.TriggerPlaylistClip("GameMap");

            });
        }
        #endregion

        /// <summary>
        /// Called when the LoseScreenViewModel is refreshed.
        /// </summary>
        /// <param name="viewModel"></param>
        public override void RefreshScreenCmd(MenuCommonScreenViewModel  viewModel)
        {
            base.RefreshScreenCmd(viewModel);
            LoseScreenViewModel tmpViewModel = viewModel as LoseScreenViewModel;
            try
            {
                // The stage number is the text after the first underscore, read as a 1-based
                // index; "S_3" gives index 2. A missing underscore, a non-numeric part, an
                // out-of-range index or an empty stat list is caught, and the score falls back to
                // 0.
                tmpViewModel.BestScore = dataService.StageInfoList[int.Parse(LevelManagerRoot.CurrentGame.StageInfo.StageId.Split('_')[1]) - 1].UserStatInfoList[0].CurrentScore;
            }
            catch (Exception)
            {
                tmpViewModel.BestScore = 0;
            }

            // The same parsing is done here without a catch, so a malformed stage id throws at
            // this point.
            tmpViewModel.LevelName = menuService.GetLevelName(int.Parse(LevelManagerRoot.CurrentGame.StageInfo.StageId.Split('_')[1]) - 1);
        }
        public override void LoseWatchRecordCmd (LoseScreenViewModel viewModel)
        {
            base.LoseWatchRecordCmd (viewModel);
        }

        public override void LoseHelpCmd (LoseScreenViewModel viewModel)
        {
            base.LoseHelpCmd (viewModel);
        }

        public override void LoseReplayCmd (LoseScreenViewModel viewModel)
        {
            base.LoseReplayCmd (viewModel);

            // Tutorial levels skip both the restart and the physical check, and go straight to the
            // level-begin commands at the end.
            if (!GameController.GetGame().IsTutorialLevel)
            {
                // With a GB prop in use, the level restarts without spending physical.
                if (viewModel.IsUsingGBProp)
                {
                    GameController.GetGame().ExecuteRestartGame();
                }
                else
                {
                    if (dataService.UserCommonInfo.Physical > 0)
                    {
                        // The save is requested before the restart and the deductions below.
                        Publish(new D_Save());
                        GameController.GetGame().ExecuteRestartGame();
                        MainScreenViewModel mainScreen = (MainScreenViewModel)menuService.GetMenuScreenViewModel(typeof(MainScreenViewModel));

                        // A paid replay lowers the physical count by one, consumes one Life prop,
                        // and adds 1 to achievement a010 with upload.
                        Publish(new RequestCpCountChangeCommand() { Count = -1 });
                        Publish(new ConsumePropsCommand() { propToConsume = PropItem.Life, propAmount = 1 });
                        
                        Publish(new Achievement_SetValueCommand() { AchievementID = "a010", Value = 1, IsIncrease = true, DoUpload = true });
                
                        
                        // The main screen's physical-use animation plays half a second after the
                        // replay.
                        Observable.Timer(TimeSpan.FromSeconds(0.5)).Subscribe(_ =>
                            {
                                mainScreen.PlayUseCpAnimCmd.OnNext(new PlayUseCpAnimCmdCommand());
                            });
                        
                        // The main screen's Physical and CP both take the value the user data
                        // holds at this moment.
                        mainScreen.Physical = mainScreen.CP = dataService.UserCommonInfo.Physical;
                    }
                    else
                    {
                        // With no physical left, the lose screen hides and the physical
                        // interaction screen opens 0.3 seconds later.
                        viewModel.IsActive = false;
                        Observable.Timer(TimeSpan.FromSeconds(0.3)).Subscribe(_ =>
                            {                   
                                MenuCommonScreenViewModel physicalScreen = MenuService.Instance.GetMenuScreenViewModel(typeof(PhysicalInteractionScreenViewModel));
                                physicalScreen.IsActive = true;
                            });
                        // This queued action checks physical again when it runs. If there is still
                        // none, the lose screen reappears after 0.6 seconds; otherwise
                        // LoseReplayCmd runs again and takes the paid path.
                        AnimationContinu.GetInstance().AddAction(() =>
                            {
                                if (dataService.UserCommonInfo.Physical <= 0)
                                {
                                    Observable.Timer(TimeSpan.FromSeconds(0.6)).Subscribe(_ =>
                                        {
                                            viewModel.IsActive = true;
                                        });
                                }
                                else
                                {
                                    viewModel.ExecuteLoseReplayCmd();
                                }
                            }, 0f, false, "default");
                        // Returning here skips the level-begin commands until the replay actually
                        // happens.
                        return;
                    }
                }
            }

            // The level id is "L" followed by the stage id minus its first character, so "S_3"
            // becomes "L_3".
            Publish(new LevelBeginCommand() { levelID = "L" + GameController.GetGame().StageInfo.StageId.Substring(1) });
            Publish(new RequestMenuScreenCommand() { ScreenType = typeof(GameHudScreenViewModel) });
            Publish(new RequestCharacterInGUICommand() { GUIHolderFlag = "Hide", AnimationSequenceFlag = "Hide" });
        }
        public override void QuitScreenCmd(MenuCommonScreenViewModel viewModel)
        {
            base.QuitScreenCmd(viewModel);
            LoseScreenViewModel tmpViewModel = viewModel as LoseScreenViewModel;
            // Quitting runs the same delayed return to the main menu.
            tmpViewModel.ExecuteLoseMainMenuCmd();
        }
    }
}
