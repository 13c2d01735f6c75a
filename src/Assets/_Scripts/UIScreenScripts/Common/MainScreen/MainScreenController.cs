/*
 * Keeps the main menu screen's view model in step with player data and with events from other
 * managers. InitScreenAfterBindCmd subscribes to view-model properties and to CompoundManager,
 * UIDataManager and MenuService events, so that the heart timer text, the info panel state, the
 * ads and gift button layout and the free-diamond button are recomputed whenever their inputs
 * change. A refresh copies values from DataService into the view model through the Init helpers,
 * which mostly write a property only when its value differs. The screen's commands publish uFrame
 * commands that open other screens, save user data, link or unlink Facebook, rename the player or
 * buy the ticket pack. The DalayAdsTimer flag is shared between InitHaveAds and ChangePlayer so
 * that only one daily-ads timer is pending at a time.
 */
using System;
using System.Linq;
using UniRx;
using UnityEngine;
using PogoTools;
using UnityEngine.UI;
using I2.Loc;
using Newtonsoft.Json.Linq;
using uFrame.Kernel;
using DG.Tweening;
using uFrame.IOC;
using Newtonsoft.Json;

namespace RenleDor.AEX
{
    public class MainScreenController : MainScreenControllerBase
    {
        [Inject] public PlayFabService PFSrv;
        /// <summary>
        /// The main source of the data copied into the view model; InitializeMainScreen hands this
        /// same instance to the view model.
        /// </summary>
        [Inject] public DataService dataService;              
        [Inject] public AchievementService AchievementService;
        [Inject] public TimeService timeService;
        [Inject] public MapService mapService;

        public int RefreshNeedTotalTime;
        bool IsCalculateGBUse;
        bool IsCalculateGCUse;
        /// <summary>
        /// True while a daily-ads timer started by InitHaveAds is still pending. Its callback
        /// clears the flag, and so does ChangePlayer, which also cancels the timer, so the next
        /// refresh can start a fresh one.
        /// </summary>
        bool DalayAdsTimer;

        public override void InitializeMainScreen(MainScreenViewModel viewModel)
        {
            base.InitializeMainScreen(viewModel);
            // Set after the base call so the view model gets the same injected DataService the
            // controller reads from.
            viewModel.dataService = dataService;
        }

        public override void InitScreenAfterBindCmd(MenuCommonScreenViewModel viewModel)
        {
            base.InitScreenAfterBindCmd(viewModel);

            // The cast assumes a MainScreenViewModel; any other type gives null, and the first
            // Subscribe below would then throw.
            var mainScreen = viewModel as MainScreenViewModel;

            // A change in recharge seconds can switch the info panel between its timed and untimed
            // states, so both the panel state and the heart timer text are recomputed.
            mainScreen.CPRechargeSecondsProperty.Subscribe(
                timer =>
                {
                    InitInfoContentOpen(mainScreen);
                    InitTimeText(mainScreen);
                }
            );

            // Besides refreshing the panel and text, keeps IsUsingGBProp equal to "time > 0": for
            // example, 45 sets the flag and 0 clears it. Each write is guarded, so the setter runs
            // only on a real change.
            mainScreen.UseGBRemainTimeProperty.Subscribe(
                timer =>
                {
                    InitInfoContentOpen(mainScreen);
                    InitTimeText(mainScreen);
                    if (timer > 0)
                    {
                        if (!mainScreen.IsUsingGBProp)
                        {
                            mainScreen.IsUsingGBProp = true;

                        }
                    }
                    else
                    {
                        if (mainScreen.IsUsingGBProp)
                        {
                            mainScreen.IsUsingGBProp = false;
                        }
                    }
                }
            );

            // Hiding the screen hides the info panel. Showing it first offers the rate screen,
            // then runs the tutorial and task logic, but only while this is the sole open screen.
            mainScreen.IsActiveProperty.Subscribe(
                b =>
                {
                    if (!b)
                    {
                        mainScreen.InfoContentState = InfoContentState.Hide;

                    }
                    else
                    {
                        RateManager.Instance.TryShowRateScreen();

                        if (JudgeCanShowBubbleOrAnchorTask(mainScreen))
                        {
                            // A started finger tutorial (true) skips the delayed task path
                            // entirely. This matches the summary on TryTutorialFingerTask: while
                            // the finger guide is up, bubbles and task guides wait.
                            if (!TryTutorialFingerTask())
                            {
                                // After a 1.5 second delay the first-time system task is tried,
                                // and the screen conditions are checked again, because another
                                // screen or a black background may have appeared during the wait.
                                Observable.Timer(TimeSpan.FromSeconds(1.5f))
                                          .Subscribe(_ =>
                                          {
                                              TaskManager.Instance.TryStartSystemFirstTime();

                                              if (JudgeCanShowBubbleOrAnchorTask(mainScreen))
                                              {
                                                  //介绍有跑完则尝试任务引导，引导关卡是第一个任务引导生命期间的最后一步，所以放这里生成，
                                                  //后续引导在mainscreen或是rolescreen一进来就生成
                                                  if (!BubbleUIService.Instance.BubbleUIScene.IsActive && !(SnailBubbleManager.Instance.TryOpenAllBubble()))
                                                  {
                                                      // Reached only when the bubble scene is inactive and
                                                      // TryOpenAllBubble returned false. Because of &&,
                                                      // TryOpenAllBubble is not even called while the
                                                      // bubble scene is already active.
                                                      TaskUIService.Instance.TryGoInTaskTutorial(1);

                                                      // Task tutorial 3 is tried only until the task award
                                                      // is collected; GetTaskAwardCmd sets
                                                      // HaveGetTaskAward.
                                                      if (!mainScreen.HaveGetTaskAward)
                                                      {
                                                          TaskUIService.Instance.TryGoInTaskTutorial(3);
                                                      }
                                                  }

                                                  // Runs whenever the re-check passes, whether or not
                                                  // a tutorial started, so a waiting task-complete
                                                  // effect is not lost.
                                                  ShowCompleteTaskInfo(mainScreen);
                                              }

                                          });
                            }
                        }

                    }
                }
            );

            // The layout depends on both AdsButtonActive and HaveGiftBox, so a change in either
            // one recomputes it.
            mainScreen.AdsButtonActiveProperty.Subscribe(_ => InitAdsAndGiftLayout(mainScreen));

            mainScreen.HaveGiftBoxProperty.Subscribe(_ => InitAdsAndGiftLayout(mainScreen));

            // Only a true result from the ads callback turns the ads button on; false leaves it as
            // it is.
            MenuService.Instance.AdsCallBackEvent += (bool b) => { if (b) InitAdsButtonActive(mainScreen); };

            // The free-diamond button simply mirrors CanWatchAdsGetProp, which InitHaveAds's timer
            // callback sets.
            mainScreen.CanWatchAdsGetPropProperty.Subscribe(b =>
            {
                InitShowFreeDiamondButton(mainScreen);
            });

            // The panel state is recomputed on every CP change. The timer text is rebuilt only
            // when CP exceeds the local maximum: with a max of 5, CP 6 rebuilds it and CP 5 does
            // not.
            mainScreen.CPProperty.Subscribe(b =>
            {
                InitInfoContentOpen(mainScreen);
                if (b > dataService.GetLocalCPMax())
                {
                    InitTimeText(mainScreen);
                }
            });

            // RefreshLevelInfo writes LineLevel only when the grade changes, so this line-level
            // refresh follows each real grade change.
            mainScreen.LineLevelProperty.Subscribe(_ => mainScreen.ExecuteRefreshLineLevelInfoCmd());

            // The GC remaining time and the IsUsingGCProp flag move together, and both are written
            // only when the reported time differs. For example, 30 gives true and 0 gives false.
            CompoundManager.Instance.UseExploreRemainTimeChangedEvent += (int time) =>
            {
                if (mainScreen.UseGCRemainTime != time)
                {
                    mainScreen.UseGCRemainTime = time;
                    mainScreen.IsUsingGCProp = time > 0;
                }

            };

            // Passed on unguarded; the UseGBRemainTimeProperty subscription above then derives
            // IsUsingGBProp and the timer text from it.
            CompoundManager.Instance.UseInfiniteRemainTimeChangedEvent += (int time) =>
            {
                mainScreen.UseGBRemainTime = time;
            };

            CompoundManager.Instance.ExploreRemainCountChangedEvent += (int count) =>
            {
                if (mainScreen.UseGCRemainCount != count)
                {
                    mainScreen.UseGCRemainCount = count;
                }
            };

            // SetPhysical ignores where the event came from and looks the main screen view model
            // up again through MenuService.
            UIDataManager.Instance.PhysicalCountChanged += SetPhysical;

        
            // On a player change, the pending daily-ads timer is dropped; see ChangePlayer.
            MenuService.Instance.ChangePlayerEvent += ChangePlayer;
        }       

        /// <summary>
        /// True only when exactly one menu screen is open, this screen is active and no screen has
        /// registered a black background. Two open screens, for example, give false.
        /// </summary>
        public bool JudgeCanShowBubbleOrAnchorTask(MainScreenViewModel mainScreen)
        {
            return MenuService.Instance.GetCurrentOpenScreenCount() == 1 && mainScreen.IsActive && !BlackBGService.Instance.HaveBlackBgRegistScreen();
        }

        /// <summary>
        /// 指引手指会组织提示气泡和重生等，所以引导第一关关卡通关后引导手指后就返回，等本关通关剩余次数为零的时候再引导进入章节主页
        /// </summary>
        public bool TryTutorialFingerTask()
        {
            // Once this tutorial reward has been taken, the finger guide never runs again and the
            // delayed task path is used instead.
            if (TutorialTC.My.IsAlreadyGet())
            {return false;}

            // FindLastIndex >= 0 means at least one stage has a status other than NORMAL. The
            // anchor task "task_016" starts only when every stage is NORMAL, or when the list is
            // empty.
            if (dataService.StageInfoList.FindLastIndex(stageInfo => stageInfo.StageStatus != StageStatus.NORMAL) >= 0)
            {
                return false;
            }

            TaskManager.Instance.StartAnchorTask("task_016");
            return true;
        }


        public void ChangePlayer()
        {
            // Cancelling the timer and clearing the flag together lets InitHaveAds start a new
            // daily-ads timer for the new player.
            MenuService.Instance.CancelDailyAdsTimer();
            DalayAdsTimer = false;
        }

        public void SetPhysical()
        {
            var menuScreenViewModel = MenuService.Instance.GetMenuScreenViewModel(typeof(MainScreenViewModel));

            var mainScreenVM = menuScreenViewModel as MainScreenViewModel;

            // Writing CP fires the CP subscription, which updates the info panel state.
            mainScreenVM.CP = dataService.UserCommonInfo.Physical;
        }

        void ShowCompleteTaskInfo(MainScreenViewModel viewModel)
        {
            // A one-shot handoff: the wait flag becomes TaskCompleteShouldShow and is cleared, so
            // the effect is requested only once per completion.
            if (viewModel.WaiteToShowCompleteEffect == true)
            {
                viewModel.TaskCompleteShouldShow = true;
                viewModel.WaiteToShowCompleteEffect = false;
            }
        }

        public void RefreshLevelInfo(MainScreenViewModel viewModel)
        {
            // GradeInfos is indexed by the current Grade, which must be a valid index.
            // CurrentLevelExp is that grade's NeedExp, and TotalExp is the accumulated Exp.
            viewModel.CurrentLevelExp = dataService.ExperienceData.GradeInfos[dataService.ExperienceData.Grade].NeedExp;
            viewModel.TotalExp = dataService.ExperienceData.Exp;
            // Written only on change so that the LineLevel subscription, which runs
            // RefreshLineLevelInfoCmd, fires only for a real grade change.
            if (viewModel.LineLevel != dataService.ExperienceData.GradeInfos[dataService.ExperienceData.Grade].Grade)
            {
                viewModel.LineLevel = dataService.ExperienceData.GradeInfos[dataService.ExperienceData.Grade].Grade;
            }
        }

        void InitPlyerName(MainScreenViewModel viewModel)
        {
            // A null or empty display name shows the literal "New User".
            if (string.IsNullOrEmpty(dataService.UserCommonInfo.DisplayName))
            {
                if (viewModel.NameTextShow != "New User")
                {
                    viewModel.NameTextShow = "New User";
                }

            }
            else
            {
                if (viewModel.NameTextShow != dataService.UserCommonInfo.DisplayName)
                {
                    viewModel.NameTextShow = dataService.UserCommonInfo.DisplayName;
                }
            }

            // CanNamePlayer mirrors CanModifyUserName, which NamePlayerCmd sets to false after a
            // successful rename.
            if (viewModel.CanNamePlayer != dataService.UserCommonInfo.CanModifyUserName)
            {
                viewModel.CanNamePlayer = dataService.UserCommonInfo.CanModifyUserName;
            }
        }

        void InitHaveAds(MainScreenViewModel viewModel)
        {
            // The flag keeps repeated refreshes from stacking timers, so at most one DailyAdsTimer
            // started here is pending.
            if (!DalayAdsTimer)
            {
                DalayAdsTimer = true;

                // The callback's bool is not read. When it fires, it enables ad watching, which
                // shows the free-diamond button through the CanWatchAdsGetProp subscription, and
                // frees the flag.
                MenuService.Instance.DailyAdsTimer((b) =>
                {
                    if (!viewModel.CanWatchAdsGetProp)
                    {
                        viewModel.CanWatchAdsGetProp = true;

                    }
                    DalayAdsTimer = false;
                });
            }
        }

        string GetGiftName()
        {
            // Looks for the first GiftPriceTable row whose gift_id, as a string, equals
            // ExpireGiftID, and returns that row's name. It returns null when no row matches.
            return dataService.GeneralInfo.GiftPriceTable
                .Where(b => b["gift_id"].ToString() == dataService.UserCommonInfo.ExpireGiftID)
                .Select(item => item["name"].ToString())
                .FirstOrDefault();
        }

        void InitGiftInfo(MainScreenViewModel viewModel)
        {

            // Only a positive remaining time shows the gift box and registers the per-tick update
            // below.
            viewModel.GiftRemainTime = DataService.instance.GetExpireGiftTime();
            if (viewModel.GiftRemainTime > 0)
            {
                // The name is looked up only when the box first appears, not on every call.
                if (!viewModel.HaveGiftBox)
                {
                    viewModel.HaveGiftBox = true;
                    viewModel.GiftBoxName.Value = GetGiftName();
                }

                // Registered under the key "MainScreenGift". The tick delegate recomputes the
                // remaining time and returns true once it is used up, after hiding the gift box.
                // The second delegate is empty.
                timeService.AddTimerAction("MainScreenGift",
                    new TimerAction(
                        () =>
                        {
                            viewModel.GiftRemainTime = DataService.instance.GetExpireGiftTime();
                            viewModel.GiftRemainTimeTextShow =
                                $"{viewModel.GiftRemainTime / 60:00}:{viewModel.GiftRemainTime % 60:00}";
                            // Under an hour the text is mm:ss, otherwise hh:mm:ss. For example,
                            // 125 s gives "02:05", and 3725 s gives 3725/3600 = 1, 125/60 = 2 and
                            // 3725%60 = 5, so "01:02:05".
                            if (viewModel.GiftRemainTime / 3600 == 0)
                            {
                                viewModel.GiftRemainTimeTextShow =
                                    $"{viewModel.GiftRemainTime / 60:00}:{viewModel.GiftRemainTime % 60:00}";
                            }
                            else
                            {
                                viewModel.GiftRemainTimeTextShow = string.Format("{0:00}:{1:00}:{2:00}",
                                    viewModel.GiftRemainTime / 3600, viewModel.GiftRemainTime % 3600 / 60,
                                    viewModel.GiftRemainTime % 60);
                            }

                            if (viewModel.GiftRemainTime <= 0)
                            {
                                viewModel.HaveGiftBox = false;
                                return true;
                            }

                            return false;
                        },
                        () =>
                        {
                           
                        }
                    )
                );

            }
        }

        void InitBoxInfo(MainScreenViewModel viewModel)
        {
            // Only box slot 1 is tracked. Remaining seconds come from its start time and the total
            // duration in TCCommon's "tc_opening" entry.
            if (dataService.UserCommonInfo.GBoxIsOpening1)
            {
                viewModel.OpenBoxRemainTime = DataService.instance.GetRemainSecond(dataService.UserCommonInfo.GBoxOpenStartTime1,
                 dataService.GeneralInfo.TCCommon["tc_opening"]["value"].Value<int>());
                if (viewModel.OpenBoxRemainTime > 0)
                {
                    // The total is read once and captured by the tick delegate, so each tick only
                    // recomputes from the fixed start time.
                    int OpenBoxTotalTime = dataService.GeneralInfo.TCCommon["tc_opening"]["value"].Value<int>();

                    // Registered under "MainScreenGBox". The tick delegate returns true once the
                    // remaining time reaches zero or below. The second delegate publishes
                    // RefreshScreenCommand, which RefreshScreenCmd turns into a full main screen
                    // refresh.
                    timeService.AddTimerAction("MainScreenGBox",
                        new TimerAction(
                            () =>
                            {
                                viewModel.OpenBoxRemainTime = DataService.instance.GetRemainSecond(dataService.UserCommonInfo.GBoxOpenStartTime1,
                                   OpenBoxTotalTime);

                                if (viewModel.OpenBoxRemainTime <= 0)
                                {
                                    return true;
                                }

                                return false;
                            },
                            () =>
                            {
                                Publish(new RefreshScreenCommand());
                            }
                        )
                    );

                }
            }
        }

        public void InitOtherData(MainScreenViewModel viewModel)
        {
            // Each count is copied only when it differs. The screen shows the level-3 field of
            // each group: GA3, GB3 and GC3.
            if (viewModel.GACount != dataService.UserCommonInfo.GA3)
            {
                viewModel.GACount = dataService.UserCommonInfo.GA3;
            }

            if (viewModel.GBCount != dataService.UserCommonInfo.GB3)
            {
                viewModel.GBCount = dataService.UserCommonInfo.GB3;
            }

            if (viewModel.GCCount != dataService.UserCommonInfo.GC3)
            {
                viewModel.GCCount = dataService.UserCommonInfo.GC3;
            }

            if (viewModel.IsOpeningBox != dataService.UserCommonInfo.GBoxIsOpening1)
            {
                viewModel.IsOpeningBox = dataService.UserCommonInfo.GBoxIsOpening1;
            }

            // The box count is the number of treasure chest items held by TaskManager, not a
            // DataService value.
            if (viewModel.GBoxCount != TaskManager.Instance.data.treasureChestsItems.Count)
            {
                viewModel.GBoxCount = TaskManager.Instance.data.treasureChestsItems.Count;
            }

            // Assigning CP here also fires the CP subscription, which recomputes the info panel
            // state.
            if (viewModel.CP != dataService.UserCommonInfo.Physical)
            {
                viewModel.CP = dataService.UserCommonInfo.Physical;
            }

            if (viewModel.CD != dataService.UserCommonInfo.Diamond)
            {
                viewModel.CD = dataService.UserCommonInfo.Diamond;
            }

            // A null or empty FacebookId counts as unlinked; any other value counts as linked.
            if (dataService.UserCommonInfo.FacebookId == null || dataService.UserCommonInfo.FacebookId.Equals(string.Empty))
            {
                if (viewModel.IsLinkedFacebook)
                {
                    viewModel.IsLinkedFacebook = false;
                }
            }
            else
            {
                if (viewModel.IsLinkedFacebook == false)
                {
                    viewModel.IsLinkedFacebook = true;
                }
            }

            // The flag is true when at least one achievement is waiting to be collected.
            if (viewModel.HaveNewAchievementComlplete != (AchievementService.GetWaitingForCollectCount() > 0))
            {
                viewModel.HaveNewAchievementComlplete = AchievementService.GetWaitingForCollectCount() > 0;
            }
        }

        void InitTimeText(MainScreenViewModel viewModel)
        {
            // Skipped while the screen is hidden; the subscriptions call this again on the next
            // change.
            if (!viewModel.IsActive)
            {
                return;
            }

            // GB remaining time wins over the CP recharge countdown. Both use mm:ss with the
            // minutes not capped, so 125 gives "02:05" and 6000 gives "100:00".
            if (viewModel.UseGBRemainTime > 0)
            {
                viewModel.HeartTimeTextShow = $"{viewModel.UseGBRemainTime / 60:00}:{viewModel.UseGBRemainTime % 60:00}";
            }
            else if (viewModel.CPRechargeSeconds > 0)
            {
                viewModel.HeartTimeTextShow = $"{viewModel.CPRechargeSeconds / 60:00}:{viewModel.CPRechargeSeconds % 60:00}";
            }
            else
            {
                // With neither countdown running, the text is cleared, and only if it was not
                // already empty.
                if (!string.IsNullOrEmpty(viewModel.HeartTimeTextShow))
                {
                    viewModel.HeartTimeTextShow = string.Empty;
                }
            }
        }

        void InitInfoContentOpen(MainScreenViewModel viewModel)
        {
            if (!viewModel.IsActive)
            {
                return;
            }
            //没有infinit也不零点，展示厌时间
            if (viewModel.UseGBRemainTime > 0 || !viewModel.IsCPMax)
            {
                if (viewModel.InfoContentState != InfoContentState.ShowHaveTime)
                {
                    viewModel.InfoContentState = InfoContentState.ShowHaveTime;
                }
            }
            else
            {
                if (viewModel.InfoContentState != InfoContentState.ShowNoRemainTime)
                {
                    viewModel.InfoContentState = InfoContentState.ShowNoRemainTime;
                }
            }
        }

        void InitAdsButtonActive(MainScreenViewModel viewModel)
        {
            // This class only ever sets the ads button to true; nothing here turns it off.
            if (!viewModel.AdsButtonActive)
            {
                viewModel.AdsButtonActive = true;
            }
        }

        void InitGiftButtonActive(MainScreenViewModel viewModel)
        {
            // Called on each refresh, so the gift box is shown whether or not InitGiftInfo found
            // any time left.
            if (!viewModel.HaveGiftBox)
            {
                viewModel.HaveGiftBox = true;
            }
        }

        void InitGiftTimeText(MainScreenViewModel viewModel)
        {
            // Minutes are not split into hours here, so 3725 s gives "62:05".
            viewModel.GiftRemainTimeTextShow = $"{viewModel.GiftRemainTime / 60:00}:{viewModel.GiftRemainTime % 60:00}";
        }

        void InitAdsAndGiftLayout(MainScreenViewModel viewModel)
        {
            // Maps the two flags to one layout: ads only, gift only, or both. When neither is set,
            // the current layout is left as it is.
            if (viewModel.AdsButtonActive == true && viewModel.HaveGiftBox == false)
            {
                if (viewModel.GiftAndAdsButtonLayout != GiftAndAdsLayout.Ads)
                {
                    viewModel.GiftAndAdsButtonLayout = GiftAndAdsLayout.Ads;
                }
            }
            else if (viewModel.AdsButtonActive == false && viewModel.HaveGiftBox == true)
            {
                if (viewModel.GiftAndAdsButtonLayout != GiftAndAdsLayout.Gift)
                {
                    viewModel.GiftAndAdsButtonLayout = GiftAndAdsLayout.Gift;
                }
            }
            else if (viewModel.AdsButtonActive == true && viewModel.HaveGiftBox == true)
            {
                if (viewModel.GiftAndAdsButtonLayout != GiftAndAdsLayout.GiftAndAds)
                {
                    viewModel.GiftAndAdsButtonLayout = GiftAndAdsLayout.GiftAndAds;
                }
            }
        }

        public override void MainScreenRefresh(MainScreenViewModel viewModel)
        {
            base.MainScreenRefresh(viewModel);

            // The box timer and level info come first. InitOtherData writes CP and the counts
            // before the timer text and the info panel are computed, and the ads timer and buttons
            // come last.
            InitBoxInfo(viewModel);
            RefreshLevelInfo(viewModel);
            InitOtherData(viewModel);
            InitPlyerName(viewModel);
            InitTimeText(viewModel);
            InitInfoContentOpen(viewModel);
            InitHaveAds(viewModel);
            InitGiftButtonActive(viewModel);
            InitAdsButtonActive(viewModel);
            InitShowFreeDiamondButton(viewModel);
        }

        public override void RefreshScreenCmd(MenuCommonScreenViewModel viewModel)
        {
            base.RefreshScreenCmd(viewModel);

            var mainScreen = viewModel as MainScreenViewModel;

            // The refresh is sent as a command on the view model's MainScreenRefresh stream rather
            // than by calling MainScreenRefresh directly.
            mainScreen.MainScreenRefresh.OnNext(new MainScreenRefreshCommand());
        }

        public override void UpdateUserCommonInfo(MainScreenViewModel viewModel)
        {
            base.UpdateUserCommonInfo(viewModel);
            var info = dataService.UserCommonInfo;
            // The whole info object is attached, and its fields are also copied into separate
            // view-model properties. LastLoginTime is stored as a string.
            viewModel.UserCommonInfo = info;
            viewModel.Physical = info.Physical;
            viewModel.Gold = info.Gold;
            viewModel.Diamond = info.Diamond;
            viewModel.TotalExp = info.TotalExp;
            viewModel.TotalStar = info.TotalStar;
            viewModel.LineLevel = info.LineLevel;
            viewModel.currentStageId = info.currentStageId;

            viewModel.GA1 = info.GA1;
            viewModel.GA2 = info.GA2;
            viewModel.GA3 = info.GA3;
            viewModel.GAPower = info.GAPower;

            viewModel.GB1 = info.GB1;
            viewModel.GB2 = info.GB2;
            viewModel.GB3 = info.GB3;
            viewModel.GBPower = info.GBPower;

            viewModel.GC1 = info.GC1;
            viewModel.GC2 = info.GC2;
            viewModel.GC3 = info.GC3;
            viewModel.GCPower = info.GCPower;

            viewModel.GX = info.GX;

            viewModel.PlayFabID = info.PlayFabId;
            viewModel.DisplayName = info.DisplayName;
            viewModel.FacebookID = info.FacebookId;
            viewModel.FacebookName = info.FacebookName;

            viewModel.LastLoginTime = info.LastLoginTime.ToString();
        }

        public override void SaveUserCommonInfo(MainScreenViewModel viewModel)
        {
            base.SaveUserCommonInfo(viewModel);
            // Writes back only the counters, items and stage. Identity fields such as the PlayFab
            // id, display name and Facebook data are not copied back.
            var info = dataService.UserCommonInfo;
            info.Physical = viewModel.Physical;
            info.Gold = viewModel.Gold;
            info.Diamond = viewModel.Diamond;
            info.TotalExp = viewModel.TotalExp;
            info.TotalStar = viewModel.TotalStar;
            info.LineLevel = viewModel.LineLevel;
            info.currentStageId = viewModel.currentStageId;

            info.GA1 = viewModel.GA1;
            info.GA2 = viewModel.GA2;
            info.GA3 = viewModel.GA3;
            info.GAPower = viewModel.GAPower;

            info.GB1 = viewModel.GB1;
            info.GB2 = viewModel.GB2;
            info.GB3 = viewModel.GB3;
            info.GBPower = viewModel.GBPower;

            info.GC1 = viewModel.GC1;
            info.GC2 = viewModel.GC2;
            info.GC3 = viewModel.GC3;
            info.GCPower = viewModel.GCPower;

            info.GX = viewModel.GX;

            var cmd = new D_Save();
            cmd.SuccessCallback = s =>
            {};
            // The save is published before the refresh. The save's success callback does nothing.
            Publish(cmd);
            Publish(new RefreshScreenCommand() );
        }

        public override void LinkFacebook(MainScreenViewModel viewModel)
        {
            base.LinkFacebook(viewModel);

            var cmd = new D_LinkFacebook();
            // On success, only a localized notification is posted; the view model's link flag is
            // updated on the next refresh through InitOtherData.
            cmd.SuccessCallback = s =>
            {
                var cmd1 = new Noti_PostNotification();
                cmd1.Content = ScriptLocalization.Get("Noti/LOC_Noti_Link_FB_Success");
                Publish(cmd1);
            };
            cmd.FailureCallback = (eStr, eCode) =>
            {
                // For error code 1012, a player pref that prioritizes the Facebook login path is
                // set and the whole game restarts. Every other code just shows a localized failure
                // notice.
                if (eCode == 1012)
                {
                    PlayerPrefs.SetInt(PlayerPrefId.FACEBOOK_LOGIN_PATH_PRIORITY, 1);
                    DataService.instance.RestartFullGame();
                }
                else
                {
                    var cmd1 = new Noti_PostNotification();
                    cmd1.Content = ScriptLocalization.Get("Noti/LOC_Noti_Link_FB_Failed");
                    Publish(cmd1);
                }
            };
            Publish(cmd);
        }

        public override void UnLinkFacebook(MainScreenViewModel viewModel)
        {
            base.UnLinkFacebook(viewModel);
            Debug.Log("UnlinkFacebook Clicked: ");

            var cmd = new D_UnlinkFacebook();

            // On success, the link flag is cleared at once; a failure is only logged and leaves
            // the flag untouched.
            cmd.SuccessCallback = s =>
            {
                Debug.Log(s);
                viewModel.IsLinkedFacebook = false;
            };

            cmd.FailureCallback = e =>
            {
                Debug.Log(e);
            };

            Publish(cmd);


        }

        public override void OpenSettingScreenCmd(MainScreenViewModel viewModel)
        {
            base.OpenSettingScreenCmd(viewModel);

            // The character animation request with the "MainScreen" holder and the "Escape"
            // sequence is published first, then the setting screen request. The other open
            // commands below pair the same two requests.
            var requestChange = new RequestCharacterInGUICommand();
            requestChange.GUIHolderFlag = "MainScreen";
            requestChange.AnimationSequenceFlag = "Escape";
            Publish(requestChange);

            var requestCommand = new RequestMenuScreenCommand();
            requestCommand.ScreenType = typeof(SettingScreenViewModel);
            Publish(requestCommand);
        }

        public override void OpenCenterScreenCmd(MainScreenViewModel viewModel)
        {
            base.OpenCenterScreenCmd(viewModel);

            // The center screen is activated directly through its view model and switched to the
            // role screen, instead of being requested with a command.
            var screen = MenuService.Instance.GetMenuScreenViewModel(typeof(CenterScreenViewModel)) as CenterScreenViewModel;
            screen.IsActive = true;
            screen.ExecuteChangeCurrentScreenType(typeof(RoleScreenViewModel));

            var requestChange = new RequestCharacterInGUICommand();
            requestChange.GUIHolderFlag = "MainScreen";
            requestChange.AnimationSequenceFlag = "Escape";
            Publish(requestChange);
        }

        public override void OpenGiftScreenCmd(MainScreenViewModel viewModel)
        {
            base.OpenGiftScreenCmd(viewModel);

            // Shop screens go through RequestShopScreenCommand, and the screen request is
            // published before the character animation.
            var requestCommand = new RequestShopScreenCommand();
            requestCommand.ScreenType = typeof(GiftBoxScreenViewModel);
            Publish(requestCommand);

            var requestChange = new RequestCharacterInGUICommand();
            requestChange.GUIHolderFlag = "MainScreen";
            requestChange.AnimationSequenceFlag = "Escape";
            Publish(requestChange);
        }

        public override void OpenDiamondCmd(MainScreenViewModel viewModel)
        {
            base.OpenDiamondCmd(viewModel);
            var requestCommand = new RequestShopScreenCommand();
            requestCommand.ScreenType = typeof(DiamondScreenViewModel);
            Publish(requestCommand);

            var requestChange = new RequestCharacterInGUICommand();
            requestChange.GUIHolderFlag = "MainScreen";
            requestChange.AnimationSequenceFlag = "Escape";
            Publish(requestChange);
        }

        public override void OpenPhysicalCmd(MainScreenViewModel viewModel)
        {
            base.OpenPhysicalCmd(viewModel);
            var requestCommand = new RequestShopScreenCommand();
            requestCommand.ScreenType = typeof(SnailSkinScreenViewModel);
            Publish(requestCommand);

            var requestChange = new RequestCharacterInGUICommand();
            requestChange.GUIHolderFlag = "MainScreen";
            requestChange.AnimationSequenceFlag = "Escape";
            Publish(requestChange);
        }

        public override void AddCPCmd(MainScreenViewModel viewModel, int arg)
        {
            base.AddCPCmd(viewModel, arg);
            // The argument is ignored; every call requests a change of exactly 1.
            var requestCommand = new RequestCpCountChangeCommand();
            requestCommand.Count = 1;
            Publish(requestCommand);
        }

        public override void OpenPhysicalInterationScreenCmd(MainScreenViewModel viewModel)
        {
            base.OpenPhysicalInterationScreenCmd(viewModel);
            var requestChange = new RequestCharacterInGUICommand();
            requestChange.GUIHolderFlag = "MainScreen";
            requestChange.AnimationSequenceFlag = "Escape";
            Publish(requestChange);

            var requestCommand = new RequestMenuScreenCommand();
            requestCommand.ScreenType = typeof(PhysicalInteractionScreenViewModel);
            Publish(requestCommand);

            
        }

        public override void OpenAchievementScreenCmd(MainScreenViewModel viewModel)
        {
            base.OpenAchievementScreenCmd(viewModel);


            var requestChange = new RequestCharacterInGUICommand();
            requestChange.GUIHolderFlag = "MainScreen";
            requestChange.AnimationSequenceFlag = "Escape";
            Publish(requestChange);

            var requestCommand = new RequestMenuScreenCommand();
            requestCommand.ScreenType = typeof(AchievementScreenViewModel);
            Publish(requestCommand);
            
        }

        public override void PlayUseCpAnimCmd(MainScreenViewModel viewModel)
        {
            base.PlayUseCpAnimCmd(viewModel);
        }

        private string[] GetTaskDesciption()
        {
            string[] description = new string[3];
            // Reads the first three taskItems and looks up each one's description by task_id.
            // Fewer than three task items would throw.
            for (int i = 0; i <= 2; i++)
            {
                JToken taskElement = TaskManager.Instance.TaskElementList[TaskManager.Instance.data.taskItems[i].task_id];
                string text = taskElement["description"].Value<string>();
                description[i] = text;
            }

            return description;
        }

        public override void TestButtonToggleCmd(MainScreenViewModel viewModel)
        {
            base.TestButtonToggleCmd(viewModel);
        }

      

        void InitShowFreeDiamondButton(MainScreenViewModel viewModel)
        {
            viewModel.ShowFreeDiamondButton.Value = viewModel.CanWatchAdsGetProp;
        }

        public override void WatchAdsGetAwardCmd(MainScreenViewModel viewModel)
        {
            base.WatchAdsGetAwardCmd(viewModel);

            var cmd = new CNPay_PayCommand();

            // The "tickets" row of CNGoodsTable supplies the product id, price, description key
            // and count for the payment command.
            cmd.ProductID = dataService.GeneralInfo.CNGoodsTable["tickets"]["cn_product_id"].Value<string>();
            cmd.SucessCallBack = () =>
            {
                // On a successful payment, GA3 grows by the row's count, for example 5, then the
                // award effect plays and the data is saved. A failure does nothing.
                dataService.UserCommonInfo.GA3 += dataService.GeneralInfo.CNGoodsTable["tickets"]["count"].Value<int>();
                viewModel.ExecuteShowGetWatchAdsAwardEffect();
                Publish(new D_Save());
            };
            cmd.FailedCallBack = () => { };
            cmd.Price = dataService.GeneralInfo.CNGoodsTable["tickets"]["need_real_money_cn"].Value<float>();
            // The localized description is a format string whose {0} is filled with the ticket
            // count.
            cmd.Describe = string.Format(ScriptLocalization.Get(dataService.GeneralInfo.CNGoodsTable["tickets"]["cn_describe"].Value<string>()), dataService.GeneralInfo.CNGoodsTable["tickets"]["count"].Value<int>());
            Publish(cmd);
            
        }

        public override void GetTaskAwardCmd(MainScreenViewModel viewModel)
        {
            base.GetTaskAwardCmd(viewModel);
            // Setting HaveGetTaskAward stops the IsActive handler from offering task tutorial 3
            // again.
            MenuService.Instance.GetBoxAtTask();
            viewModel.HaveGetTaskAward = true;
        }

        public override void ShowGetTaskAwardEffect(MainScreenViewModel viewModel)
        {
            base.ShowGetTaskAwardEffect(viewModel);
        }

        public override void ShowGetWatchAdsAwardEffect(MainScreenViewModel viewModel)
        {
            base.ShowGetWatchAdsAwardEffect(viewModel);
        }

        public override void QuitScreenCmd(MenuCommonScreenViewModel viewModel)
        {
            base.QuitScreenCmd(viewModel);

            // Quitting is offered only when the screen accepts events, is active and allows going
            // back.
            if (viewModel.CanReceiveEvent && viewModel.IsActive)
            {
                if (viewModel.CanBack)
                {
                    // The ensure screen is fetched first so that its cancel callback can hide it;
                    // confirming quits the application.
                    var screen = MenuService.Instance.GetMenuScreenViewModel(typeof(EnsureScreenViewModel)) as EnsureScreenViewModel;
                    MenuService.Instance.OpenEnsureScreen(ScriptLocalization.Get("LOC_EnsureScreen_Quit"), () =>
                    {

                        UnityEngine.Application.Quit();

                    }, () => { screen.IsActive = false; });
                }
            }
        }

        public override void ShowCollectionTipEffect(MainScreenViewModel viewModel, bool arg)
        {
            base.ShowCollectionTipEffect(viewModel, arg);
        }

        public override void NamePlayerCmd(MainScreenViewModel viewModel, string arg)
        {
            base.NamePlayerCmd(viewModel, arg);
            // The name is trimmed before checking, so "  ab " becomes "ab", which at length 2 is
            // rejected. A null argument would throw here.
            arg = arg.Trim();

            if (arg.Length < 3)
            {
                MenuService.Instance.OpenTipScreen("LOC_At Least 3 Character");
                viewModel.ExecuteNamePlyaerCallBackCmd(false);
                return;
            }
            if (!string.IsNullOrEmpty(arg))
            {
                //如果取消，则关闭提示屏幕，如果确认，则执行命名命令。
                var screen = MenuService.Instance.GetMenuScreenViewModel(typeof(EnsureScreenViewModel)) as EnsureScreenViewModel;
                // The confirmation text is a localized prompt, a line break, and then the trimmed
                // name.
                MenuService.Instance.OpenEnsureScreen(string.Format("{0}\n{1}", ScriptLocalization.Get("LOC_EnsureScreen_EnsureName"), arg), () =>
                    {
                        // After confirming, the ensure screen stops taking events and the waiting
                        // state starts until the server answers; both callbacks end the waiting
                        // state.
                        screen.CanReceiveEvent = false;

                        MenuService.Instance.EnterWaitingLinkFaceBookState(true);

                        var cmd = new D_UpdateDisplayName();
                        cmd.DisplayName = arg;

                        // On success, the anchor task "task_001" steps to 2, renaming is disabled,
                        // the name is stored, the main screen refreshes and the data is saved.
                        // Then the dialog closes, the task value increases and a true callback is
                        // sent.
                        cmd.SuccessCallback = s =>
                        {
                            MenuService.Instance.EnterWaitingLinkFaceBookState(false);
                            TaskManager.Instance.TryStepNextAnchorTask("task_001", 2);
                            DataService.instance.UserCommonInfo.CanModifyUserName = false;
                            viewModel.DisplayName = arg;
                            var mainScreenVM = MenuService.Instance.GetMenuScreenViewModel(typeof(MainScreenViewModel)) as MainScreenViewModel;
                            mainScreenVM.ExecuteMainScreenRefresh();
                            Publish(new D_Save());
                            screen.IsActive = false;
                            TaskManager.Instance.IncreaseTaskValue("task_001", 1, true);
                            viewModel.ExecuteNamePlyaerCallBackCmd(true);

                        };
                        cmd.FailureCallback = s =>
                        {
                            MenuService.Instance.EnterWaitingLinkFaceBookState(false);
                            screen.IsActive = false;
                            string text = string.Empty;
                            // Failure code "1000" shows the name-limit tip; any other code shows a
                            // generic try-again tip.
                            if (s == "1000")
                            {
                                text = "LOC_NameLimit";
                            }
                            else
                            {
                                text = "LOC_FailedTryAgain";
                            }

                            MenuService.Instance.OpenTipScreen(text);
                            viewModel.ExecuteNamePlyaerCallBackCmd(false);

                        };
                        Publish(cmd);

                    }, () =>
                        {
                            // Cancelling reports failure and closes the dialog without sending any
                            // request.
                            viewModel.ExecuteNamePlyaerCallBackCmd(false);
                            screen.IsActive = false;
                        });


            }
        }

        public override void NamePlyaerCallBackCmd(MainScreenViewModel viewModel, bool arg)
        {
            base.NamePlyaerCallBackCmd(viewModel, arg);
            // The naming state ends whether the rename succeeded or not.
            viewModel.IsNaming = false;
        }

        public override void RefreshMainScreenAtWinCmd(MainScreenViewModel viewModel)
        {
            // A lighter refresh than MainScreenRefresh: it skips level info and the player name,
            // and adds the mm:ss gift time text.
            base.RefreshMainScreenAtWinCmd(viewModel);

            InitBoxInfo(viewModel);
            InitHaveAds(viewModel);
            InitOtherData(viewModel);
            InitTimeText(viewModel);
            InitInfoContentOpen(viewModel);
            InitGiftTimeText(viewModel);
            InitShowFreeDiamondButton(viewModel);
            InitGiftButtonActive(viewModel);
            InitAdsButtonActive(viewModel);

           

        }

        public override void RefreshLineLevelInfoCmd(MainScreenViewModel viewModel)
        {
            base.RefreshLineLevelInfoCmd(viewModel);

            // A next-grade line length equal to the current one gives -1, meaning no change.
            viewModel.NextLevelLineLength = dataService.NextGradeInfo.LineLength == dataService.CurrentGradeInfo.LineLength ? -1 : dataService.NextGradeInfo.LineLength;
            // Each product count is -1 unless the next grade raises it. With a current p_ticket of
            // 2, a next value of 2 gives -1 and a next value of 3 gives 3. The subtraction binds
            // tighter than the comparison.
            viewModel.NextLevelTicketProductCount = dataService.NextGradeInfo.p_ticket -
                                                    dataService.CurrentGradeInfo.p_ticket <= 0
                ? -1
                : dataService.NextGradeInfo.p_ticket;

            viewModel.NextLevelHeartProductCount = dataService.NextGradeInfo.p_infinite -
                                                   dataService.CurrentGradeInfo.p_infinite <= 0
                ? -1
                : dataService.NextGradeInfo.p_infinite;
            viewModel.NextLevelExploreProductCount = dataService.NextGradeInfo.p_explorer -
                                                     dataService.CurrentGradeInfo.p_explorer <= 0
                ? -1
                : dataService.NextGradeInfo.p_explorer;
            // The current grade's line length is cast to int for display.
            viewModel.LineLength = (int)dataService.CurrentGradeInfo.LineLength;
        }

        public override void GetFreeDiamondCmd(MainScreenViewModel viewModel)
        {
            base.GetFreeDiamondCmd(viewModel);
            var screenVM =
                MenuService.Instance.GetMenuScreenViewModel(
                    typeof(FreeDiamondGetScreenViewModel)) as FreeDiamondGetScreenViewModel;
            // The free-diamond screen opens and initializes itself through its own command;
            // nothing here waits for a result.
            screenVM.ExecuteOpenAndInitCmd();
        }

        public override void FreeDiamondCallBackCmd(MainScreenViewModel viewModel)
        {
            base.FreeDiamondCallBackCmd(viewModel);
        }

    }

}
