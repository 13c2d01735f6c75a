/*
 * Runs the replay-playback HUD. It decides whether a replay is free or must be paid for with
 * tickets, diamonds, real money or an ad. It drives play, pause, stop and speed by publishing
 * replay commands, and tracks progress every frame. It also adds watch and like counts to the
 * cached leaderboard entries, publishes the matching backend increments, and handles sharing
 * through Everyplay. RefreshScreenCmd sets CompletePay and CurrentRecordType from the current
 * ReplayInfo. When CompletePay becomes true, UpdateRecordProgress starts. That sets PlayComplete,
 * which fires the share timers wired in InitScreenAfterBindCmd.
 */
namespace RenleDor.AEX
{
    using System;
    using System.Collections.Generic;
    using uFrame.IOC;
    using uFrame.Kernel;
    using UniRx;
    using uFrame.Attributes;
    using UnityEngine;
    using UnityEngine.UI;
    using Newtonsoft.Json;
    using I2.Loc;
    using System.Threading;

    public class RecordHudScreenController : RecordHudScreenControllerBase
    {
        [Inject]
        public DataService dataService;

        [Inject]
        public MapService mapService;

        [Inject]
        public RecordPlayService RPService;

        [Inject]
        public MenuService menuService;

        [Inject]
        public TimeService timeService;

        /// <summary>
        /// Handles for the two 2-second timers armed when playback completes. Each is disposed
        /// before it is replaced, and both are disposed when the screen turns inactive, so a
        /// pending timer does not act on a hidden HUD.
        /// </summary>
        IDisposable changeCanClickShareButtonDisposable;
        IDisposable ShareRecordDisposable;

        /// <summary>
        /// Category of the replay on screen, set only in RefreshScreenCmd and kept until the next
        /// refresh. It chooses which give-up event RecordHudStopCmd reports and which diamond
        /// consumption item the buy action publishes.
        /// </summary>
        RecordType CurrentRecordType;

        public override void InitializeRecordHudScreen(RecordHudScreenViewModel viewModel)
        {
            base.InitializeRecordHudScreen(viewModel);
            // UpdateRecordProgress is started only here, so per-frame progress tracking begins
            // once the replay counts as paid or free.
            viewModel.CompletePayProperty.Where(b => b == true).Subscribe(_ =>
            {
                UpdateRecordProgress(viewModel);
            });
            // Hiding the screen disposes the per-frame progress subscription held in id.
            viewModel.IsActiveProperty.Where(b => b == false).Subscribe(_ =>
                {
                    if (id != null)
                        id.Dispose();
                });

            // The loading panel is shown while loading. When loading ends on an active screen,
            // RefreshScreenCmd rebuilds the HUD state from the newly loaded replay info.
            viewModel.IsLoadingProperty.Subscribe(b =>
            {
                if (b)
                {
                    viewModel.ActiveLoadingPanel.Value = true;
                }
                else if (viewModel.IsActive)
                {
                    viewModel.ExecuteRefreshScreenCmd();
                }

            });
            viewModel.LimitLikeFun = new ReactiveProperty<bool>(false);
        }

        public override void RecordHudPlayCmd(RecordHudScreenViewModel viewModel)
        {
            base.RecordHudPlayCmd(viewModel);
            Publish(new RP_Resume());
        }

        public override void RecordHudPauseCmd(RecordHudScreenViewModel viewModel)
        {
            base.RecordHudPauseCmd(viewModel);
            Publish(new RP_Pause());
        }

        /// <summary>
        /// Closes the replay and clears the tutorial flag on the current game, if there is one. A
        /// give-up event is published only while CompletePay is false, and only for TutorialNotFree
        /// or OtherPlayer replays; free or already-paid replays report nothing.
        /// </summary>
        public override void RecordHudStopCmd(RecordHudScreenViewModel viewModel)
        {
            base.RecordHudStopCmd(viewModel);
            Publish(new RP_Close());
            if (GameController.GetGame() != null)
            {
                GameController.GetGame().in_game_tutorial = false;
            }
            if (!viewModel.CompletePay)
            {
                if (CurrentRecordType == RecordType.TutorialNotFree)
                {
                    Dictionary<string, string> attributes = new Dictionary<string, string>();
                    attributes.Add("LevelID", viewModel.LevelID);
                    var command = new PlayerEventCommand()
                    {
                        itemToEvent = EventItem.OnGiveupWatchOfficialSolution,
                        attributes = attributes
                    };
                    Publish(command);
                }
                if (CurrentRecordType == RecordType.OtherPlayer)
                {
                    Dictionary<string, string> attributes = new Dictionary<string, string>();
                    attributes.Add("LevelID", viewModel.LevelID);
                    var command = new PlayerEventCommand()
                    {
                        itemToEvent = EventItem.OnGiveupWatchPlayerSolution,
                        attributes = attributes
                    };
                    Publish(command);
                }
            }
        }

        public override void InitScreenAfterBindCmd(MenuCommonScreenViewModel viewModel)
        {
            base.InitScreenAfterBindCmd(viewModel);


            // On hide, removes the ads countdown action that InitAdsWaitingTime registered under
            // "RecordHudAds" and cancels any pending share timers.
            viewModel.IsActiveProperty.Subscribe(b =>
                {
                    if (!b)
                    {
                        timeService.RemoveAction("RecordHudAds");
                        if (changeCanClickShareButtonDisposable != null)
                        {
                            changeCanClickShareButtonDisposable.Dispose();
                        }
                        if (ShareRecordDisposable != null)
                        {
                            ShareRecordDisposable.Dispose();
                        }
                    }
                });
            // The cast requires the bound screen to be a RecordHudScreenViewModel; any other type
            // throws InvalidCastException.
            RecordHudScreenViewModel recordScreen = (RecordHudScreenViewModel)viewModel;

            // Fires each time PlayComplete turns true. UpdateRecordProgress sets it within the
            // last five frames of the replay.
            recordScreen.PlayCompleteProperty.Where(b => b).Subscribe(delegate(bool _)
            {
                // The share button unlocks two seconds after completion. The previous timer is
                // disposed first, so only one unlock is ever pending.
                if (!recordScreen.CanClickShareButtonProp.Value)
                {
                    if (changeCanClickShareButtonDisposable != null)
                    {
                        changeCanClickShareButtonDisposable.Dispose();
                    }
                    changeCanClickShareButtonDisposable = Observable.Timer(TimeSpan.FromSeconds(2.0)).Subscribe(_2 =>
                    {
                            recordScreen.CanClickShareButtonProp.Value = true;
                    });

                }

                // In share mode, two seconds after completion the Everyplay recording is stopped
                // and given metadata. The sharing modal opens through ShareRecordCmd only if the
                // replay service still reports that it is playing.
                if (recordScreen.IsShareMode.Value)
                {
                    if (ShareRecordDisposable != null)
                    {
                        ShareRecordDisposable.Dispose();
                    }
                    ShareRecordDisposable = Observable.Timer(TimeSpan.FromSeconds(2.0)).Subscribe(_2 =>
                    {
                        RecordPlayService.Instance.EveryplayStopAndSetMetaData();
                        if (RecordPlayService.Instance.isPlaying)
                        {
                            recordScreen.ExecuteShareRecordCmd();
                        }
                    });
                }
            });

        }

        /// <summary>
        /// Shared success path for ad and ticket payment. PlayRecord marks the replay paid and
        /// resumes it. For non-tutorial replays it also counts one watch and raises achievement
        /// "a023" by 1, with upload.
        /// </summary>
        void PayRecordSuccessCallBack(RecordHudScreenViewModel viewModel)
        {
            PlayRecord(viewModel);
            if (!viewModel.IsTutorial)
            {
                AddWatchedCount(viewModel);
                var achJson = new Achievement_SetValueCommand{
                    AchievementID = "a023",
                    Value = 1,
                    IsIncrease = true,
                    DoUpload = true
                };
                Publish(achJson);
            }
        }

        /// <summary>
        /// Real-money success path. It works like PayRecordSuccessCallBack but does not publish the
        /// achievement increment.
        /// </summary>
        void CNPaySuccessCallBack(RecordHudScreenViewModel viewModel)
        {
            PlayRecord(viewModel);
            if (!viewModel.IsTutorial)
            {
                AddWatchedCount(viewModel);
            }
        }

        /// <summary>
        /// Reached both by direct ticket payment and by the diamond buy action. It runs the
        /// ad/ticket success path and records ticket use for this level number with the cooldown
        /// tracker. It then reports the replay source, level, ticket count and whether the
        /// ad-unlock countdown is running.
        /// </summary>
        void TicketPayCallBack(RecordHudScreenViewModel viewModel)
        {
            PayRecordSuccessCallBack(viewModel);
            ReplayAdsLockCD.My.TicketUsed(viewModel.LevelNum);

            var command = new PlayerEventCommand()
            {
                itemToEvent = EventItem.OnStartGameReplayWithTicket
            };
            var attributes = new Dictionary<string, string>();
            attributes.Add("ReplayType", viewModel.RecordSource.ToString());
            attributes.Add("LevelID", viewModel.LevelID);
            attributes.Add("TicketCount", viewModel.NeedTicket.ToString());
            attributes.Add("UnlockingAds", ReplayAdsLockCD.My.IsCounting().ToString());
            command.attributes = attributes;
            Publish(command);
        }

        public override void RecordHudPayAndPlayCmd(RecordHudScreenViewModel viewModel)
        {
            base.RecordHudPayAndPlayCmd(viewModel);

            // With enough tickets, GA3 is reduced locally and a consumption of exactly NeedTicket
            // tickets is published. For example, with 5 tickets and a price of 3, GA3 drops to 2.
            if (dataService.UserCommonInfo.GA3 >= viewModel.NeedTicket)
            {
                dataService.UserCommonInfo.GA3 -= viewModel.NeedTicket;
                Publish(new ConsumePropsCommand() { propToConsume = PropItem.Ticket, propAmount = viewModel.NeedTicket });
                TicketPayCallBack(viewModel);
            }
            else
            {
                // With too few tickets, this screen stops receiving events until the buy action
                // runs and sets CanReceiveEvent back to true, and the diamond tip panel opens.
                viewModel.CanReceiveEvent = false;
                var screen = menuService.GetMenuScreenViewModel(typeof(DiamondBuyTipPanelViewModel)) as DiamondBuyTipPanelViewModel;
                // The panel's UI container is added only the first time it is needed.
                if (!screen.HaveScreenUIContent)
                {
                    screen.ExecuteAddScreenUIContainerCmd();
                }
                // Diamonds pay only for the missing tickets. With need_diamond 10, NeedTicket 3
                // and GA3 1, NeedDiamondCount = 10 × (3 − 1) = 20. The int cast applies to the
                // table value before the multiplication.
                screen.NeedDiamondCount = (int)dataService.GeneralInfo.GamePropsDic["ticket"]["need_diamond"] * (viewModel.NeedTicket - dataService.UserCommonInfo.GA3);
                screen.FromScreenType = typeof(RecordHudScreenViewModel);
                // The buy action consumes every ticket the player still holds and sets GA3 to 0.
                // It then consumes the diamonds under the item matching CurrentRecordType; a Free
                // type consumes none here. Finally it saves, runs the ticket success path and lets
                // the screen receive events again.
                screen.BuyAction = () =>
                {
                    Publish(new ConsumePropsCommand() { propToConsume = PropItem.Ticket, propAmount = dataService.UserCommonInfo.GA3 });
                    dataService.UserCommonInfo.GA3 = 0;
                    if (CurrentRecordType == RecordType.TutorialNotFree)
                    {
                        UnityEngine.Debug.Log("<color=yellow>观看官方付费录像付费</color>");
                        Publish(new ConsumeDiamondsCommand() { itemToConsume = ConsumeItem.WatchOfficialSolution, diamondsCount = screen.NeedDiamondCount });
                    }
                    else if (CurrentRecordType == RecordType.OtherPlayer)
                    {
                        UnityEngine.Debug.Log("<color=yellow>观看玩家付费录像付费</color>");
                        Publish(new ConsumeDiamondsCommand() { itemToConsume = ConsumeItem.WatchPlayerSolution, diamondsCount = screen.NeedDiamondCount });
                        // Only the other-player branch also raises task "task_013" by 1.
                        TaskManager.Instance.IncreaseTaskValue("task_013", 1, false);
                    }
                    Publish(new D_Save());
                    TicketPayCallBack(viewModel);
                    viewModel.CanReceiveEvent = true;
                };
                screen.IsActive = true;
            }

        }

        /// <summary>
        /// Counts one watch. It raises the view model counter, then adds to the Watched count of
        /// matching cached leaderboard entries in the around, around-top and friend caches. It
        /// refreshes the leaderboard display and publishes the backend watch increment.
        /// </summary>
        void AddWatchedCount(RecordHudScreenViewModel viewModel)
        {

            viewModel.WatchedCound += 1;
            Debug.Log("支付录像 添加一次观看次数");
            LeaderboardScreenViewModel lsvm = MenuService.Instance.GetMenuScreenViewModel(typeof(LeaderboardScreenViewModel)) as LeaderboardScreenViewModel;
            Debug.Log("LeaderBoardAroundDic: " + JsonConvert.SerializeObject(lsvm.LeaderBoardAroundDic));
            // Each cache is narrowed to the entry list keyed by the replay's StageId, then to
            // entries whose PlayFabId matches, and each match gets Watched raised by 1. A stage
            // missing from a cache leaves that cache unchanged.
            lsvm.LeaderBoardAroundDic
                .ToObservable()
                .Where(kvp => kvp.Key == RPService.ReplayInfo.StageId)
                .Select(kvp => kvp.Value)
                .Subscribe(lbe_list =>
                {
                    lbe_list
                        .ToObservable()
                        .Where(lbe => lbe.PlayFabId == RPService.ReplayInfo.PlayFabId)
                        .Subscribe(lbe =>
                        {
                            lbe.Watched++;
                        });
                });
            lsvm.LeaderboardAroundTopDic
                .ToObservable()
                .Where(kvp => kvp.Key == RPService.ReplayInfo.StageId)
                .Select(kvp => kvp.Value)
                .Subscribe(lbe_list =>
                {
                    lbe_list
                        .ToObservable()
                        .Where(lbe => lbe.PlayFabId == RPService.ReplayInfo.PlayFabId)
                        .Subscribe(lbe =>
                        {
                            lbe.Watched++;
                        });
                });
            lsvm.LeaderBoardFriendDic
                .ToObservable()
                .Where(kvp => kvp.Key == RPService.ReplayInfo.StageId)
                .Select(kvp => kvp.Value)
                .Subscribe(lbe_list =>
                {
                    lbe_list
                        .ToObservable()
                        .Where(lbe => lbe.PlayFabId == RPService.ReplayInfo.PlayFabId)
                        .Subscribe(lbe =>
                        {
                            lbe.Watched++;
                        });
                });
            // Refreshes the leaderboard display after the cached counts change.
            lsvm.ExecuteRefreshLeaderboardHaveShowedCmd();

            // The backend increment is keyed by stage, player and replay S3 key. Its success
            // callback ignores the result.
            Publish(new DynamoDB_IncreaseWatch() { StageId = RPService.ReplayInfo.StageId, PlayFabId = RPService.ReplayInfo.PlayFabId, ReplayS3Key = viewModel.ReplayS3Key, SuccessCallback = delegate(string _) { } });

        }

        public override void InitScreenBindCmd(MenuCommonScreenViewModel viewModel)
        {
            base.InitScreenBindCmd(viewModel);
            RecordHudScreenViewModel recordScreen = (RecordHudScreenViewModel)viewModel;
            // Fills the real-money price label from the "onerecord" entry of the goods table.
            recordScreen.CNPayText.Value = CNPayUIService.Instance.GetShowCNPrice((float)dataService.GeneralInfo.CNGoodsTable["onerecord"]["need_real_money_cn"]);
        }

        /// <summary>
        /// Setting CompletePay starts progress tracking through the subscription in
        /// InitializeRecordHudScreen. Playback resumes after a one-second delay, while the save is
        /// published at once.
        /// </summary>
        public void PlayRecord(RecordHudScreenViewModel viewModel)
        {
            viewModel.CompletePay = true;
            Observable.Timer(TimeSpan.FromSeconds(1.0)).Subscribe(_ => Publish(new RP_Resume()));
            Publish(new D_Save());
        }

        /// <summary>
        /// Likes the replay at once in the UI by raising LikeCount and setting IsHaveLike. It then
        /// raises Liked on the matching entries in the three leaderboard caches, in the same way
        /// AddWatchedCount raises Watched.
        /// </summary>
        public override void RecordHudPrainseCmd(RecordHudScreenViewModel viewModel)
        {
            base.RecordHudPrainseCmd(viewModel);
            viewModel.LikeCount += 1;
            viewModel.IsHaveLike = true;
            LeaderboardScreenViewModel lsvm = MenuService.Instance.GetMenuScreenViewModel(typeof(LeaderboardScreenViewModel)) as LeaderboardScreenViewModel;
            Debug.Log("LeaderBoardAroundDic: " + JsonConvert.SerializeObject(lsvm.LeaderBoardAroundDic));
            lsvm.LeaderBoardAroundDic
                .ToObservable()
                .Where(kvp => kvp.Key == RPService.ReplayInfo.StageId)
                .Select(kvp => kvp.Value)
                .Subscribe(lbe_list =>
                {
                    lbe_list
                        .ToObservable()
                        .Where(lbe => lbe.PlayFabId == RPService.ReplayInfo.PlayFabId)
                        .Subscribe(lbe =>
                        {
                            lbe.Liked++;
                        });
                });
            lsvm.LeaderboardAroundTopDic
                .ToObservable()
                .Where(kvp => kvp.Key == RPService.ReplayInfo.StageId)
                .Select(kvp => kvp.Value)
                .Subscribe(lbe_list =>
                {
                    lbe_list
                        .ToObservable()
                        .Where(lbe => lbe.PlayFabId == RPService.ReplayInfo.PlayFabId)
                        .Subscribe(lbe =>
                        {
                            lbe.Liked++;
                        });
                });
            lsvm.LeaderBoardFriendDic
                .ToObservable()
                .Where(kvp => kvp.Key == RPService.ReplayInfo.StageId)
                .Select(kvp => kvp.Value)
                .Subscribe(lbe_list =>
                {
                    lbe_list
                        .ToObservable()
                        .Where(lbe => lbe.PlayFabId == RPService.ReplayInfo.PlayFabId)
                        .Subscribe(lbe =>
                        {
                            lbe.Liked++;
                        });
                });
            lsvm.ExecuteRefreshLeaderboardHaveShowedCmd();

            // The failure callback resets only IsHaveLike to false; LikeCount and the cached Liked
            // counts keep their increments.
            Publish(new DynamoDB_IncreaseLike()
            {
                StageId = RPService.ReplayInfo.StageId,
                PlayFabId = RPService.ReplayInfo.PlayFabId,
                ReplayS3Key = viewModel.ReplayS3Key,
                SuccessCallback = delegate(string _) { },
                FailureCallback = delegate(string _) { viewModel.IsHaveLike = false; }
            });
        }

        /// <summary>
        /// Per-frame progress subscription. It is disposed when the screen becomes inactive.
        /// </summary>
        IDisposable id;

        public void UpdateRecordProgress(RecordHudScreenViewModel viewModel)
        {
            // Runs every Update frame and writes the playback fraction to CureentTime.
            id = Observable.IntervalFrame(1, FrameCountType.Update).Subscribe(_ =>
            {
                // Float division with MaxFrame − 5 as the divisor, so progress reaches 1.0 five
                // frames before the end. With MaxFrame 105, CurrentFrame 50 gives 0.5 and
                // CurrentFrame 100 gives 1.0. A MaxFrame of 5 gives infinity or NaN, not an
                // exception.
                viewModel.CureentTime = (float)RPService.ReplayInfo.CurrentFrame / (float)(RPService.ReplayInfo.MaxFrame - 5);
                // The replay counts as complete within its last five frames. Moving back earlier
                // clears PlayComplete, so completion can fire again. The flag is written only when
                // it changes, not every frame.
                if (RPService.ReplayInfo.MaxFrame - RPService.ReplayInfo.CurrentFrame <= 5)
                {
                    if (!viewModel.PlayComplete)
                    {
                        viewModel.PlayComplete = true;
                    }
                }
                else
                {
                    if (viewModel.PlayComplete)
                    {
                        viewModel.PlayComplete = false;
                    }
                }
            });
        }

        public void RegisterEveryPlay()
        {
            // Detaches first so repeated calls never attach the handlers twice. Removing a handler
            // that is not attached does nothing to a C# event.
            CancelRegisterEveryPlay();
            Everyplay.UploadDidStart += SetEveryPlayComplete;
            Everyplay.WasClosed += EveryPlayClosed;
        }

        public void CancelRegisterEveryPlay()
        {
            Everyplay.UploadDidStart -= SetEveryPlayComplete;
            Everyplay.WasClosed -= EveryPlayClosed;
        }

        /// <summary>
        /// Treats the start of an upload as a successful share. The event gives only a video id, so
        /// the HUD view model is looked up through MenuService. The share type is reported as
        /// "Reward" in share mode and "Normal" otherwise.
        /// </summary>
        public void SetEveryPlayComplete(int videoId)
        {
            RecordHudScreenViewModel recordScreen = (RecordHudScreenViewModel)MenuService.Instance.GetMenuScreenViewModel(typeof(RecordHudScreenViewModel));
            recordScreen.HaveSharedRecoding.Value = true;
            Publish(new PlayerEventCommand()
            {
                itemToEvent = EventItem.OnShareVideoSuccess,
                attributes = new Dictionary<string, string>()
                {
                    {"ShareType",recordScreen.IsShareMode.Value?"Reward":"Normal"},
                }
            }
            );
        }

        /// <summary>
        /// Runs when the Everyplay modal closes. In share mode it closes the HUD and, if an upload
        /// started, claims the record reward through the win screen; otherwise it only clears the
        /// pause state. If nothing was shared, a cancellation event is reported. The handlers are
        /// detached at the end, so each opening of the modal handles one close.
        /// </summary>
        public void EveryPlayClosed()
        {
            RecordHudScreenViewModel recordScreen = (RecordHudScreenViewModel)MenuService.Instance.GetMenuScreenViewModel(typeof(RecordHudScreenViewModel));

            if (recordScreen.IsShareMode.Value)
            {
                recordScreen.ExecuteClose();

                if (recordScreen.HaveSharedRecoding.Value)
                {
                    var winScreen = (WinScreenViewModel)menuService.GetLeaderboardScreenSubScreen(typeof(WinScreenViewModel));
                    winScreen.ExecuteGetRecordRewardCmd();
                }
            }
            else
            {
                recordScreen.IsPauseState.Value = false;
            }

            if (!recordScreen.HaveSharedRecoding.Value)
            {
                Publish(new PlayerEventCommand()
                {
                    itemToEvent = EventItem.OnCancelShareVideo,
                    attributes = new Dictionary<string, string>()
                        {
                            {"LevelID", recordScreen.LevelID},
                            {"ShareType",recordScreen.IsShareMode.Value?"Reward":"Normal"},
                            {"CancelPlace","EveryplayXButton"}   
                        }
                }
                );
            }

            CancelRegisterEveryPlay();
        }

        public void InitAdsWaitingTime(RecordHudScreenViewModel viewModel)
        {
            int levelid = viewModel.LevelNum;
            // Only replays of other players go through the ad-unlock setup, and among those only
            // non-tutorial stages or paid tutorials. Own replays and free tutorials leave the
            // unlock fields as they were.
            if (!viewModel.IsSelf)
            {
                if (!RPService.ReplayInfo.IsTutorialStage || RPService.ReplayInfo.IsNonFreeTutorial)
                {
                    // ExistLimit for this level number decides whether the unlock-by-ad button is
                    // shown.
                    viewModel.ShowUnlockAdsButton = ReplayAdsLockCD.My.ExistLimit(levelid);
                    if (viewModel.ShowUnlockAdsButton)
                    {
                        // While the countdown runs, the remaining time is shown and a timer action
                        // under "RecordHudAds" updates it on each tick. Once GetCDRemainTime
                        // reports true for the level, the button and its icon are hidden, and the
                        // action's function then returns true.
                        if (ReplayAdsLockCD.My.IsCounting())
                        {
                            viewModel.AdsRemainTime = ReplayAdsLockCD.My.CDRemainTime.Value;
                            viewModel.LimitUnlockButton = true;
                            viewModel.ShowUnLockButtonIcon.Value = true;
                            timeService.AddTimerAction("RecordHudAds", new TimerAction((Func<bool>)(() =>
                            {
                                viewModel.AdsRemainTime = ReplayAdsLockCD.My.CDRemainTime.Value;
                                if (ReplayAdsLockCD.My.GetCDRemainTime(levelid))
                                {
                                    viewModel.ShowUnlockAdsButton = false;
                                    viewModel.ShowUnLockButtonIcon.Value = false;
                                }
                                return !viewModel.ShowUnlockAdsButton;
                            }), (Action)null));
                        }
                        else
                        {
                            // With no countdown running, the label shows the level's full cooldown
                            // time and the button is not limited.
                            viewModel.AdsRemainTime = ReplayAdsLockCD.My.GetCDTime(levelid);
                            viewModel.LimitUnlockButton = false;
                            viewModel.ShowUnLockButtonIcon.Value = false;
                        }
                    }
                    else
                    {
                        viewModel.ShowUnLockButtonIcon.Value = false;
                    }
                }

            }

        }

        /// <summary>
        /// Rebuilds the HUD from the current ReplayInfo each time the screen refreshes. It resets
        /// progress, speed and share flags and decides whether the replay is free or paid.
        /// </summary>
        public override void RefreshScreenCmd(MenuCommonScreenViewModel viewModel)
        {
            base.RefreshScreenCmd(viewModel);
            RecordHudScreenViewModel RecordHudScreen = (RecordHudScreenViewModel)viewModel;
            RecordHudScreen.CureentTime = 0;
            RecordHudScreen.IsDirectRecord = RPService.ReplayInfo.IsDirectPlay;
            RecordHudScreen.PlayComplete = false;
            RecordHudScreen.RecordSpeed = 1;
            RecordHudScreen.RecortTime = 1;
            RecordHudScreen.IsTutorial = RPService.ReplayInfo.IsTutorialStage;
            RecordHudScreen.IsSelf = RPService.ReplayInfo.IsSelf;
            RecordHudScreen.CanClickShareButtonProp.Value = false;
            RecordHudScreen.HaveSharedRecoding.Value = false;
            // The level number is hidden only for free tutorials.
            if (RPService.ReplayInfo.IsTutorialStage && !RPService.ReplayInfo.IsNonFreeTutorial)
            {
                RecordHudScreen.ShowCurrentLevelNum = false;
            }
            else
            {
                RecordHudScreen.ShowCurrentLevelNum = true;
            }
            // Own replays and tutorials count as already liked.
            RecordHudScreen.IsHaveLike = RecordHudScreen.IsSelf || RecordHudScreen.IsTutorial;
            // NeedTicket is set here only for paid tutorials, from the tutorial ticket cost. Other
            // replays keep the NeedTicket value the view model already has.
            if (RPService.ReplayInfo.IsNonFreeTutorial)
            {
                RecordHudScreen.NeedTicket = (int)DataService.instance.GeneralInfo.GamePropsTicketDic["tutorial"]["cost"];
                CurrentRecordType = RecordType.TutorialNotFree;
            }

            RecordHudScreen.RecordSpeed = 1;
            // Speed 1 matches the RP_SetSpeed value 0 used in ChangeSpeedCmd.
            Publish(new RP_SetSpeed() { speed = 0 });
            if (!RecordHudScreen.IsTutorial)
            {
                RecordHudScreen.ExecuteChangeIconCmd();
            }
            // Progress state is chosen in this order: share mode, then tutorial, then an
            // unsupported device, then own replay, then other player.
            if (RecordHudScreen.IsShareMode.Value)
            {
                RecordHudScreen.RecordProgressStateProp.Value = RecordProgressState.Shared;
                RecordHudScreen.ShowShareProgress.Value = true;
            }
            else
            {
                RecordHudScreen.ShowShareProgress.Value = false;
                if (RecordHudScreen.IsTutorial)
                {
                    RecordHudScreen.RecordProgressStateProp.Value = RecordProgressState.Tutorial;
                }
                else if (!menuService.CurrentDiveceSupportEveryPlay)
                {
                    RecordHudScreen.RecordProgressStateProp.Value = RecordProgressState.NotSupport;
                }
                else if (RecordHudScreen.IsSelf)
                {
                    RecordHudScreen.RecordProgressStateProp.Value = RecordProgressState.Self;
                }
                else
                {
                    RecordHudScreen.RecordProgressStateProp.Value = RecordProgressState.Other;
                }
            }
            // && binds tighter than ||, so the replay is free for a free tutorial, a zero ticket
            // price or the player's own replay. It pauses and resumes after 0.7 seconds, unless
            // the HUD was paused in the meantime. Setting CompletePay here also starts progress
            // tracking.
            if (RPService.ReplayInfo.IsTutorialStage && !RPService.ReplayInfo.IsNonFreeTutorial || RecordHudScreen.NeedTicket == 0 || RPService.ReplayInfo.IsSelf)
            {
                RecordHudScreen.CompletePay = true;
                CurrentRecordType = RecordType.Free;
                Publish(new RP_Pause());
                Observable.Timer(TimeSpan.FromSeconds(0.7)).Subscribe(delegate(long _)
                    {
                        if (!RecordHudScreen.IsPause)
                            Publish(new RP_Resume());

                    });
            }
            else
            {
                // A paid replay keeps the TutorialNotFree type set above; any other paid replay
                // becomes OtherPlayer. The ad-unlock controls are then set up.
                RecordHudScreen.CompletePay = false;

                if (!RPService.ReplayInfo.IsNonFreeTutorial)
                {
                    CurrentRecordType = RecordType.OtherPlayer;

                }
                InitAdsWaitingTime(RecordHudScreen);
            }
        }

        /// <summary>
        /// Cycles the playback speed 1 → 2 → 0.5 → 1, publishing RP_SetSpeed values 1, −1 and 0.
        /// Any speed other than 1 or 2 falls back to 1.
        /// </summary>
        public override void ChangeSpeedCmd(RecordHudScreenViewModel viewModel)
        {
            base.ChangeSpeedCmd(viewModel);
            if (viewModel.RecordSpeed == 1)
            {
                viewModel.RecordSpeed = 2;
                Publish(new RP_SetSpeed() { speed = 1 });
            }
            else if (viewModel.RecordSpeed == 2)
            {
                viewModel.RecordSpeed = 0.5f;
                Publish(new RP_SetSpeed() { speed = -1 });

            }
            else
            {
                viewModel.RecordSpeed = 1;
                Publish(new RP_SetSpeed() { speed = 0 });

            }
        }

        public override void QuitScreenCmd(MenuCommonScreenViewModel viewModel)
        {
            base.QuitScreenCmd(viewModel);
        }

        public override void CNPayRecordCmd(RecordHudScreenViewModel viewModel)
        {
            base.CNPayRecordCmd(viewModel);

            // Starts a real-money purchase of the "onerecord" product. Success runs
            // CNPaySuccessCallBack, failure does nothing, and the description is a localized key
            // read from the goods table.
            Publish(new CNPay_PayCommand()
            {
                ProductID = (string)dataService.GeneralInfo.CNGoodsTable["onerecord"]["cn_product_id"],
                SucessCallBack = () =>
                {
                    CNPaySuccessCallBack(viewModel);
                },
                FailedCallBack = () =>
                {
                },
                Price = (float)dataService.GeneralInfo.CNGoodsTable["onerecord"]["need_real_money_cn"],
                Describe = ScriptLocalization.Get((string)dataService.GeneralInfo.CNGoodsTable["onerecord"]["cn_describe"])
            });
        }

        public override void AdsPayCmd(RecordHudScreenViewModel viewModel)
        {
            base.AdsPayCmd(viewModel);

            // The screen stops receiving events and shows the waiting state while the ad plays.
            viewModel.CanReceiveEvent = false;
            viewModel.IsWaitingAds.Value = true;

            // The completion callback always clears the waiting state and lets the screen receive
            // events again. Only a true result runs the payment success path. The two string
            // callbacks report ad start and ad finish with the publisher name.
            MenuService.Instance.PlayAds("RecordAds", delegate(bool b)
                {
                    viewModel.IsWaitingAds.Value = false;
                    if (b)
                    {
                        PayRecordSuccessCallBack(viewModel);
                        viewModel.CanReceiveEvent = true;
                    }
                    else
                    {
                        viewModel.CanReceiveEvent = true;
                    }
                },
                (string str) =>
                    {
                        var command = new PlayerEventCommand();
                        command.itemToEvent = EventItem.OnStartGameReplayAds;
                        var attributes = new Dictionary<string, string>();
                        attributes.Add("ReplayType", viewModel.RecordSource.ToString());
                        attributes.Add("LevelID", viewModel.LevelID);
                        attributes.Add("Publisher", str);
                        command.attributes = attributes;
                        Publish(command);
                    },
                (string str) =>
                    {
                        var command = new PlayerEventCommand();
                        command.itemToEvent = EventItem.OnFinishGameReplayAds;
                        var attributes = new Dictionary<string, string>();
                        attributes.Add("ReplayType", viewModel.RecordSource.ToString());
                        attributes.Add("LevelID", viewModel.LevelID);
                        attributes.Add("Publisher", str);
                        command.attributes = attributes;
                        Publish(command);
                    });
        }

        void CNPay(RecordHudScreenViewModel viewModel)
        {
        }

        public override void ChangeIconCmd(RecordHudScreenViewModel viewModel)
        {
            base.ChangeIconCmd(viewModel);
        }

        public override void UnlockCurrentLevelAdsCmd(RecordHudScreenViewModel viewModel)
        {
            base.UnlockCurrentLevelAdsCmd(viewModel);
            // The ad-unlock countdown starts only if none is running. InitAdsWaitingTime then runs
            // again, so the running-countdown branch registers its timer action. The event reports
            // the remaining time right after the start.
            if (!ReplayAdsLockCD.My.IsCounting())
            {
                ReplayAdsLockCD.My.StartCD();
                viewModel.LimitUnlockButton = false;
                InitAdsWaitingTime(viewModel);
                var command = new PlayerEventCommand()
                {
                    itemToEvent = EventItem.OnUnlockGameReplayAds
                };
                var attributes = new Dictionary<string, string>();
                attributes.Add("ReplayType", viewModel.RecordSource.ToString());
                attributes.Add("LevelID", viewModel.LevelID);
                attributes.Add("UnlockTime", ReplayAdsLockCD.My.CDRemainTime.Value.ToString());
                command.attributes = attributes;
                Publish(command);
            }
        }

        public override void ShareRecordCmd(RecordHudScreenViewModel viewModel)
        {
            base.ShareRecordCmd(viewModel);
            // Only outside share mode is the intent to share reported as "Normal". In share mode
            // the completion timer opens the modal.
            if (!viewModel.IsShareMode.Value)
            {
                var command = new PlayerEventCommand()
                {
                    itemToEvent = EventItem.OnWillShareVideo,
                };
                var attributes = new Dictionary<string, string>();
                attributes.Add("LevelID", viewModel.LevelID);
                attributes.Add("ShareType", "Normal");
                command.attributes = attributes;
                Publish(command);
            }

            // Handlers are attached before the modal opens, so its upload and close callbacks
            // reach this controller. The HUD is marked as paused while the modal is up.
            RegisterEveryPlay();
            Everyplay.ShowSharingModal();
            viewModel.IsPauseState.Value = true;
        }

        public override void Close(MenuCommonScreenViewModel viewModel)
        {
        }
    }
}
