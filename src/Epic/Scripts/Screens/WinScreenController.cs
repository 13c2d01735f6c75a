/*
 * Fills and drives the level win screen. Each time the screen becomes active, it runs
 * InitWinScreenData, which reads the finished game from the level manager root and the data
 * service. That method awards experience for newly earned stars and grants the three energy
 * bonuses. It may also lock the leaderboard and schedule a level-up or reward-box step after 3.5
 * seconds, then publishes the leaderboard update and a save. The buttons end the game and go to
 * the main screen, replay the level, load the next level or play the player's own record. Claiming
 * the share reward adds tickets and sets HaveGetShareReward, which makes later shares count as not
 * first.
 */
using System;
using System.Linq;
using UnityEngine;
using uFrame.IOC;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UniRx;
using Newtonsoft.Json.Linq;

namespace RenleDor.AEX
{
    public class WinScreenController : WinScreenControllerBase
    {
        [Inject("LevelManagerRoot")]
        public LevelManagerViewModel LevelManagerRoot;
        [Inject]
        public MenuService menuService;
        [Inject]
        public MapService mapService;
        [Inject]
        public DataService dataService;
        [Inject]
        public RecordPlayService recordPlayService;
        [Inject]
        public LevelLoaderService LevelLoaderService;
        /// <summary>
        /// Experience granted by the latest InitWinScreenData, based on the star difference.
        /// </summary>
        private int AddExpCount;
        public override void InitializeWinScreen(WinScreenViewModel viewModel)
        {
            base.InitializeWinScreen(viewModel);

            // Filtering on true means hiding the screen does nothing, while every show reloads the
            // data.
            viewModel.IsActiveProperty.Where(b => true == b).Subscribe(_ =>
            {
                viewModel.ExecuteInitWinScreenData();
            });
        }

        public override void WinMainMenuCmd(WinScreenViewModel viewModel)
        {
            base.WinMainMenuCmd(viewModel);

            var leaderboardScreen = MenuService.Instance.GetMenuScreenViewModel(typeof(LeaderboardScreenViewModel)) as LeaderboardScreenViewModel;
            leaderboardScreen.ExecuteClose();
            this.Publish(new RequestEndGameCommand());
            this.Publish(new TII_TryStart_MainScreen());
            //检查是否有解锁弹窗 有则打开
            menuService.ShowUnLockNewStageAtWin();
        }

        public override void WinWatchRecordCmd(WinScreenViewModel viewModel)
        {
            base.WinWatchRecordCmd(viewModel);
            var isFirstShare = false;
            // A share counts as first only when the record may be shared and its reward has not
            // been claimed; every other case gives false.
            if (viewModel.CanShareCurrentRecord)
            {
                if (viewModel.HaveGetShareReward.Value)
                {
                    isFirstShare = false;
                }
                else
                {
                    isFirstShare = true;
                }
            }
            else
            {
                isFirstShare = false;
            }

            if (isFirstShare)
            {
                // The level number is padded to three digits, so level 7 becomes Level_007.
                this.Publish(new PlayerEventCommand { itemToEvent = EventItem.OnWillShareVideo, attributes = new System.Collections.Generic.Dictionary<string, string> { { "LevelID", string.Format("Level_{0:D3}", viewModel.CurrentGameNumber) }, { "ShareType", "Reward" } } });
            }

            var gameStageInfo = LevelManagerRoot.CurrentGame.StageInfo;

            // The first user stat entry of the current stage is the record played, passed together
            // with the stage id and the two screen types.
            RecordUIManager.Instance.PlaySelfRecord(
                gameStageInfo.StageId,
                typeof(LevelSelectScreenViewModel),
                typeof(LeaderboardScreenViewModel),
                gameStageInfo.UserStatInfoList[0],
                isFirstShare
            );
        }

        public override void WinPublishRecordCmd(WinScreenViewModel viewModel)
        {
            base.WinPublishRecordCmd(viewModel);
        }

        public override void WinReplayCmd(WinScreenViewModel viewModel)
        {
            base.WinReplayCmd(viewModel);

            this.Publish(new RequestEndGameCommand());
            this.Publish(new RequestLeaderBoardRightScreenCommand { ScreenType = typeof(StartScreenViewModel) });

            CharacterService.Instance.SetSequenceName("Suo");
        }

        public override void WinNextCmd(WinScreenViewModel viewModel)
        {
            base.WinNextCmd(viewModel);
            // When the ts1ex flag is not set to true and the player's current stage has reached
            // the ts1ex level limit, this button behaves like the main menu button.
            if (!TIIService.instance.DoesDDExistAndTrue("ts1ex") && DataService.instance.UserCommonInfo.pCurrentStageId >= TIISettings.Instance.level_limit["ts1ex"])
            {
                viewModel.ExecuteWinMainMenuCmd();
            }
            else
            {
                this.Publish(new TII_TryStart_MainScreen());
                this.Publish(new RequestEndGameCommand());
                CharacterService.Instance.SetSequenceName("Suo");
                //检查是否有解锁弹窗 有则打开
                if (menuService.ShouldShowUnLockStageFlow())
                {
                    menuService.ShowUnLockNewStageAtWin();
                }
                else
                {
                    // Without an unlock popup, the next level is loaded, and the leaderboard panel
                    // switches to the start screen and reloads its data.
                    this.Publish(new RequestLoadNextLevelCommand());
                    this.Publish(new RequestLeaderBoardRightScreenCommand { ScreenType = typeof(StartScreenViewModel) });
                    var levelSelectScreen = menuService.GetMenuScreenViewModel(typeof(LeaderboardScreenViewModel)) as LeaderboardScreenViewModel;
                    levelSelectScreen.ExecuteUpdateLeaderboardData();
                }
            }
        }

        public override void WinMagicCmd(WinScreenViewModel viewModel)
        {
            base.WinMagicCmd(viewModel);
        }

        /// <summary>
        /// Sums StarExp for each star tier gained this game, counting down from the new count. For
        /// example, old 1 and current 3 adds StarExp[3] + StarExp[2], while a count that did not
        /// rise gives 0. StarExp needs entries up to currentCount; InitWinScreenData fills 1 to 3.
        /// </summary>
        public int AddExpFromStar(int oldCount, int currentCount, WinScreenViewModel viewModel)
        {
            var exp = 0;
            if (currentCount > oldCount)
            {
                for (int i = 0; i < currentCount - oldCount; i++)
                {
                    exp += viewModel.StarExp[currentCount - i];
                }
            }
            return exp;
        }

        /// <summary>
        /// 刷新游戏胜利界面的相关值
        /// </summary>
        public override void InitWinScreenData(WinScreenViewModel viewModel)
        {
            base.InitWinScreenData(viewModel);

            Debug.Log("<color=yellow>InitScreen刷新排行榜</color>");
            // 经验

            viewModel.StarExp[1] = (int)dataService.GeneralInfo.ExperienceTable[0]["first_star"];
            viewModel.StarExp[2] = (int)dataService.GeneralInfo.ExperienceTable[0]["second_star"];
            viewModel.StarExp[3] = (int)dataService.GeneralInfo.ExperienceTable[0]["third_star"];

            viewModel.CurrentGameNumber = LevelManagerRoot.CurrentGame.StageInfo.LevelNumber;
            // LevelNumber is 1-based, so level 5 reads StageInfoList[4]; the last star level is
            // that stage's MaxSLevel plus its MaxStar.
            viewModel.LastStarLevel = dataService.StageInfoList[LevelManagerRoot.CurrentGame.StageInfo.LevelNumber - 1].MaxSLevel + dataService.StageInfoList[LevelManagerRoot.CurrentGame.StageInfo.LevelNumber - 1].MaxStar;
            viewModel.OldStarCount = LevelManagerRoot.CurrentGame.LastStarsCount;
            viewModel.GameStar = LevelManagerRoot.CurrentGame.CurrentStar;
            // Experience comes only from stars above LastStarsCount, so a game that earns no more
            // stars than before adds 0.
            AddExpCount = AddExpFromStar(viewModel.OldStarCount, viewModel.GameStar, viewModel);
            this.Publish(new AddExperience { Xp = AddExpCount });

            viewModel.GameLevelName = menuService.GetLevelName(viewModel.CurrentGameNumber);

            viewModel.GameCoin = LevelManagerRoot.CurrentGame.Gains.GainCoins;

            viewModel.GameScore = LevelManagerRoot.CurrentGame.gameStatistics.total_score;
            viewModel.IsS = LevelManagerRoot.CurrentGame.gameStatistics.S;
            viewModel.IsGreatS = LevelManagerRoot.CurrentGame.gameStatistics.SPlus;

            viewModel.GameStep = LevelManagerRoot.CurrentGame.gameStatistics.step_score;
            viewModel.GameTime = LevelManagerRoot.CurrentGame.gameStatistics.time_score;
            // The star score shown adds the star and S-level parts of the game statistics.
            viewModel.GameStarScore = LevelManagerRoot.CurrentGame.gameStatistics.star_score + LevelManagerRoot.CurrentGame.gameStatistics.slevel_score;
            viewModel.ComboScore = LevelManagerRoot.CurrentGame.gameStatistics.combo_score;

            viewModel.haveBox = LevelManagerRoot.CurrentGame.got_a_stage_tc; //奖励宝箱

            viewModel.GameA = LevelManagerRoot.CurrentGame.Gains.GainPropAPower;
            viewModel.OneLineScore = LevelManagerRoot.CurrentGame.gameStatistics.single_score;
            // The box check takes the 1-based stage number, StageIdx + 1.
            viewModel.HaveBoxShouldShow = TaskManager.Instance.CanAddStageTC(LevelManagerRoot.CurrentGame.StageInfo.StageIdx + 1);
            this.Publish(new BonusAssetsCommand { fromSource = SourceItem.LittleGame, item = BonusItem.Energy_Blue, count = viewModel.GameA });

            viewModel.GameB = LevelManagerRoot.CurrentGame.Gains.GainPropBPower;
            this.Publish(new BonusAssetsCommand { fromSource = SourceItem.LittleGame, item = BonusItem.Energy_Red, count = viewModel.GameB });

            viewModel.GameC = LevelManagerRoot.CurrentGame.Gains.GainPropCPower;
            this.Publish(new BonusAssetsCommand { fromSource = SourceItem.LittleGame, item = BonusItem.Energy_Yellow, count = viewModel.GameC });

            // The best score is read from the first user stat entry of the stored stage, again
            // indexed by LevelNumber - 1.
            viewModel.BestScore = dataService.StageInfoList[viewModel.CurrentGameNumber - 1].UserStatInfoList[0].CurrentScore;

            //有一句台词是依赖于是否有下一关这个条件，但是游戏最后一关有个找不到country的isocode，所以直接在这里改一次逻辑
            if (viewModel.IsHaveNextLevel != dataService.StageInfoList.Count() > viewModel.CurrentGameNumber)
            {
                viewModel.IsHaveNextLevel = dataService.StageInfoList.Count() > viewModel.CurrentGameNumber;
            }

            // The share reward flag resets on every win, so each win screen offers the reward
            // again if the record can be shared.
            viewModel.ShowRewardRecordButton.Value = viewModel.CanShareCurrentRecord;
            viewModel.HaveGetShareReward.Value = false;

            var MainScreenModel = menuService.GetMenuScreenViewModel(typeof(MainScreenViewModel)) as MainScreenViewModel;
            //这里刷新下排行榜
            if (MainScreenModel.HaveLevelUp || viewModel.haveBox)
            {
                var leaderboardScreen = menuService.GetMenuScreenViewModel(typeof(LeaderboardScreenViewModel)) as LeaderboardScreenViewModel;

                leaderboardScreen.CanReceiveEvent = false;
                leaderboardScreen.ReceiveEventLock = true;

                if (MainScreenModel.HaveLevelUp)
                {
                    // After 3.5 seconds, the level-up is published and ReceiveEventLock is
                    // cleared.
                    Observable.Timer(TimeSpan.FromSeconds(3.5f)).Subscribe((_) =>
                    {
                        this.Publish(new LevelUpCommand());
                        leaderboardScreen.ReceiveEventLock = false;
                    });
                }
                else
                {
                    // With only a box, the box for this level number is handed out after the same
                    // delay.
                    Observable.Timer(TimeSpan.FromSeconds(3.5f)).Subscribe((_) =>
                    {
                        menuService.GetBoxAtWin(viewModel.CurrentGameNumber);
                    });
                }
            }

            this.Publish(new GC_UpdateLeaderboard());

            // 供物推送逻辑 
            viewModel.tiiService.SetKeyValue ("ts1ex3", true);
            // 保存
            this.Publish(new D_Save());
        }

        public override void GetBoxCmd(WinScreenViewModel viewModel)
        {
            base.GetBoxCmd(viewModel);
        }

        public override void QuitScreenCmd(MenuCommonScreenViewModel viewModel)
        {
            base.QuitScreenCmd(viewModel);
        }

        public override void GetRecordRewardCmd(WinScreenViewModel viewModel)
        {
            base.GetRecordRewardCmd(viewModel);
            // The ticket count comes from field v0 of the misc table's ShareGetTicketsCount entry,
            // and the new total is saved at once.
            dataService.UserCommonInfo.GA3 += dataService.GeneralInfo.MiscTable["ShareGetTicketsCount"]["v0"].Value<int>();
            this.Publish(new D_Save());
            // The main screen ticket animation starts after 1.8 seconds, while the reward flag
            // below is set right away.
            Observable.Timer(TimeSpan.FromSeconds(1.8f)).Subscribe((_) =>
            {
                MenuService.Instance.RefreshMainScreenDataAndPlayAnim(FlyObjectType.Ticket, 0, false);
            });

            // Once this is true, WinWatchRecordCmd no longer marks a share as first, until
            // InitWinScreenData resets it on the next win.
            viewModel.HaveGetShareReward.Value = true;
        }
    }
}
