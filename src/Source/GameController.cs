/*
 * Runs the rules of one game session on top of the base controller's command hooks. InitializeGame
 * wires reactive subscriptions that turn target, collectable, main-object and path-object events
 * into win, end, lose and star updates. The cut commands replace a line or solid shape with two
 * new path objects. Stage setup reads per-stage and per-skin tables from the shared static
 * DataService to set step and line limits. Outside the tutorial and TII standalone modes,
 * CollectOver adds the gains to the user's totals, computes two score statistics, refreshes
 * leaderboard caches and publishes finish-stage, replay, statistics and achievement commands.
 * GetLootKeyList builds loot keys that GameSprayGains turns into gain objects, one per frame,
 * which later fly to the main object.
 */
using System;
using System.Collections.Generic;
using sylalia;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.MVVM;
using uFrame.IOC;
using UnityEngine;
using Newtonsoft.Json.Linq;
using UniRx;
using Newtonsoft.Json;
using System.Collections.Specialized;
using System.Linq;
using System.Text.RegularExpressions;
using PogoTools;
using DG.Tweening;
using Unity.Linq;

namespace RenleDor.AEX

{
	/// <summary>
	/// Most overrides call the base hook first and then add their own behaviour; RestartGame sets
	/// its flags before calling the base hook, so the base code sees the updated values.
	/// </summary>
	public class GameController : GameControllerBase
	{
        /// <summary>
        /// Passed as the tag to sylalia.C.print when saving or building a replay record fails.
        /// </summary>
        public const string LogTag = "GameController";
		/// <summary>
		/// Static, so every controller instance shares it; InitializeGame stores the new game as
		/// its CurrentGame, and InitGamePara reads CurrentLevel.Id from it to choose the stage.
		/// </summary>
		[Inject("LevelManagerRoot")]
		public static LevelManagerViewModel LevelManagerRoot;

		/// <summary>
		/// Static store for stage lists, user info and general tables; parts of this class reach
		/// the same data through DataService.instance instead.
		/// </summary>
		[Inject]
		public static DataService DataService;

        [Inject]
        public MapService MapService;

        [Inject]
        public MenuService MenuService;

		/// <summary>
		/// Read in StartGame, where a non-null HotArea gets its start-game command.
		/// </summary>
		[Inject("MapRoot")]
		public MapRootViewModel MapRootVM;

		/// <summary>
		/// May be null; InitializeGame copies its StageId into the game, or clears the game's
		/// TutorialStageId when it is missing.
		/// </summary>
		[Inject("TutorialRoot")]
		public TutorialRootViewModel TutorialRoot;

        [Inject("TIIRoot")]
        public TIIRootViewModel tiiRoot;

        /// <summary>
        /// Static; BreakSolidPathObject asks it whether the user_can_cut flag exists and is true
        /// before any solid cut is attempted.
        /// </summary>
        [Inject]
        public static TIIService tiiSrv;

        /// <summary>
        /// Trail effect shared by one spray sequence: created on the first sprayed gain and
        /// destroyed two seconds after spraying ends. Unity's overloaded null check reports a
        /// destroyed object as null, so the next spray creates a new trail.
        /// </summary>
        private GameObject GainObjectsComeOutTrail;

        /// <summary>
        /// Picks the active game view model by mode: the tutorial service's game in tutorial
        /// standalone mode, the TII service's game in TII standalone mode, and otherwise the level
        /// manager's current game. The tutorial check comes first, so it wins when both flags are
        /// set.
        /// </summary>
        public static GameViewModel GetGame()
        {
            GameViewModel res = null;
            if (TutorialService.StandaloneMode)
            {
                res = PathObjectController.TutorialSrv.GameVM;
            }
            else if (TIIService.StandaloneMode)
            {
                res = PathObjectController.tiiSrv.GameVM;
            }
            else
            {
                res = PathObjectController.LevelManagerRoot.CurrentGame;
            }
            return res;
        }


		public override void InitializeGame (GameViewModel viewModel)
		{
			base.InitializeGame (viewModel);
            viewModel.MapServiceInstance = MapService;
			// Assigning null first makes the next assignment a change from null, even when the
			// same view model was already current.
			LevelManagerRoot.CurrentGame = null;
			LevelManagerRoot.CurrentGame = viewModel;
            // Both auto-fly flags start false; GameSprayGains and GameMiscCMD set them once the
            // gain objects are ready to fly.
            viewModel.fly_to_target_began = false;
            viewModel.gainobjects_begin_auto_fly = false;


            // Each collection subscription reads only NewItems[0] or OldItems[0], so it handles
            // one item per change notification.
            viewModel.Targets
                .Where(c => c.Action == NotifyCollectionChangedAction.Add)
                .Select(c => c.NewItems[0] as TargetObjectViewModel)
                .Subscribe(target => this.TargetsAdded(viewModel, target));

            // A removal only happens when a target is reached (see TargetsAdded), so this is where
            // the win or end check runs.
            viewModel.Targets
                .Where(c => c.Action == NotifyCollectionChangedAction.Remove)
                .Select(c => c.OldItems[0] as TargetObjectViewModel)
                .Subscribe(target => this.TargetsRemoved(viewModel, target));

            viewModel.Collectables
                .Where(c => c.Action == NotifyCollectionChangedAction.Add)
                .Select(c => c.NewItems[0] as CollectableObjectViewModel)
                .Subscribe(collectable => this.CollectablesAdded(viewModel, collectable));

            // Null main objects are filtered out, so a skill switch that produces no view model
            // adds no lose subscription.
            viewModel.MainObjectProperty
                .Where(mainObject => mainObject != null)
                .Subscribe(mainObject => this.NewMainObjectSet(viewModel, mainObject));

            // CreatePathObject and both cut commands add to PlayerGenerateds, so every new path
            // object goes through PathObjectAdded.
            viewModel.PlayerGenerateds
                .Where(c => c.Action == NotifyCollectionChangedAction.Add)
                .Select(c => c.NewItems[0] as PathObjectViewModel)
                .Subscribe(pathObject => this.PathObjectAdded(viewModel, pathObject));

            if (TutorialRoot != null)
            {
                viewModel.TutorialStageId = TutorialRoot.StageId;
            }
            else
            {
                viewModel.TutorialStageId = null;
            }

            // Line length is only computed for normal play; in either standalone mode
            // LineLimitLength keeps whatever value it already had.
            if ( !TutorialService.StandaloneMode && !TIIService.StandaloneMode )
            {
                // The base length comes from the player's current grade, and the skin adds a
                // percentage on top; for example, length 100 with extra_length_pct 20 gives 100 *
                // (0.2 + 1) = 120.
                float default_line_length = DataService.ExperienceData.GradeInfos[DataService.ExperienceData.Grade].LineLength;

                var snailSkinDict = DataService.GeneralInfo.SkinDic;
                // The skin table is keyed by the skin id as a string, so the numeric SnailSkin is
                // converted before the lookup.
                int extra_length_pct = System.Convert.ToInt32(snailSkinDict[System.Convert.ToString(DataService.UserCommonInfo.SnailSkin)]["extra_length_pct"].Value<int>());
                default_line_length = default_line_length * ((extra_length_pct / 100.0f) + 1);

                viewModel.LineLimitLength = default_line_length;
            }
		}

		/// <summary>
		/// A reached target is removed from the game's list, which raises the Remove notification
		/// handled by TargetsRemoved.
		/// </summary>
		private void TargetsAdded(GameViewModel game, TargetObjectViewModel target)
		{
            target.Reach
                .Subscribe(_ =>
                {
                    game.Targets.Remove(target);
                });
		}

		/// <summary>
		/// Runs after each removal; only when the list becomes empty is the stage finished. A
		/// pre-tutorial level sends EndGame instead of WinGame, so it skips the win flow.
		/// </summary>
		private void TargetsRemoved(GameViewModel game, TargetObjectViewModel target)
		{
			
			if (game.Targets.Count == 0)
			{// 发送通关命令
                if (game.IsPreTutorialLevel)
                {
                    game.EndGame.OnNext(new EndGameCommand());
                }
                else
                {
                    game.WinGame.OnNext(new WinGameCommand());
                }
			}
		}

		/// <summary>
		/// Each pickup removes the collectable and adds exactly one to CurrentStar;
		/// CalcScoreAndUpload later treats a value of 3 as a three-star result.
		/// </summary>
		private void CollectablesAdded(GameViewModel game, CollectableObjectViewModel collectable)
		{
            collectable.PickUp
                .Subscribe(_ =>
                {
                    game.Collectables.Remove(collectable);
                    game.CurrentStar+=1;
                });
		}

        /// <summary>
        /// Leaving the world edge only counts as a loss while the main object's is_over flag is
        /// set. The subscription is tied to the main object, so it ends when that object is
        /// disposed.
        /// </summary>
        private void NewMainObjectSet(GameViewModel game, MainObjectViewModel mainObject)
        {
            mainObject.OutOfWorldEdge
             .Where(_ => mainObject.is_over)
             .Subscribe(_ => game.LoseGame.OnNext(new LoseGameCommand()))
             .DisposeWith(mainObject);
        }
        /// <summary>
        /// The newest path object becomes CurrentPathObject. It is step-limited only when normal
        /// and extra steps are both used up; for example, RemainStep 0 plus RemainExtraStep 2 gives
        /// 2 &gt; 0, so BeStepLimit stays false.
        /// </summary>
        private void PathObjectAdded(GameViewModel game, PathObjectViewModel pathObject)
        {
            game.CurrentPathObject = pathObject;
            if (game.RemainStep + game.RemainExtraStep > 0)
            {
                pathObject.BeStepLimit = false;
            }
            else
            {
                pathObject.BeStepLimit = true;
            }
            // Deleting a path object takes it out of PlayerGenerateds; the subscription is tied to
            // that path object's lifetime.
            pathObject.Delete
                .Subscribe(_ => game.PlayerGenerateds.Remove(pathObject))
                .DisposeWith(pathObject);
        }
        #region overrides
        public override void StartGame (GameViewModel viewModel)
		{
			base.StartGame (viewModel);
			if (MapRootVM.HotArea != null)
			{
                MapRootVM.HotArea.ExecuteHotArea_StartGame();
            }
		}

		/// <summary>
		/// Adds this game's gains to the saved user totals. Each fragment power is capped at the
		/// "max" row's need_energy; for example, GAPower 90 plus a gain of 20 with a cap of 100
		/// stores 100. Gold has no cap. D_Save is published last, so the capped values are what get
		/// saved.
		/// </summary>
		private void AddGainsData(GameViewModel viewModel)
		{
            int max_fragment_power = Convert.ToInt32(DataService.GeneralInfo.FragmentCombineTable["max"]["need_energy"].Value<int>());

            DataService.UserCommonInfo.GAPower = Math.Min(DataService.UserCommonInfo.GAPower + viewModel.Gains.GainPropAPower, max_fragment_power);
            DataService.UserCommonInfo.GBPower = Math.Min(DataService.UserCommonInfo.GBPower + viewModel.Gains.GainPropBPower, max_fragment_power);
            DataService.UserCommonInfo.GCPower = Math.Min(DataService.UserCommonInfo.GCPower + viewModel.Gains.GainPropCPower, max_fragment_power);

            DataService.UserCommonInfo.Gold += viewModel.Gains.GainCoins;
			Publish(new D_Save());
		}

        /// <summary>
        /// Builds the score statistics, updates tasks and leaderboard caches, and publishes the
        /// finish-stage command with its replay callbacks. It also stores and sends play statistics
        /// and sets the three-star achievement. CollectOver calls it only after AddGainsData has
        /// run.
        /// </summary>
        private void CalcScoreAndUpload(GameViewModel viewModel, bool isWin)
        {
            int gameOverTime = viewModel.CurrentTime;
            // Remaining seconds of the explorer prop, counted from GCStartUseTime with the table's
            // limit_time.
            int remain_second = DataService.instance.GetRemainSecond(DataService.UserCommonInfo.GCStartUseTime, DataService.GeneralInfo.GamePropsDic["explorer"]["limit_time"].Value<int>());

            // While that prop still has time and the stage's StageStatus is 0, only task_004 is
            // advanced and the method returns; no scores, leaderboard changes or uploads happen on
            // this path.
            if (remain_second > 0 && viewModel.StageInfo.StageStatus == 0)
            {
                TaskManager.Instance.IncreaseTaskValue("task_004", 1, true);
                return;
            }
            // task_005 is advanced for this level number when the stage ended after at most one
            // step.
            if (viewModel.CurrentStep <= 1)
            {
                TaskManager.Instance.IncreaseTaskValueWithPara("task_005", viewModel.StageInfo.LevelNumber.ToString(), 1);
            }
            // got_a_stage_tc is only queried on a three-star win; with fewer stars it is cleared,
            // and on a three-star loss it keeps its earlier value.
            if (viewModel.CurrentStar == 3)
            {
                if (isWin)
                {
                    viewModel.got_a_stage_tc = TaskManager.Instance.CanAddStageTC(viewModel.StageInfo.LevelNumber);
                }
            }
            else
            {
                viewModel.got_a_stage_tc = false;
            }

            // Two passes build the same statistics with different formula sets: pass 0 uses the
            // current score table and becomes gameStatistics, and pass 1 uses the rev_max row and
            // becomes gameMaxStatistics. Both passes use the current S-plus conditions.
            for (int i = 0; i < 2; i++)
            {
                var gameStatistics = new RenleDor.AEX.GameStatistics();
                gameStatistics.stage_num = viewModel.StageInfo.LevelNumber;
                gameStatistics.limit_time_s = viewModel.StageInfo.AvgTime;
                // Elapsed time in milliseconds; for example, 12 s and 345 ms gives 12345, and a 30
                // s limit then leaves 30000 - 12345 = 17655 ms. An over-limit result goes
                // negative, which plus_remain_time_ms clamps to 0.
                gameStatistics.used_time_ms = viewModel.CurrentTime * 1000 + viewModel.CurrentTimeMilli;
                gameStatistics.remain_time_ms = gameStatistics.limit_time_s * 1000 - gameStatistics.used_time_ms;
                gameStatistics.plus_remain_time_ms = Math.Max(0, gameStatistics.remain_time_ms);
                gameStatistics.limit_step = viewModel.StageInfo.MaxStep;
                gameStatistics.used_step = viewModel.CurrentStep;
                gameStatistics.ori_remain_step = viewModel.RemainStep;
                gameStatistics.buy_step = viewModel.total_buy_step;
                gameStatistics.extra_remain_step = viewModel.RemainExtraStep;
                gameStatistics.star_count = viewModel.CurrentStar;
                gameStatistics.max_combo_level = viewModel.max_fever_level;

                if (i == 0)
                {
                    gameStatistics.time_score_formula = RenleDor.AEX.DataService.instance.GeneralInfo.GSTableCurrent["time_f"].Value<string>();
                    gameStatistics.step_score_formula = RenleDor.AEX.DataService.instance.GeneralInfo.GSTableCurrent["step_f"].Value<string>();
                    gameStatistics.star_score_formula = RenleDor.AEX.DataService.instance.GeneralInfo.GSTableCurrent["star_f"].Value<string>();
                    gameStatistics.combo_score_formula = RenleDor.AEX.DataService.instance.GeneralInfo.GSTableCurrent["combo_f"].Value<string>();
                    gameStatistics.single_score_formula = RenleDor.AEX.DataService.instance.GeneralInfo.GSTableCurrent["single_f"].Value<string>();
                    gameStatistics.slevel_score_formula = RenleDor.AEX.DataService.instance.GeneralInfo.GSTableCurrent["ssp_f"].Value<string>();
                }
                else
                {
                    gameStatistics.time_score_formula = RenleDor.AEX.DataService.instance.GeneralInfo.GSTable["rev_max"]["time_f"].Value<string>();
                    gameStatistics.step_score_formula = RenleDor.AEX.DataService.instance.GeneralInfo.GSTable["rev_max"]["step_f"].Value<string>();
                    gameStatistics.star_score_formula = RenleDor.AEX.DataService.instance.GeneralInfo.GSTable["rev_max"]["star_f"].Value<string>();
                    gameStatistics.combo_score_formula = RenleDor.AEX.DataService.instance.GeneralInfo.GSTable["rev_max"]["combo_f"].Value<string>();
                    gameStatistics.single_score_formula = RenleDor.AEX.DataService.instance.GeneralInfo.GSTable["rev_max"]["single_f"].Value<string>();
                    gameStatistics.slevel_score_formula = RenleDor.AEX.DataService.instance.GeneralInfo.GSTable["rev_max"]["ssp_f"].Value<string>();
                }

                gameStatistics.condition_a_formula = RenleDor.AEX.DataService.instance.GeneralInfo.SPlusTableCurrent["a_f"].Value<string>();
                gameStatistics.condition_b_formula = RenleDor.AEX.DataService.instance.GeneralInfo.SPlusTableCurrent["b_f"].Value<string>();
                gameStatistics.condition_c_formula = RenleDor.AEX.DataService.instance.GeneralInfo.SPlusTableCurrent["c_f"].Value<string>();
                gameStatistics.condition_S_f = RenleDor.AEX.DataService.instance.GeneralInfo.SPlusTableCurrent["S_f"].Value<string>();
                gameStatistics.condition_SP_f = RenleDor.AEX.DataService.instance.GeneralInfo.SPlusTableCurrent["SP_f"].Value<string>();


                // CalcScore fills total_score and the S, SPlus and SLevel results that are read
                // below.
                gameStatistics.CalcScore();
                // The stage's stored record is found by position LevelNumber - 1. With no stored
                // entry, score_history keeps its default, and the first entry's CurrentScore is
                // the value to beat.
                if (RenleDor.AEX.DataService.instance.StageInfoList[viewModel.StageInfo.LevelNumber - 1].UserStatInfoList != null
                    && RenleDor.AEX.DataService.instance.StageInfoList[viewModel.StageInfo.LevelNumber - 1].UserStatInfoList.Count > 0)
                {
                     gameStatistics.score_history = RenleDor.AEX.DataService.instance.StageInfoList[viewModel.StageInfo.LevelNumber - 1].UserStatInfoList[0].CurrentScore;
                }
                // A tie with the stored score does not count as a high score here, although the
                // leaderboard check below does treat a tie as a new best.
                if (gameStatistics.total_score > gameStatistics.score_history)
                {
                    gameStatistics.is_high_score = true;
                }
                else
                {
                    gameStatistics.is_high_score = false;
                }

                if (i == 0)
                {
                    viewModel.gameStatistics = gameStatistics;
                    PogoTools.PRDebug.TagLog("GameStatistics", Color.yellow, JsonConvert.SerializeObject(gameStatistics, Formatting.Indented));
                }
                else
                {
                    viewModel.gameMaxStatistics = gameStatistics;
                    PogoTools.PRDebug.TagLog("GameStatistics(Max)", Color.yellow, JsonConvert.SerializeObject(gameStatistics, Formatting.Indented));
                }
            }

            // Tasks 008 and 009 use only the pass 0 statistics, not the rev_max pass.
            if (viewModel.gameStatistics.S)
            {
                TaskManager.Instance.IncreaseTaskValue("task_008", 1, true);
            }
            if (viewModel.gameStatistics.SPlus)
            {
                TaskManager.Instance.IncreaseTaskValue("task_009", 1, true);
            }


            LeaderboardScreenViewModel LeaderBoard = MenuService.GetMenuScreenViewModel(typeof(LeaderboardScreenViewModel)) as LeaderboardScreenViewModel;
            int currentStageNum = viewModel.StageInfo.LevelNumber;
            int score = viewModel.gameStatistics.total_score;

            bool needRefresh = false;

            // With no stored score, or a score at least equal to the stored one, the cached
            // around, top and friend leaderboards for this stage are dropped. The stage is then
            // marked as waiting and the board cleared, so the finish-stage success callback can
            // reload it. Otherwise the board is refreshed at once.
            if (DataService.StageInfoList[currentStageNum - 1].UserStatInfoList.Count == 0 || score >= DataService.StageInfoList[currentStageNum - 1].UserStatInfoList[0].CurrentScore)
            {
                UnityEngine.Debug.Log("清空现有关卡排行榜");
                if (LeaderBoard.LeaderBoardAroundDic.ContainsKey(viewModel.StageInfo.StageId))
                {
                    LeaderBoard.LeaderBoardAroundDic.Remove(viewModel.StageInfo.StageId);
                }
                if (LeaderBoard.LeaderboardAroundTopDic.ContainsKey(viewModel.StageInfo.StageId))
                {
                    LeaderBoard.LeaderboardAroundTopDic.Remove(viewModel.StageInfo.StageId);
                }
                if (LeaderBoard.LeaderBoardFriendDic.ContainsKey(viewModel.StageInfo.StageId))
                {
                    LeaderBoard.LeaderBoardFriendDic.Remove(viewModel.StageInfo.StageId);
                }

                needRefresh = true;
                LeaderBoard.WaitingUpdateStages.Add(currentStageNum - 1);
                LeaderBoard.ExecuteClearLeaderboardDataCmd();
            }
            else
            {
                LeaderBoard.ExecuteUpdateLeaderboardData();
            }

            // Times are stored in whole seconds: integer division turns 12345 ms into 12.
            // RemainStep records the original remaining steps, not the extra ones.
            var finishStage = new D_FinishStage
            {
                StageId = viewModel.StageInfo.StageId,
                UserStageStatInfo = new UserStageStatInfo()
                {
                    CreateTime = System.DateTime.Now,
                    CurrentTime = viewModel.gameStatistics.used_time_ms / 1000,
                    RemainTime = viewModel.gameStatistics.plus_remain_time_ms / 1000,
                    CurrentStar = viewModel.gameStatistics.star_count,
                    CurrentStep = viewModel.gameStatistics.used_step,
                    RemainStep = viewModel.gameStatistics.ori_remain_step,
                    CurrentScore = viewModel.gameStatistics.total_score,
                    CurrentExp = viewModel.CurrentExp,
                    LineLevel = DataService.UserCommonInfo.LineLevel,
                    DrawNumber = viewModel.DrawNumber,
                    CurrentSkinId = System.Convert.ToString(DataService.UserCommonInfo.SnailSkin),
                    SLevel = viewModel.gameStatistics.SLevel,
                    version = RenleDor.AEX.DataService.instance.UserCommonInfo.Version


                },
                IsWin = isWin,
                ConfirmHighScoreCallback = (order) =>
                {
                    // order is supplied by the finish-stage handler, and only order 0 leads to
                    // saving and uploading a replay. Every branch below publishes
                    // RequestCompleteUploadingRecordCommand, which pairs with the "began" command
                    // published here.
                    UnityEngine.Debug.Log("Order this time: " + order);
                    
                    Publish(new RequestBeganUploadingRecordCommand());
                    var cReqMakeRecordString = new R_MakeRecordDataString
                    {
                        SuccessCallback = s =>
                        {
                            // 是否最高分排名1的情況下
                            if (order == 0)
                            {

                                // 保存录像
                                var cSave = new R_Save
                                {
                                    StageId = RecordService.ToRecordStageId(viewModel.StageInfo.StageId),
                                    SuccessCallback = ss =>
                                    {
                                        
                                        // The stage id is added to replay_need_upload and
                                        // persisted with ES2 before the upload starts, so a failed
                                        // or interrupted upload leaves it in the saved pending
                                        // list.
                                        int stage_int_id = RecordService.ToRecordStageId(viewModel.StageInfo.StageId);
                                        if (!DataService.instance.replay_need_upload.Contains(stage_int_id))
                                        {
                                            DataService.instance.replay_need_upload.Add(stage_int_id);
                                            ES2.Save(DataService.instance.replay_need_upload, "replay_need_upload.txt");
                                        }

                                        // 上传录像
                                        var cUpload = new R_Upload
                                        {
                                            StageId = stage_int_id,
                                            SuccessCallback = us =>
                                            {
                                                Publish(new RequestCompleteUploadingRecordCommand());
                                                
                                                UnityEngine.Debug.Log("上传录像成功!" + us);

                                                // Only a successful upload takes the id off the
                                                // pending list and saves the shorter list again; the
                                                // save is skipped when Remove finds nothing.
                                                if (DataService.instance.replay_need_upload.Contains(stage_int_id))
                                                {
                                                    if (DataService.instance.replay_need_upload.Remove(stage_int_id))
                                                    {
                                                        ES2.Save(DataService.instance.replay_need_upload, "replay_need_upload.txt");
                                                    }
                                                }
                                            },
                                            FailureCallback = ue =>
                                            {
                                                Debug.Log("上传录像失败! " + ue);
                                                Publish(new RequestCompleteUploadingRecordCommand());
                                                // FixUpload is called after a failed upload; the
                                                // pending list still holds this stage id.
                                                DataService.instance.FixUpload();
                                            }
                                        };
                                        Publish(cUpload);
                                    },
                                    FailureCallback = se =>
                                    {
                                        // A failed save reports the error and shows a localized
                                        // notification; no upload is attempted.
                                        sylalia.C.print(se, GameController.LogTag);
                                        Publish(new RequestCompleteUploadingRecordCommand());
                                        Noti_PostNotification noti_fail = new Noti_PostNotification();
                                        noti_fail.Content = I2.Loc.ScriptLocalization.Get("Noti/LOC_Noti_Replay_Save_Failed");
                                        Publish(noti_fail);
                                    }
                                };
                                Publish(cSave);
                            }
                            else
                            {
                                Publish(new RequestCompleteUploadingRecordCommand());
                            }
                        },
                        FailureCallback = e =>
                        {
                            sylalia.C.print(e, GameController.LogTag);
                            Publish(new RequestCompleteUploadingRecordCommand());
                            Noti_PostNotification noti_fail = new Noti_PostNotification();
                            noti_fail.Content = I2.Loc.ScriptLocalization.Get("Noti/LOC_Noti_Replay_Save_Failed");
                            Publish(noti_fail);
                        }
                    };
                    Publish(cReqMakeRecordString);
                },
                SuccessCallback = s =>
                {
                    // Success or failure of the finish-stage command clears the waiting mark. The
                    // board is reloaded only if it is showing this stage (LevelNum is zero-based)
                    // and the caches were cleared above.
                    if (LeaderBoard.WaitingUpdateStages.Contains(currentStageNum - 1))
                    {
                        LeaderBoard.WaitingUpdateStages.Remove(currentStageNum - 1);
                    }
                    if (LeaderBoard.LevelNum == (currentStageNum - 1))
                    {
                        if (needRefresh)
                        {
                            LeaderBoard.ExecuteUpdateLeaderboardData();
                            UnityEngine.Debug.Log("添加现有关卡排行榜");
                        }
                    }
                },
                FailureCallback = f =>
                {
                    if (LeaderBoard.WaitingUpdateStages.Contains(currentStageNum - 1))
                    {
                        LeaderBoard.WaitingUpdateStages.Remove(currentStageNum - 1);
                    }
                    UnityEngine.Debug.Log("上传成绩失败");
                }
            };
            Publish(finishStage);


            // Turns the fever-level increase times into gaps between consecutive entries; for
            // example, [3, 7, 12] gives [4, 5]. An empty or single-entry list gives an empty list.
            List<int> time_interval_list = new List<int>();

            int last_time = 0;
            for (int i = 0; i < viewModel.FeverLevelIncreaseTime.Count; i++)
            {
                var current_time = viewModel.FeverLevelIncreaseTime[i];
                if (i > 0)
                {
                    time_interval_list.Add(current_time - last_time);
                }
                last_time = current_time;
            }



            // 统计连击间隔+本地留存+S3上传
            DBUserStatHistory stat_history = new DBUserStatHistory()
            {
                stage_id = viewModel.StageInfo.StageId,
                playfab_id = RenleDor.AEX.DataService.instance.UserCommonInfo.PlayFabId + Guid.NewGuid().ToString("P"),
                country = RenleDor.AEX.DataService.instance.UserCommonInfo.Location.CountryCode,
                version = RenleDor.AEX.DataService.instance.UserCommonInfo.Version,
                build = BuildNumberReader.BuildNumber,
                platform = Application.platform.ToString(),
                create_time = RenleDor.AEX.DataService.instance.timeService.GetCurrentTime(),
                win = 1,
                star = viewModel.gameStatistics.star_count,
                used_time = viewModel.gameStatistics.used_time_ms,
                used_step = viewModel.gameStatistics.used_step,
                max_combo = viewModel.gameStatistics.max_combo_level,
                combo_time = viewModel.FeverLevelIncreaseTime,
                combo_interval = time_interval_list
            };
            // The record is also kept on DataService before it is logged and sent through
            // S3Service.
            RenleDor.AEX.DataService.instance.stat_history = stat_history;
            PogoTools.PRDebug.TagLog("DBUserStatHistory", Color.yellow, JsonConvert.SerializeObject(stat_history));
            S3Service.Instance.DynamoDB_SetDBUserStatHistory(RenleDor.AEX.DataService.instance.stat_history);

            // The three-star diamond reward is applied for every three-star finish; whether it
            // pays again is left to TaskManager.
            if (viewModel.CurrentStar == 3)
            {
                TaskManager.Instance.ThreeStarRewardDiamondApply(viewModel.StageInfo.LevelNumber);
            }

            // 三星达成数量
            Achievement_SetValueCommand achievementCommand = new Achievement_SetValueCommand();
            // IsIncrease is false, so achievement a006 is set to the absolute total of stars over
            // all stages, not raised by this game's stars.
            achievementCommand.AchievementID = "a006";
            achievementCommand.Value = DataService.instance.GetTotalStars();
            achievementCommand.IsIncrease = false;
            Publish(achievementCommand);
        }

        /// <summary>
        /// Uploads the stored replay for the current stage and only logs the result; unlike the
        /// finish-stage path, it does not touch the replay_need_upload list or publish the
        /// uploading commands.
        /// </summary>
        private void UploadRecord(GameViewModel viewModel)
        {
            UnityEngine.Debug.Log("开始上传录像");
            string stageID = viewModel.StageInfo.StageId;
            R_Upload cUpload = new R_Upload
            {
                StageId = RecordService.ToRecordStageId(stageID),
                SuccessCallback = s =>
                {
                    UnityEngine.Debug.Log("上传录像成功!" + s);
                },
                FailureCallback = s =>
                {
                    UnityEngine.Debug.Log("上传录像失败! " + s);
                }
            };
            Publish(cUpload);
        }

        public override void WinGame(GameViewModel viewModel)
        {
            base.WinGame(viewModel);
        }

        public override void LoseGame(GameViewModel viewModel)
        {
            base.LoseGame(viewModel);
        }

        public override void PauseGame(GameViewModel viewModel)
        {
            base.PauseGame(viewModel);
        }

        public override void ResumeGame(GameViewModel viewModel)
        {
            base.ResumeGame(viewModel);
        }

        public override void EndGame(GameViewModel viewModel)
        {
            base.EndGame(viewModel);
        }

        /// <summary>
        /// Scoring and gain saving are skipped in both standalone modes. Otherwise they run once,
        /// 0.2 s after the base hook, with gains saved before the score is calculated.
        /// </summary>
        public override void CollectOver(GameViewModel viewModel)
        {
            base.CollectOver(viewModel);

            // 统计中
            if (TutorialService.StandaloneMode || TIIService.StandaloneMode)
            {
                // 教程关卡不需要
            }
            else
            {
                Observable
                .Timer(TimeSpan.FromSeconds(0.2))
                .Subscribe(_ =>
                {
                    AddGainsData(viewModel);
                    this.CalcScoreAndUpload(viewModel, true);

                });
            }
        }

        #region CreatePathObject Commands

        /// <summary>
        /// Adding the new view model to PlayerGenerateds triggers PathObjectAdded, which sets
        /// CurrentPathObject and the step limit.
        /// </summary>
        public override void CreatePathObject(GameViewModel viewModel)
        {   
			base.CreatePathObject(viewModel);

            PathObjectViewModel pathObject = this.CreateViewModel<PathObjectViewModel>();
            viewModel.PlayerGenerateds.Add(pathObject);
        }

        #endregion

        #region RemoveNullObject Commands

        public override void RemoveNullObject(GameViewModel viewModel)
        {
            base.RemoveNullObject(viewModel);
        }

        #endregion

        #region PlaybackStart Commands

        public override void PlaybackStart(GameViewModel viewModel)
        {
            base.PlaybackStart(viewModel);
        }

        #endregion

        #region Playback Commands

        public override void PlaybackPause(GameViewModel viewModel)
        {
            base.PlaybackPause(viewModel);
        }

        #endregion

        #region PlaybackStop Commands

        public override void PlaybackStop(GameViewModel viewModel)
        {
            base.PlaybackStop(viewModel);
        }

        #endregion

        #region GameCut Commands

        public override void PlayBackSpeedSet(GameViewModel viewModel)
        {
            base.PlayBackSpeedSet(viewModel);
        }

        #endregion

        #region PlaybackResume Commands
        public override void PlaybackResume(GameViewModel viewModel)
        {
            base.PlaybackResume(viewModel);
        }

        #endregion

        #region BreakPathObject Commands

        /// <summary>
        /// Splits a line path object into two at the hit point. The original object's removal is
        /// not done here.
        /// </summary>
        public override void BreakPathObject(GameViewModel viewModel, BreakPathObjectCommand arg)
        {
            base.BreakPathObject(viewModel, arg);

            PathObjectViewModel pathObject1 = this.CreateViewModel<PathObjectViewModel>();
            PathObjectViewModel pathObject2 = this.CreateViewModel<PathObjectViewModel>();


            var pos = arg.RaycastHit.point;

            var originVoCurvePathCount = arg.OriginPathObject.CurrentPath.Count;

            // The cut segment is the one whose two end points have the smallest sum of squared
            // distances to the hit point. For points (0,0), (10,0), (20,0) and a hit at (12,0),
            // segment 0 scores 144 + 4 = 148 and segment 1 scores 4 + 64 = 68, so bestIdx is 1.
            float dis = float.MaxValue;
            int bestIdx = 0;
            for (int i = 0; i < originVoCurvePathCount - 1; i++)
            {
                var a = (Vector2)arg.OriginPathObject.CurrentPath[i];
                var b = (Vector2)arg.OriginPathObject.CurrentPath[i + 1];
                float dis_to_ab_line = Vector2.SqrMagnitude(pos - a) + Vector2.SqrMagnitude(pos - b);
                if (dis > dis_to_ab_line)
                {
                    dis = dis_to_ab_line;
                    bestIdx = i;
                }
            }

            // Points before the cut segment go to the first piece and points after it to the
            // second. The cut segment itself is replaced by points at 40% and 60% along it, which
            // leaves a gap between the pieces. Continuing the example, the first piece becomes
            // (0,0) plus three copies of (14,0), and the second piece starts with three copies of
            // (16,0) and then (20,0).
            for (int i = 0; i < originVoCurvePathCount; i++)
            {
                var origin_p = arg.OriginPathObject.CurrentPath[i];
                if (i < bestIdx)
                {
                    pathObject1.CurrentPath.Add(origin_p);
                }
                else if (i == bestIdx)
                {
                    // bestIdx never exceeds Count - 2 when there are two or more points, so the
                    // else branch is only taken for a one-point path, which goes to the first
                    // piece.
                    if (i != originVoCurvePathCount - 1)
                    {
                        var next_p = arg.OriginPathObject.CurrentPath[i + 1];
                        var p_yellow = Vector3.Lerp(origin_p, next_p, 0.4f);
                        var p_red = Vector3.Lerp(origin_p, next_p, 0.6f);

                        pathObject1.CurrentPath.Add(p_yellow);
                        pathObject1.CurrentPath.Add(p_yellow);
                        pathObject1.CurrentPath.Add(p_yellow);

                        pathObject2.CurrentPath.Add(p_red);
                        pathObject2.CurrentPath.Add(p_red);
                        pathObject2.CurrentPath.Add(p_red);
                    }
                    else
                    {
                        pathObject1.CurrentPath.Add(origin_p);
                    }
                }
                else
                {
                    pathObject2.CurrentPath.Add(origin_p);
                }
            }

            // The last original point is added twice more to the second piece, so in the example
            // it ends with (20,0) three times.
            pathObject2.CurrentPath.Add(arg.OriginPathObject.CurrentPath[arg.OriginPathObject.CurrentPath.Count - 1]);
            pathObject2.CurrentPath.Add(arg.OriginPathObject.CurrentPath[arg.OriginPathObject.CurrentPath.Count - 1]);

            // Both pieces are forced to the Line type and marked AutoGenerate, so their shape
            // comes from the given points rather than from drawing.
            pathObject1.AutoGenerate = true;
            pathObject2.AutoGenerate = true;

            pathObject1.ForceType = PathObjectType.Line;
            pathObject2.ForceType = PathObjectType.Line;

            viewModel.PlayerGenerateds.Add(pathObject1);
            viewModel.PlayerGenerateds.Add(pathObject2);

            // The replay hand is disabled through GetGame, which can return the tutorial or TII
            // game instead of viewModel in standalone modes.
            if(GetGame().ReplayHand != null)
                GetGame().ReplayHand.SetEnable(false);

            Publish(new TS_CutSth());

            Achievement_SetValueCommand achievementCommand = new Achievement_SetValueCommand();
            achievementCommand.AchievementID = "a002";
            achievementCommand.Value = 1;
            achievementCommand.IsIncrease = true;
            // Achievement a002 is raised by one per cut, with DoUpload false.
            achievementCommand.DoUpload = false;
            Publish(achievementCommand);
        }

        #endregion
        #region Cut With Solid Object

        /// <summary>
        /// Splits a solid path object along the break path. It returns early, with no change, when
        /// cutting objects is limited, when the user_can_cut flag is not set, when the shape has
        /// fewer than 6 points, when breaking is prohibited, or when the polygon or the cut curve
        /// crosses itself.
        /// </summary>
        public override void BreakSolidPathObject(GameViewModel viewModel, BreakSolidPathObjectCommand arg)
        {
            base.BreakSolidPathObject(viewModel, arg);

            if (viewModel.GameLimit.CanNotCutObject)
            {
                return;
            }

            // 是否有未解开的 Unlock
            if (tiiSrv.DoesDDExistAndTrue(TIIService.user_can_cut) == false)
            {
                return;
            }

            Debug.Log("GameController: BreakSolidPathObject");

            // 极简多边形化, 保持流畅度
            arg.TargetPathObject.refreshCurrentPath.OnNext(new refreshCurrentPathCommand());

            // 不满足切割准则的切割
            if(arg.TargetPathObject.CurrentPath.Count < 6)
            {
                return;
            }

            // 刷新待切割路径
            arg.TargetPathObject.RefreshBreakPath.OnNext(new RefreshBreakPathCommand());

            // 已经被切割过的多边形
            if(arg.TargetPathObject.breakProhibited)
            {
                return;
            }

            List<Vector2> splits_ccw = new List<Vector2>();
            List<Vector2> splits_cw = new List<Vector2>();

            // Only x and y are kept; the pieces built below get z = 0.
            List<Vector2> polygon = arg.TargetPathObject.CurrentPath.Select(a => new Vector2(a.x, a.y)).ToList();
            polygon = synoro.sylalia.ToolsBreakPolygon.GetMaxSimplifyPolygon(polygon);

            // 切割多边形自交点检测
            var intersections = synoro.sylalia.ToolsBreakPolygon.PolygonIntersection(polygon);
            // The self-intersection points of the simplified polygon are stored on the target even
            // when the cut goes ahead, so IntersectionPath always reflects the latest attempt.
            arg.TargetPathObject.IntersectionPath.Clear();
            foreach (var item in intersections)
            {
                arg.TargetPathObject.IntersectionPath.Add(new Vector3(item.X.x, item.X.y));
            }

            // 自交点切割剔除
            if (intersections.Count > 0)
            {
                UnityEngine.Debug.Log("IntersectionPoint: " + intersections.Count);
                return;
            }

            // The polygon is put into clockwise order before the split is computed.
            synoro.sylalia.ToolsBreakPolygon.MakePolygonCW(ref polygon);

            var curve_ori = arg.TargetPathObject.BreakPath.Select(a => new Vector2(a.x, a.y)).ToList();
            UnityEngine.Debug.Log("curve_ori: " + synoro.sylalia.PolygonSir.List2Json(curve_ori));


            // The raw break path is trimmed with a parameter of 2 before the self-intersection
            // check and the split.
            List<Vector2> curve = synoro.sylalia.ToolsBreakPolygon.TrimCurve(curve_ori, 2);
            UnityEngine.Debug.Log("polygon:" + synoro.sylalia.PolygonSir.List2Json(polygon));
            UnityEngine.Debug.Log("curve:" + synoro.sylalia.PolygonSir.List2Json(curve_ori));

            // 操作路径自交点检测
            var intersections2 = synoro.sylalia.ToolsBreakPolygon.CurveIntersection(curve);
            if (intersections2.Count > 0)
            {
                UnityEngine.Debug.Log("切割路径含有自交环,无法切割");
                return;
            }

            // 0.1 is passed as the tolerance of the split. On success, splits_ccw and splits_cw
            // hold the two pieces' outlines; on failure nothing is created and the target stays as
            // it was.
            bool rst =synoro.sylalia.ToolsBreakPolygon.BreakPolygon2D_Ex(polygon, curve, out splits_ccw, out splits_cw, 0.1f);
            if (rst)
            {
                PathObjectViewModel pathObject1 = this.CreateViewModel<PathObjectViewModel>();
                PathObjectViewModel pathObject2 = this.CreateViewModel<PathObjectViewModel>();

                pathObject1.CurrentPath.Clear();
                pathObject1.CurrentPath.AddRange(splits_ccw.Select(a => new Vector3(a.x, a.y)));
                pathObject2.CurrentPath.Clear();
                pathObject2.CurrentPath.AddRange(splits_cw.Select(a => new Vector3(a.x, a.y)));

                pathObject1.AutoGenerate = true;
                pathObject2.AutoGenerate = true;

                pathObject1.ForceType = PathObjectType.Solid;
                pathObject2.ForceType = PathObjectType.Solid;

                viewModel.PlayerGenerateds.Add(pathObject1);
                viewModel.PlayerGenerateds.Add(pathObject2);

                // The target is disabled at once, but Delete is deferred to a timer callback so
                // other code can stop using it first. isBreakDelete is set first so that deletion
                // is marked as caused by a cut.
                arg.TargetPathObject.Disable.OnNext(new DisableCommand());
                // 给一帧时间,刷新设备物体避免引用空值
                Observable.Timer(System.TimeSpan.FromTicks(1))
                    .Subscribe(l =>
                    {
                        arg.TargetPathObject.isBreakDelete = true;
                        arg.TargetPathObject.Delete.OnNext(new DeleteCommand());
                    });

                if (GetGame().ReplayHand != null)
                    GetGame().ReplayHand.SetEnable(false);

                Publish(new TS_CutSth());

                Achievement_SetValueCommand achievementCommand = new Achievement_SetValueCommand();
                achievementCommand.AchievementID = "a002";
                achievementCommand.Value = 1;
                achievementCommand.IsIncrease = true;
                achievementCommand.DoUpload = false;
                Publish(achievementCommand);
            }
        }

        #endregion

        #region SwitchMainObjectSkill Commands

        /// <summary>
        /// Builds the main-object view model subclass that matches the skill type. A type not
        /// listed leaves mainObject null, and the game's MainObject is set to null.
        /// </summary>
        public override void SwitchMainObjectSkill(GameViewModel viewModel, SwitchMainObjectSkillCommand arg)
        {
            base.SwitchMainObjectSkill(viewModel, arg);

            MainObjectViewModel mainObject = null;

            switch (arg.SkillType)
            {
                case MainObjectSkillType.None:
                    mainObject = this.CreateViewModel<MainObject_SkillNormalViewModel>();
                    break;
                case MainObjectSkillType.Jump:
                    mainObject = this.CreateViewModel<MainObject_SkillJumpViewModel>();
                    break;
                case MainObjectSkillType.MoveForward:
                    mainObject = this.CreateViewModel<MainObject_SkillMoveForwardViewModel>();
                    break;
                case MainObjectSkillType.Drop:
                    mainObject = this.CreateViewModel<MainObject_SkillDropViewModel>();
                    break;
                case MainObjectSkillType.StarMagnet:
                    mainObject = this.CreateViewModel<MainObject_SkillStarMagnetViewModel>();
                    break;
                case MainObjectSkillType.Resurrect:
                    mainObject = this.CreateViewModel<MainObject_SkillResurrectViewModel>();
                    break;
                case MainObjectSkillType.HalfGravity:
                    mainObject = this.CreateViewModel<MainObject_SkillHalfGravityViewModel>();
                    break;
            }

            viewModel.MainObject = mainObject;
        }

        #endregion
        #region CreateStageInfo Commands

        /// <summary>
        /// Turns a zero-based level id into a padded stage id; for example, 0 gives "level_001" and
        /// 41 gives "level_042".
        /// </summary>
        public string GetStageId(int level_id)
        {
            return "level_" + string.Format("{0:000}", level_id + 1);
        }

        public override void InitGamePara(GameViewModel viewModel)
        {
            base.InitGamePara(viewModel);

            string stageId = GetStageId(LevelManagerRoot.CurrentLevel.Id);
            Debug.Log("InitGamePara: stage_id = " + stageId);

            // SingleOrDefault returns null when no stage matches and throws when more than one
            // does.
            viewModel.StageInfo = DataService.StageInfoList.Where(a => a.StageId == stageId).SingleOrDefault();

            // LastStarsCount indexes StageInfoList directly by the zero-based level id, so it
            // depends on that list being in level order.
            viewModel.LastStarsCount = DataService.StageInfoList[LevelManagerRoot.CurrentLevel.Id].MaxStar;
            viewModel.CurrentStep = 0;
            viewModel.CurrentStar = 0;
            viewModel.CurrentTime = 0;
            viewModel.action_count = 0;
            viewModel.CurrentFreeTime = 0;
            viewModel.max_fever_level = 0;
            viewModel.total_buy_step = 0;
            viewModel.collect_hand_tutorial_this_time = false;
            viewModel.gain_collected_count = 0;
            // These counters are reset for every game; FeverLevelIncreaseTime gets a new list so
            // earlier times are not carried over.
            viewModel.FeverLevelIncreaseTime = new List<int>();

			int remainExtraStep = 0;
            var snailSkinDict = DataService.GeneralInfo.SkinDic;
            int maxStep = viewModel.StageInfo.MaxStep;
            int extraStepPct = System.Convert.ToInt32(snailSkinDict[System.Convert.ToString(DataService.UserCommonInfo.SnailSkin)]["extra_step_pct"].Value<int>());
            int extraStepPcs = System.Convert.ToInt32(snailSkinDict[System.Convert.ToString(DataService.UserCommonInfo.SnailSkin)]["extra_step_pcs"].Value<int>());
            // Extra steps are a floored share of the stage's step limit plus a fixed bonus from
            // the skin; for example, MaxStep 15 with extra_step_pct 10 and extra_step_pcs 2 gives
            // floor(1.5) + 2 = 3.
            remainExtraStep = Mathf.FloorToInt(maxStep * (extraStepPct / 100f));
            remainExtraStep += extraStepPcs;

            viewModel.RemainExtraStep = remainExtraStep;

            // The play screen and HUD are looked up by type; the HUD's star count starts at the
            // reset value of 0.
            GamePlayScreenViewModel screenVm = MapService.GetMapScreenViewModel(typeof(GamePlayScreenViewModel)) as GamePlayScreenViewModel;
            screenVm.StageId = stageId;
            GameHudScreenViewModel hudVm = MenuService.GetMenuScreenViewModel(typeof(GameHudScreenViewModel)) as GameHudScreenViewModel;
            hudVm.StarCount = viewModel.CurrentStar;
        }

        #endregion

        #region GameEndLongTap Commands

        public override void GameEndLongTap(GameViewModel viewModel)
        {
            base.GameEndLongTap(viewModel);
        }

        #endregion

        /// <summary>
        /// Builds one gain object per loot key over successive frames, sets each one's spray
        /// position and flight delay, and moves a trail effect along the spray path. When all are
        /// created, it schedules the flights to the main object.
        /// </summary>
        public override void GameSprayGains(GameViewModel viewModel, GameSprayGainsCommand arg)
        {
            base.GameSprayGains(viewModel, arg);

            // ExecuteGetLootKeyList fills LootKeyList (see GetLootKeyList); the three counters
            // start at its length.
            viewModel.ExecuteGetLootKeyList();

            viewModel.spray_remain_count = viewModel.LootKeyList.Count;
            viewModel.spray_max_count = viewModel.LootKeyList.Count;
            viewModel.remain_collected_count = viewModel.LootKeyList.Count;

            // Picks one of ten spray styles at random (the upper bound 11 is exclusive), unless a
            // positive force_es debug value overrides it.
            int es_idx = UnityEngine.Random.Range(1, 11);

            if (DataService.instance.debugParams.force_es > 0)
            {
                es_idx = DataService.instance.debugParams.force_es;
            }

            string sname = string.Format("Style_{0}", es_idx);

            // Players who have not passed the collect tutorial always get Style_1 for their first
            // few sprays, while collect_count_for_tutorial_hand is at most 3; the counter is
            // raised on every spray.
            if (DataService.instance.collect_count_for_tutorial_hand <= 3 && DataService.instance.collect_game_tutorial_passed == 0)
            {
                sname = "Style_1";
            }

            ESManager esm = new ESManager(sname, viewModel.LootKeyList.Count);

            DataService.instance.collect_count_for_tutorial_hand++;

            float delay_idx = 0;
            int currentSeqIdx = -1;
            float delay_fin = 0;
            viewModel.gainobjects_begin_auto_fly = false;

            // Take limits the frame stream to one emission per loot key, and idx counts from 0, so
            // it also serves as the index into LootKeyList.
            Observable.EveryUpdate()
                .Take(viewModel.LootKeyList.Count)
                .Subscribe(idx =>
            {
                var level_id = viewModel.StageInfo.StageId;
                var stage_number = GetStageNumberFromStageId(level_id);

                var gainObj = this.CreateViewModel<GainObjectViewModel>();
                // esm.Next() supplies the points for this gain: index 1 is where the gain appears,
                // and index 0 is where the trail moves to.
                gainObj.v2s = esm.Next();
                gainObj.Position = (Vector3)gainObj.v2s[1];
                gainObj.DelayTime = 0;
                gainObj.GainsType = viewModel.LootKeyList[(int)idx];
                gainObj.TargetPosition = viewModel.MainObject.Position;
                gainObj.FlyDuration = 1f;

                // The delay restarts whenever the style moves to a new sequence: each sequence
                // adds 0.2 s and each item inside it adds 0.02 s. Items 0, 1, 2 of sequence 0 get
                // 0, 0.02 and 0.04 s, and the first item of sequence 1 gets 0.2 s.
                if (currentSeqIdx != esm.currentSeqIdx)
                {
                    delay_idx = 0;		
                }
                delay_fin = esm.currentSeqIdx * (0.2f) + delay_idx * 0.02f;

                gainObj.FlyToTargetDelay = delay_fin;

                currentSeqIdx = esm.currentSeqIdx;
                delay_idx += 1;

                // Gold gains are scaled by the multiplier for the size of the stage's PropC; all
                // other gains use 1.
                if (gainObj.GainsType == "_gold")
                {
                    var cSize = DataService.PropSizeList[viewModel.Mechanism.PropC];
                    gainObj.Multiple = (float)DataService.GeneralInfo.GoldMultiplierTable[cSize]["intensity_multiple"];
                }
                else
                {
                    gainObj.Multiple = 1f;
                }

                viewModel.GainObjects.Add(gainObj);

                var container = GameObject.Find("GainsContainer");

                if (GainObjectsComeOutTrail == null)
                {
                    var trail = AssetBundleManager.GetAssetByType<GameObject>("gameeffect", "GameWin_Trail", "Artworks");
                    GainObjectsComeOutTrail = GameObject.Instantiate(trail);
                    GainObjectsComeOutTrail.transform.SetParent(container.transform);
                }

                // The trail snaps to the first point, then glides to each later point over 0.02 s.
                // The earlier tween with the same id is killed first, so only one move runs at a
                // time.
                if(idx == 0)
                { 
	                GainObjectsComeOutTrail.transform.position = (Vector3)gainObj.v2s[0];
                }
                else
                {
	                DOTween.Kill("gainobject_come_out_trail_tween_id", false);
	                GainObjectsComeOutTrail.transform.DOMove((Vector3)gainObj.v2s[0], 0.02f).SetId("gainobject_come_out_trail_tween_id");
                }


            }, () =>
            {
                // Completion runs after the last gain object is created. The flight timers are
                // only started here when the collect tutorial has been passed; otherwise
                // GameMiscCMD starts them on "BH_FlyToTarget_Began".
                viewModel.gainobjects_begin_auto_fly = true;

                if (DataService.instance.collect_game_tutorial_passed > 0)
                {
                    Debug.Log("viewModel.GainObjects.Count: " + viewModel.GainObjects.Count);
                    for (var i = 0; i < viewModel.GainObjects.Count; i++)
                    {
                        GainObjectViewModel gainVM = viewModel.GainObjects[i];
                        // Each gain starts flying 2 s after spraying ends plus its own
                        // FlyToTargetDelay, which keeps the sequence spacing computed above.
                        Observable.Timer(System.TimeSpan.FromSeconds(2 + gainVM.FlyToTargetDelay)).Subscribe(_2 =>
                        {
                            gainVM.StatusProperty.GainObject_To_FlyToTarget.OnNext(true);
                        });

                    }
                }

                if (GainObjectsComeOutTrail != null)
                {
                    // AddTo ties both timers to the trail object, so they are cancelled if it is
                    // destroyed first. After 0.3 s the head is swapped for its end effect, and
                    // after 2 s the trail is destroyed.
                    Observable.Timer(System.TimeSpan.FromSeconds(0.3f))
                        .Subscribe(_ =>
                        {
                            GainObjectsComeOutTrail.Child("Head").SetActive(false);
                            GainObjectsComeOutTrail.Child("HeadEnd").SetActive(true);
                            GainObjectsComeOutTrail.Child("PAT").SetActive(true);
                        })
                        .AddTo(GainObjectsComeOutTrail);

                    Observable.Timer(System.TimeSpan.FromSeconds(2))
                        .Subscribe(_ =>
                        {
                            GameObject.Destroy(GainObjectsComeOutTrail.gameObject);
                        })
                        .AddTo(GainObjectsComeOutTrail);
                }
            })
            .DisposeWith(viewModel);

        }

        #endregion

        public override void BuyStepPauseCommand(GameViewModel viewModel)
        {
            base.BuyStepPauseCommand(viewModel);
        }

        /// <summary>
        /// Turns every draw, create, cut and remove limit on or off together, according to arg.
        /// </summary>
        public override void FullLimit(GameViewModel viewModel, bool arg)
        {
            base.FullLimit(viewModel, arg);
            viewModel.GameLimit.CanNotDrawLine = arg;
            viewModel.GameLimit.CanNotCreateObject = arg;
            viewModel.GameLimit.CanNotCreateCircleObject = arg;
            viewModel.GameLimit.CanNotCreateRectObject = arg;
            viewModel.GameLimit.CanNotCutLine = arg;
            viewModel.GameLimit.CanNotCutObject = arg;
            viewModel.GameLimit.CanNotRemove = arg;
        }

        /// <summary>
        /// Ids that are empty or start with "ts" count as stage 1. Otherwise the digits after
        /// "level_" or "Level_" are parsed, with spaces allowed around the underscore; "level_042"
        /// gives 42. Without a match Convert.ToInt32 receives an empty string and throws
        /// FormatException.
        /// </summary>
        public int GetStageNumberFromStageId(string stage_id)
        {
            if (string.IsNullOrEmpty(stage_id) || stage_id.StartsWith("ts"))
            {
                return 1;
            }
            return System.Convert.ToInt32(Regex.Match(stage_id, "[l|L]evel\\s*_\\s*([0-9]+)").Groups[1].Value);
        }

        public override void GetLootKeyList(GameViewModel viewModel)
        {
            base.GetLootKeyList(viewModel);

            // A missing view model, stage info or stage id, and the id "ts1-1.1", all fall back to
            // "Level_001", so the loot table lookup always has a stage number.
            string stageId = (viewModel != null && viewModel.StageInfo != null) ? viewModel.StageInfo.StageId : null;
            if (viewModel == null || viewModel.StageInfo == null || string.IsNullOrEmpty(viewModel.StageInfo.StageId))
            {
                stageId = "Level_001";
            }
            if (stageId == "ts1-1.1")
            {
                stageId = "Level_001";
            }

            int stage_number = GetStageNumberFromStageId(stageId);

            // Picks the first loot row whose from_stage to to_stage range includes the stage
            // number, both ends included; if no row matches, lootRow is null.
            JObject lootRow = DataService.GeneralInfo.LootDropTable
                .Where(t => t["from_stage"].Value<int>() <= stage_number && !(stage_number > t["to_stage"].Value<int>()))
                .FirstOrDefault() as JObject;

            List<string> loot_key_list = new List<string>();

            int[] gold_units = new int[] { DataService.GeneralInfo.FragmentPowerTable["small"]["gold"].Value<int>() };
            int loot_gold = lootRow["loot_gold"].Value<int>();
            // CalcCount's results are used as indexes into the unit list. With a single gold unit,
            // each 0 adds one "_gold" key.
            List<int> gold_counts = LootDropCalc.CalcCount(loot_gold, gold_units.ToList());
            gold_counts.ForEach(i =>
            {
                if (i == 0)
                {
                    loot_key_list.Add("_gold");
                }
            });

            // Each fragment color maps to a single loot key; the color also names the columns read
            // from the small power table and from the loot row.
            JArray fragments = new JArray(
                new JObject(
                    new JProperty("color", "red"),
                    new JProperty("loot_key_list", new JArray("b1"))),
                new JObject(
                    new JProperty("color", "blue"),
                    new JProperty("loot_key_list", new JArray("a1"))),
                new JObject(
                    new JProperty("color", "yellow"),
                    new JProperty("loot_key_list", new JArray("c1"))));

            foreach (JObject fragment in fragments)
            {
                string color = fragment["color"].Value<string>();
                JArray j_loot_key_list = fragment["loot_key_list"] as JArray;
                int[] power_units = new int[] { DataService.GeneralInfo.FragmentPowerTable["small"][color].Value<int>() };
                // A color's energy is the row's loot_energy scaled by that color's share, rounded;
                // for example, 100 * 0.3 gives 30, which CalcCount splits into units of that
                // color's small power.
                int energy = Mathf.RoundToInt(lootRow["loot_energy"].Value<float>() * lootRow[color].Value<float>());
                List<int> counts = LootDropCalc.CalcCount(energy, power_units.ToList());
                counts.ForEach(i =>
                {
                    loot_key_list.Add(j_loot_key_list[i].Value<string>());
                });
            }

            Debug.Log("loot_key_list: " + JsonConvert.SerializeObject(loot_key_list));
            // Ordering by fresh Guids shuffles the keys, so gold and fragment gains are sprayed in
            // random order.
            viewModel.LootKeyList = loot_key_list.OrderBy(x => Guid.NewGuid()).ToList();
        }

        /// <summary>
        /// Outside the standalone modes, every combo on screen is sent out quickly before a new one
        /// is added. The new combo takes the current fever level and lasts as long as the
        /// ComboTable entry for the size of the stage's PropB gives.
        /// </summary>
        public override void AddCombo(GameViewModel viewModel)
        {
            base.AddCombo(viewModel);
            if (TutorialService.StandaloneMode || TIIService.StandaloneMode)
            {
                // 教程关卡不需要
            }
            else
            {
                viewModel.ComboCollection.ToList().ForEach(vm => vm.ExecuteComboOutQuick());

                // 加入新的FEVER
                var comboVM = MVVMKernelExtensions.CreateViewModel<ComboViewModel>();

                var cSize = DataService.PropSizeList[viewModel.Mechanism.PropB];
                float intensity_second = (float)DataService.GeneralInfo.ComboTable[cSize]["intensity_second"];

                comboVM.Level = viewModel.FeverLevel;
                comboVM.LastSecond = intensity_second;
                viewModel.ComboCollection.Add(comboVM);

                comboVM.ExecuteComboIn();
            }
        }

        public override void StageToNormal(GameViewModel viewModel)
        {
            base.StageToNormal(viewModel);
        }

        public override void ReplayMode(GameViewModel viewModel, bool arg)
        {
            base.ReplayMode(viewModel, arg);
        }

        /// <summary>
        /// The restart flags are set and action_count reset before the base hook runs, and the main
        /// object's portal flag is cleared when a main object exists.
        /// </summary>
        public override void RestartGame(GameViewModel viewModel)
        {
            viewModel.IsFromRestart = true;
            viewModel.restart_time++;
            viewModel.action_count = 0;
            if (viewModel.MainObject != null)
            {
                viewModel.MainObject.is_passing_portal = false;
            }
            base.RestartGame(viewModel);
        }

        public override void KineticGains(GameViewModel viewModel, bool arg)
        {
            base.KineticGains(viewModel, arg);
            viewModel.gains_is_kinematic = arg;
        }

        public override void CollectOverToTip(GameViewModel viewModel)
        {
            base.CollectOverToTip(viewModel);
        }

        public override void GotoBlackHole(GameViewModel viewModel)
        {
            base.GotoBlackHole(viewModel);
        }

        /// <summary>
        /// Only "BH_FlyToTarget_Began" is handled, and only while the collect tutorial has not been
        /// passed. This is the other half of the GameSprayGains completion logic, so each spray
        /// schedules its flights in exactly one of the two places.
        /// </summary>
        public override void GameMiscCMD(GameViewModel viewModel, string arg)
        {
            base.GameMiscCMD(viewModel, arg);

            if(arg == "BH_FlyToTarget_Began")
            {
                if (DataService.instance.collect_game_tutorial_passed == 0)
                {
                    viewModel.fly_to_target_began = true;
                    Debug.Log("viewModel.GainObjects.Count: " + viewModel.GainObjects.Count);
                    for (var i = 0; i < viewModel.GainObjects.Count; i++)
                    {
                        GainObjectViewModel gainVM = viewModel.GainObjects[i];
                        // Uses the same timing as the spray completion, 2 s plus each gain's
                        // FlyToTargetDelay, counted from this message instead of from the end of
                        // spraying.
                        Observable.Timer(System.TimeSpan.FromSeconds(2 + gainVM.FlyToTargetDelay)).Subscribe(_2 =>
                        {
                            gainVM.StatusProperty.GainObject_To_FlyToTarget.OnNext(true);
                        });

                    }
                }
            }
        }
    }
}
