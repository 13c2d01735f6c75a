/*
 * Coordinates the menu screen view models. It reacts to screen-request commands by changing
 * MenuRoot.CurrentScreenType and by toggling IsActive, IsFixed and IsPopup on screens it finds by
 * exact runtime type, and it uses UniRx timers for delayed transitions. Screen lookups go through
 * a type-keyed cache backed by a snapshot of MenuRoot.Screens. A subscription made in Setup turns
 * each change of CurrentScreenType into a pass that resets every other screen to its IsFixed
 * state. It also keeps the gameplay bookkeeping those screens show: CP regeneration, treasure-box
 * slot state and diamond prices, stage-skin unlocks, ad playback, the ad-ticket cooldown and
 * friend-life polling.
 */
namespace RenleDor.AEX
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;
    using Newtonsoft.Json.Linq;
    using UniRx;
    using UnityEngine;

    /// <summary>
    /// Each handler override calls its base handler before doing its own work. The achievement
    /// handler is the exception: in standalone mode it skips the base call along with everything
    /// else.
    /// </summary>
    public class MenuService : MenuServiceBase
    {
        /// <summary>
        /// Matches the literal upper bound 4 in the stage loop of GetUnLockNewStageID. Changing one
        /// without the other makes them disagree.
        /// </summary>
        public const int TotalStageCount = 4;
        /// <summary>
        /// Equals TotalStageCount times LevelCountEventStage (4 × 30).
        /// </summary>
        public const int TotalLeveCount = 120;
        /// <summary>
        /// Injected under the "MenuRoot" key. Its Screens collection and CurrentScreenType property
        /// decide which screens exist and which one is current.
        /// </summary>
        [uFrame.IOC.Inject("MenuRoot")]
        public MenuRootViewModel MenuRoot;
        [uFrame.IOC.Inject]
        public DataService dataService;
        [uFrame.IOC.Inject]
        public TimeService timeService;
        [uFrame.IOC.Inject]
        public TutorialService tutorialService;
        [uFrame.IOC.Inject]
        public FriendService friendService;
        [uFrame.IOC.Inject]
        public MapService mapService;
        /// <summary>
        /// Levels per stage, used to turn a level id into a stage number. With 30, levels 1–30 are
        /// stage 1 and level 31 starts stage 2.
        /// </summary>
        public int LevelCountEventStage = 30;
        /// <summary>
        /// Screens reported as open through AddOpenedScreen and CloseOpenedScreen. Both methods
        /// check Contains first, so a screen never appears twice.
        /// </summary>
        public List<MenuCommonScreenViewModel> OpenedScreenViewModelList = new List<MenuCommonScreenViewModel>();
        public MainScreenViewModel MainScreen;
        public PhysicalInteractionScreenViewModel PhysicalInteractionScreen;
        /// <summary>
        /// Assigned at the end of Setup's screen initialisation, so the static Instance returns
        /// null until Setup has run.
        /// </summary>
        private static MenuService instence;
        /// <summary>
        /// Becomes true only at the end of GameStartBindScreens. Until then, focus changes do not
        /// trigger friend-life polling.
        /// </summary>
        private bool gameStartComplete;
        public static System.Diagnostics.Stopwatch StopWatch = new System.Diagnostics.Stopwatch();
        /// <summary>
        /// Counts calls to TryStartMenuScene. Only the call that brings it to exactly 2 has any
        /// effect.
        /// </summary>
        public int startup_count_flag;
        public LocalSaveVariable localSaveVariable;
        /// <summary>
        /// Cache of screen lookups by exact view-model type, filled lazily by
        /// GetMenuScreenViewModel. Null results are not stored, so a failed lookup is retried on
        /// the next request.
        /// </summary>
        private Dictionary<System.Type, MenuCommonScreenViewModel> ScreenDic = new Dictionary<System.Type, MenuCommonScreenViewModel>();
        /// <summary>
        /// Snapshot list behind the Screens property. It is rebuilt only when MenuRoot.Screens has
        /// grown past the snapshot's length.
        /// </summary>
        private List<MenuCommonScreenViewModel> screens;
        /// <summary>
        /// Scratch value for CPTimerTool. It holds the parsed CPCreateStartTime file time and is
        /// shared across timer ticks.
        /// </summary>
        private long timer;
        /// <summary>
        /// Regeneration start instant used by CPTimerTool. If the stored string fails to parse on a
        /// tick, the value from the previous tick stays in use.
        /// </summary>
        private System.DateTime dt;
        /// <summary>
        /// Lazily built, ascending hours at which a free ad ticket appears.
        /// WatchAdsGetTicketRemainTime relies on the ascending order.
        /// </summary>
        private List<int> adsTicketPushTableList;
        private IDisposable dailyAdsTimer;
        /// <summary>
        /// Set when a friend-life refresh finds more entries than before. While it is true,
        /// RequestReceivePhysicalCount sends no further requests.
        /// </summary>
        private bool waitingShowBubble;
        /// <summary>
        /// Number of friends with life to receive, recorded before and after each refresh so growth
        /// can be detected.
        /// </summary>
        private int beforeRefreshDataCount;

        /// <summary>
        /// Raised by ChangeCurrentLanguageCommandHandler without a null check, so at least one
        /// handler must be attached before a language change arrives.
        /// </summary>
        public event ChangeLanguageHandler ChangeLanguageEvent;

        /// <summary>
        /// Raised by RequestResetMenuCommandHandler without a null check; a handler must be
        /// attached before a menu reset.
        /// </summary>
        public event ChangePlayerHandler ChangePlayerEvent;

        /// <summary>
        /// Raised on every add or remove in the opened-screen list, with the new count and no null
        /// check.
        /// </summary>
        public event OpenedScreenCountChanged OnOpenedScreenCountChanged;

        /// <summary>
        /// Raised by the InitAds polling loop whenever the ad provider reports ready. It is not
        /// null-checked, so it needs a subscriber once InitAds has started.
        /// </summary>
        public event AdsCallBackHandler AdsCallBackEvent;

        public bool GameStartComplete
        {
            get
            {
                return this.gameStartComplete;
            }
            private set
            {
                this.gameStartComplete = value;
            }
        }

        /// <summary>
        /// Reads the static DataService.instance rather than the injected dataService. It is true
        /// unless the general configuration sets BlockedAds.
        /// </summary>
        public static bool CanWatchAds
        {
            get
            {
                return !DataService.instance.GeneralInfo.BlockedAds;
            }
        }

        /// <summary>
        /// The level select map screen is started only after two separate callers have reported in.
        /// For example, the first call raises the counter to 1 and does nothing; the second raises
        /// it to 2 and activates the screen; a third call raises it to 3 and again does nothing.
        /// </summary>
        public void TryStartMenuScene()
        {
            this.startup_count_flag++;
            if (this.startup_count_flag == 2)
            {
                LevelSelectScreenViewModel model = MapService.Instence.GetMapScreenViewModel(typeof(LevelSelectScreenViewModel)) as LevelSelectScreenViewModel;
                model.IsActive = true;
                // Asks the now-active level select screen to work out the player's current level
                // position.
                model.ExecuteGetCurrentLevelPosition();
            }
        }

        public static MenuService Instance
        {
            get
            {
                return instence;
            }
        }

        /// <summary>
        /// The steps run in a fixed order: subscriptions first, then the main and stamina screen
        /// lookups, then the static instance, then local save variables. Code that reads Instance
        /// during base.Setup therefore still sees null.
        /// </summary>
        public override void Setup()
        {
            base.Setup();
            // Each change of CurrentScreenType runs CurrentScreenChanged synchronously. Handlers
            // that set screen properties before assigning CurrentScreenType rely on this.
            this.MenuRoot.CurrentScreenTypeProperty.Subscribe<System.Type>(new Action<System.Type>(this.CurrentScreenChanged));
            // Only Add notifications are handled, and only the first new item of each one. A batch
            // add would initialise only its first screen.
            this.MenuRoot.Screens.Where<NotifyCollectionChangedEventArgs>(a => (a.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)).Select<NotifyCollectionChangedEventArgs, MenuCommonScreenViewModel>(a => (a.NewItems[0] as MenuCommonScreenViewModel)).Subscribe<MenuCommonScreenViewModel>(new Action<MenuCommonScreenViewModel>(this.ScreenAdded));
            this.InitMenuService();
            instence = this;
            this.InitLocalSaveVariable();
        }

        private void InitMenuService()
        {
            // These lookups may return null if MenuRoot.Screens is not yet populated.
            // RefreshScreenCp and the achievement handler call this method again when MainScreen
            // is still null.
            this.MainScreen = this.GetMenuScreenViewModel(typeof(MainScreenViewModel)) as MainScreenViewModel;
            this.PhysicalInteractionScreen = this.GetMenuScreenViewModel(typeof(PhysicalInteractionScreenViewModel)) as PhysicalInteractionScreenViewModel;
        }

        private void InitLocalSaveVariable()
        {
            this.localSaveVariable = new LocalSaveVariable();
        }

        /// <summary>
        /// The diamond change is applied to local data first and saved afterwards. dataChange runs
        /// right after the local change, so the UI can update before the save completes.
        /// </summary>
        public void ChangeDiamond(int diamondCount, Action dataChange, Action SuccessCallback, Action FailureCallback)
        {
            this.dataService.UserCommonInfo.Diamond += diamondCount;
            if (dataChange != null)
            {
                dataChange();
            }
            // Sets IsWaitingFaceBook on the settings screen for the length of the save. Both
            // callbacks clear it again.
            this.EnterWaitingLinkFaceBookState(true);
            D_Save save = new D_Save();
            // On success, the caller's callback runs before the waiting flag is cleared.
            save.SuccessCallback = delegate (string str) {
                if (SuccessCallback != null)
                {
                    SuccessCallback();
                }
                this.EnterWaitingLinkFaceBookState(false);
            };
            // On failure, the caller's callback runs first, while the local diamond value still
            // includes the change. Local data is then reloaded from storage, which reverts the
            // change.
            save.FailureCallback = delegate (string str) {
                if (FailureCallback != null)
                {
                    FailureCallback();
                }
                DataService.instance.LoadToUserCommonInfo();
                this.EnterWaitingLinkFaceBookState(false);
            };
            this.Publish(save);
        }

        /// <summary>
        /// Adds the screen and reports the new count. A screen that is already listed causes no
        /// event.
        /// </summary>
        public void AddOpenedScreen(MenuCommonScreenViewModel vm)
        {
            if (!this.OpenedScreenViewModelList.Contains(vm))
            {
                this.OpenedScreenViewModelList.Add(vm);
                this.OnOpenedScreenCountChanged(this.OpenedScreenViewModelList.Count);
            }
        }

        /// <summary>
        /// Removing a screen that is not listed does nothing and raises no event.
        /// </summary>
        public void CloseOpenedScreen(MenuCommonScreenViewModel vm)
        {
            if (this.OpenedScreenViewModelList.Contains(vm))
            {
                this.OpenedScreenViewModelList.Remove(vm);
                this.OnOpenedScreenCountChanged(this.OpenedScreenViewModelList.Count);
            }
        }

        /// <summary>
        /// Called on each CP timer tick with the seconds left until the next point. If MainScreen
        /// has not been found yet, this tick only retries the lookup, and the displays are updated
        /// on a later tick.
        /// </summary>
        private void RefreshScreenCp(int remianTime, bool CpChange)
        {
            if (this.MainScreen == null)
            {
                this.InitMenuService();
            }
            else
            {
                // The point counts are copied only when the tick actually granted CP. The
                // countdown is pushed on every tick.
                if (CpChange)
                {
                    this.MainScreen.CP = this.dataService.UserCommonInfo.Physical;
                    this.PhysicalInteractionScreen.PhysicalCurrentCount = this.dataService.UserCommonInfo.Physical;
                }
                this.MainScreen.CPRechargeSeconds = remianTime;
                this.PhysicalInteractionScreen.PhysicalRemainTime = remianTime;
            }
        }

        /// <summary>
        /// Marks the named screen as fixed or unfixed. A fixed screen keeps IsActive true when
        /// CurrentScreenChanged switches to another screen.
        /// </summary>
        public override void RequestSetScreenFixedCommandHandler(RequestSetScreenFixedCommand data)
        {
            base.RequestSetScreenFixedCommandHandler(data);
            MenuCommonScreenViewModel menuScreenViewModel = this.GetMenuScreenViewModel(data.ScreenType);
            menuScreenViewModel.IsFixed = data.IsFixed;
        }

        /// <summary>
        /// Rebuilds the snapshot the first time it is read and whenever MenuRoot.Screens has more
        /// items than the snapshot. A removal that leaves the count equal or smaller is not
        /// reflected.
        /// </summary>
        private List<MenuCommonScreenViewModel> Screens
        {
            get
            {
                if ((this.screens == null) || (this.MenuRoot.Screens.Count > this.screens.Count))
                {
                    this.screens = this.MenuRoot.Screens.ToList<MenuCommonScreenViewModel>();
                }
                return this.screens;
            }
            set
            {
                this.screens = value;
            }
        }

        /// <summary>
        /// Shows or hides the waiting state on the settings screen; used around the save in
        /// ChangeDiamond.
        /// </summary>
        public void EnterWaitingLinkFaceBookState(bool waiting)
        {
            SettingScreenViewModel menuScreenViewModel = this.GetMenuScreenViewModel(typeof(SettingScreenViewModel)) as SettingScreenViewModel;
            menuScreenViewModel.IsWaitingFaceBook.Value = waiting;
        }

        /// <summary>
        /// Box slots are addressed by index 0–2. Any other index is ignored.
        /// </summary>
        public void SetOpenBoxIsOpening(int index, bool value)
        {
            switch (index)
            {
                case 0:
                    this.dataService.UserCommonInfo.GBoxIsOpening1 = value;
                    return;

                case 1:
                    this.dataService.UserCommonInfo.GBoxIsOpening2 = value;
                    return;

                case 2:
                    this.dataService.UserCommonInfo.GBoxIsOpening3 = value;
                    return;
            }
        }

        /// <summary>
        /// Stores the start time as a file-time string for Now, or the string "0" for Zero. The
        /// slot index follows the same 0–2 rule as the other box setters.
        /// </summary>
        public void SetOpenBoxStartTime(int index, OpenBoxStartTimeType type)
        {
            string str = "0";
            switch (type)
            {
                case OpenBoxStartTimeType.Now:
                    str = this.timeService.GetCurrentTime().ToFileTime().ToString();
                    break;
                case OpenBoxStartTimeType.Zero:
                    str = "0";
                    break;
            }
            switch (index)
            {
                case 0:
                    this.dataService.UserCommonInfo.GBoxOpenStartTime1 = str;
                    break;

                case 1:
                    this.dataService.UserCommonInfo.GBoxOpenStartTime2 = str;
                    break;

                case 2:
                    this.dataService.UserCommonInfo.GBoxOpenStartTime3 = str;
                    break;
            }
        }

        /// <summary>
        /// The tests are ordered. Completed slots return 0, the slot currently opening returns the
        /// manager's live countdown, and all other slots return the full opening time. For example,
        /// with OpenedBoxCount 1 and OwnBoxCount 3: slot 0 is complete and returns 0, slot 1 passes
        /// the opening test (1 ≤ 1 and 1 &lt; 3), and slot 2 returns the full time.
        /// </summary>
        public int GetOpenBoxRemainTime(int index)
        {
            if (this.GetBoxOpenComplete(index))
            {
                return 0;
            }
            if (this.GetOpenBoxIsOpening(index))
            {
                return OpenBoxManager.Instance.RemainTime;
            }
            return OpenBoxManager.Instance.GetOneBoxOpenNeedTime;
        }

        /// <summary>
        /// Seconds are split into blocks of (configured seconds + 1), with at least one block, and
        /// each block costs the configured diamonds. For example, with seconds 59 and diamonds 2:
        /// 300 s gives 300/60 = 5 blocks, or 10 diamonds; 30 s gives 0 blocks, raised to 1, or 2
        /// diamonds. Even 0 s costs one block.
        /// </summary>
        public int GetNeedDiamond(int seconds)
        {
            int num = seconds / (dataService.GeneralInfo.ExchangeTimeDiamondDic["method1"]["seconds"].Value<int>() + 1);
            if (num == 0)
            {
                num = 1;
            }
            return (num * dataService.GeneralInfo.ExchangeTimeDiamondDic["method1"]["diamonds"].Value<int>());
        }

        /// <summary>
        /// The maximum price is the price for the full opening duration taken from the tc_opening
        /// entry.
        /// </summary>
        public int GetOpenBoxNeedMaxDiamond()
        {
            return this.GetNeedDiamond(this.dataService.GeneralInfo.TCCommon["tc_opening"]["value"].Value<int>());
        }

        /// <summary>
        /// Prices the remaining time of slot 0, 1 or 2. Any other index costs 0.
        /// </summary>
        public int GetOpenBoxNeedDiamond(int index)
        {
            switch (index)
            {
                case 0:
                    return this.GetNeedDiamond(this.GetOpenBoxRemainTime(0));

                case 1:
                    return this.GetNeedDiamond(this.GetOpenBoxRemainTime(1));

                case 2:
                    return this.GetNeedDiamond(this.GetOpenBoxRemainTime(2));
            }
            return 0;
        }

        /// <summary>
        /// Slots are opened in index order, so every slot below OpenedBoxCount is complete.
        /// </summary>
        public bool GetBoxOpenComplete(int index)
        {
            return (OpenBoxManager.Instance.OpenedBoxCount > index);
        }

        /// <summary>
        /// True while the manager reports any owned box that is still unopened.
        /// </summary>
        public bool OneBoxIsOpening()
        {
            return (OpenBoxManager.Instance.HaveNotOpenedBoxCount > 0);
        }

        /// <summary>
        /// True for the slot at or just past the opened count, as long as that slot holds a box.
        /// The complete slots also pass this test, which is why callers check GetBoxOpenComplete
        /// first.
        /// </summary>
        public bool GetOpenBoxIsOpening(int index)
        {
            return ((index <= OpenBoxManager.Instance.OpenedBoxCount) && this.GetBoxItemHaveBox(index));
        }

        /// <summary>
        /// Swaps the game HUD and the black hole screen. The outgoing screen is hidden immediately
        /// and the incoming one appears half a second later. The delayed lambdas capture both view
        /// models, so a later call can overlap with a pending one.
        /// </summary>
        public void SwitchGameHudToBlackHole(bool active)
        {
            GameHudScreenViewModel gameHudScreen = this.GetMenuScreenViewModel(typeof(GameHudScreenViewModel)) as GameHudScreenViewModel;
            BlackHoleScreenViewModel BlackHoleScreen = this.GetMenuScreenViewModel(typeof(BlackHoleScreenViewModel)) as BlackHoleScreenViewModel;
            if (active)
            {
                if (gameHudScreen.IsActive == active)
                {
                    gameHudScreen.IsActive = !active;
                }
                Observable.Timer(TimeSpan.FromSeconds(0.5)).Subscribe<long>(_ =>
                {
                    // The black hole screen's UI container is created on first use, before the
                    // screen is activated.
                    if (!BlackHoleScreen.HaveScreenUIContent)
                    {
                        BlackHoleScreen.ExecuteAddScreenUIContainerCmd();
                    }
                    if (!BlackHoleScreen.IsActive)
                    {
                        BlackHoleScreen.IsActive = true;
                    }
                });
            }
            else
            {
                if (BlackHoleScreen.IsActive)
                {
                    BlackHoleScreen.IsActive = false;
                }
                Observable.Timer(TimeSpan.FromSeconds(0.5)).Subscribe<long>(_ =>
                {
                    // Compares against the captured active value (false here), so the HUD is
                    // reactivated only if it is still inactive when the timer fires.
                    if (gameHudScreen.IsActive == active)
                    {
                        gameHudScreen.IsActive = !active;
                    }
                });
            }
        }

        /// <summary>
        /// Builds the UI container if needed and then activates the screen. The text and both
        /// actions are assigned after activation, so anything that reads them during activation
        /// sees the values from the previous call.
        /// </summary>
        public void OpenEnsureScreen(string discribe, Action ensureAction, Action notAction)
        {
            EnsureScreenViewModel menuScreenViewModel = (EnsureScreenViewModel)Instance.GetMenuScreenViewModel(typeof(EnsureScreenViewModel));
            if (!menuScreenViewModel.HaveScreenUIContent)
            {
                menuScreenViewModel.ExecuteAddScreenUIContainerCmd();
            }
            menuScreenViewModel.IsActive = true;
            menuScreenViewModel.Discribe = discribe;
            menuScreenViewModel.EnsureAction = ensureAction;
            menuScreenViewModel.CloseAction = notAction;
        }

        /// <summary>
        /// Unlike OpenEnsureScreen, this sets the text before activating the screen.
        /// </summary>
        public void OpenTipScreen(string discribe)
        {
            TipScreenViewModel menuScreenViewModel = (TipScreenViewModel)this.GetMenuScreenViewModel(typeof(TipScreenViewModel));
            if (!menuScreenViewModel.HaveScreenUIContent)
            {
                menuScreenViewModel.ExecuteAddScreenUIContainerCmd();
            }
            menuScreenViewModel.Discribe = discribe;
            menuScreenViewModel.IsActive = true;
        }

        /// <summary>
        /// Every screen other than the target has IsActive reset to IsFixed. Fixed screens are
        /// therefore turned on and all others turned off. The target is then activated. A null type
        /// only performs the reset.
        /// </summary>
        private void CurrentScreenChanged(System.Type screenType)
        {
            // Reading Screens refreshes the snapshot, and the loop body then indexes the same list
            // through the field.
            for (int i = 0; i < this.Screens.Count; i++)
            {
                if (this.screens[i].GetType() != screenType)
                {
                    if (this.screens[i].IsActive != this.screens[i].IsFixed)
                    {
                        this.screens[i].IsActive = this.screens[i].IsFixed;
                    }
                }
            }
            if (screenType != null)
            {
                GetMenuScreenViewModel(screenType).IsActive = true;
            }
        }

        /// <summary>
        /// Reads the cached field directly without going through Screens, so it relies on the
        /// snapshot having been built by an earlier lookup.
        /// </summary>
        public void CloseAllOpendScreen()
        {
            for (int i = 0; i < this.screens.Count; i++)
            {
                if (this.screens[i].IsActive)
                {
                    this.screens[i].IsActive = false;
                }
            }
        }

        /// <summary>
        /// A screen added later starts active only if it is already the current screen type.
        /// </summary>
        private void ScreenAdded(MenuCommonScreenViewModel screen)
        {
            screen.IsActive = this.MenuRoot.CurrentScreenType == screen.GetType();
        }

        /// <summary>
        /// The target's IsFixed, animation clip and OpenType are set before CurrentScreenType
        /// changes, so they are in place when the subscription activates the screen. A null
        /// ScreenType switches to no screen and leaves only the fixed screens active.
        /// </summary>
        public override void RequestMenuScreenCommandHandler(RequestMenuScreenCommand data)
        {
            base.RequestMenuScreenCommandHandler(data);
            MenuCommonScreenViewModel menuScreenViewModel = null;
            if (data.ScreenType != null)
            {
                menuScreenViewModel = this.GetMenuScreenViewModel(data.ScreenType);
                menuScreenViewModel.IsFixed = data.IsFixed;
                menuScreenViewModel.GUIAnimationClipName = data.GUIAnimationClipName;
                menuScreenViewModel.OpenType = data.OpenType;
            }
            this.MenuRoot.CurrentScreenType = data.ScreenType;
            // A refresh is sent only when a real screen was requested and the command asks for it.
            if ((menuScreenViewModel != null) && data.NeedRefreshLeaderBoard)
            {
                menuScreenViewModel.RefreshScreenCmd.OnNext(new RefreshScreenCmdCommand());
            }
        }

        /// <summary>
        /// Tells the game HUD to play its star-flying animation.
        /// </summary>
        public override void GameHudStarToWinCommandHandler(GameHudStarToWinCommand data)
        {
            base.GameHudStarToWinCommandHandler(data);
            GameHudScreenViewModel menuScreenViewModel = this.GetMenuScreenViewModel(typeof(GameHudScreenViewModel)) as GameHudScreenViewModel;
            menuScreenViewModel.FlyStarCmd.OnNext(new FlyStarCmdCommand());
        }

        /// <summary>
        /// Closes the first active popup in list order. If there is none, closing falls back to
        /// switching to the main screen.
        /// </summary>
        public override void RequestCloseCommandHandler(RequestCloseCommand data)
        {
            base.RequestCloseCommandHandler(data);
            MenuCommonScreenViewModel model = this.Screens.FirstOrDefault<MenuCommonScreenViewModel>(s => (s.IsActive && s.IsPopup));
            if (model != null)
            {
                model.IsActive = false;
                model.IsPopup = false;
            }
            else
            {
                this.MenuRoot.CurrentScreenType = typeof(MainScreenViewModel);
            }
        }

        /// <summary>
        /// Sets the close animation type before deactivating the screen, so the close uses that
        /// animation.
        /// </summary>
        public override void RequestCloseMenuScreenCommandHandler(RequestCloseMenuScreenCommand data)
        {
            base.RequestCloseMenuScreenCommandHandler(data);
            MenuCommonScreenViewModel menuScreenViewModel = this.GetMenuScreenViewModel(data.ScreenType);
            menuScreenViewModel.OpenType = data.AnimType;
            menuScreenViewModel.IsActive = false;
        }

        /// <summary>
        /// The leaderboard is routed through CurrentScreenType only when it is not already active,
        /// so re-requesting it while open does not reset the other screens.
        /// </summary>
        public override void RequestLeaderBoardRightScreenCommandHandler(RequestLeaderBoardRightScreenCommand data)
        {
            base.RequestLeaderBoardRightScreenCommandHandler(data);
            LeaderboardScreenViewModel menuScreenViewModel = this.GetMenuScreenViewModel(typeof(LeaderboardScreenViewModel)) as LeaderboardScreenViewModel;
            if (menuScreenViewModel.IsActive == false)
            {
                this.MenuRoot.CurrentScreenType = typeof(LeaderboardScreenViewModel);
            }
            // All three sub-screens receive the same OpenType before the chosen sub-screen becomes
            // current.
            menuScreenViewModel.StartScreen.OpenType = data.OpenType;
            menuScreenViewModel.WinScreen.OpenType = data.OpenType;
            menuScreenViewModel.LoseScreen.OpenType = data.OpenType;
            menuScreenViewModel.CurrentScreenType = data.ScreenType;
            if (data.NeedRefreshLeaderBoard)
            {
                menuScreenViewModel.RefreshScreenCmd.OnNext(new RefreshScreenCmdCommand());
            }
        }

        /// <summary>
        /// Opens the screen as a popup on top of whatever is current, without touching
        /// CurrentScreenType. The log line is written both when no screen matches and when the
        /// match is already active.
        /// </summary>
        public override void RequestPopupScreenCommandHandler(RequestPopupScreenCommand data)
        {
            base.RequestPopupScreenCommandHandler(data);
            MenuCommonScreenViewModel model = this.Screens.FirstOrDefault<MenuCommonScreenViewModel>(s => (s.GetType() == data.ScreenType));
            if ((model != null) && (model.IsActive == false))
            {
                model.OpenType = data.OpenType;
                model.IsActive = true;
                model.IsPopup = true;
            }
            else
            {
                Debug.Log("screen is null");
            }
        }

        /// <summary>
        /// Refreshes each active screen. For the center screen, the first active sub-screen is
        /// refreshed instead, and the method then returns. In that case screens later in the list
        /// get no refresh from this call.
        /// </summary>
        public override void RefreshScreenCommandHandler(RefreshScreenCommand data)
        {
            base.RefreshScreenCommandHandler(data);
            foreach (MenuCommonScreenViewModel vm in this.Screens)
            {
                if (vm.IsActive)
                {
                    if (vm.GetType() == typeof(CenterScreenViewModel))
                    {
                        CenterScreenViewModel model = vm as CenterScreenViewModel;
                        foreach (CenterCommonScreenViewModel vm2 in model.CenterScreens)
                        {
                            if (vm2.IsActive)
                            {
                                vm2.RefreshScreenCmd.OnNext(new RefreshScreenCmdCommand());
                                return;
                            }
                        }
                    }
                    vm.RefreshScreenCmd.OnNext(new RefreshScreenCmdCommand());
                }
            }
        }

        /// <summary>
        /// Finds the first skin whose "world" value equals the stage. Skins are keyed by their
        /// index as a string from "0" up. The result is 0 both when skin 0 matches and when nothing
        /// matches.
        /// </summary>
        public int GetStageSkinIdFromStageIndex(int stageIndex)
        {
            for (int i = 0; i < dataService.GeneralInfo.SkinDic.Count; i++)
            {
                if (dataService.GeneralInfo.SkinDic[i.ToString()]["world"].Value<int>() == stageIndex)
                {
                    return i;
                }
            }
            return 0;
        }

        /// <summary>
        /// Derives the player's stage from the current level, then checks only stages already
        /// passed, returning the first whose skin exists and is not owned. For example, at level 65
        /// with 30 levels per stage, the stage is (64/30)+1 = 3, so stages 1 and 2 are checked.
        /// Returns -1 when none qualifies. It never returns 0, because the loop starts at stage 1.
        /// </summary>
        public int GetUnLockNewStageID()
        {
            int num = ((dataService.UserCommonInfo.pCurrentStageId - 1) / this.LevelCountEventStage) + 1;
            for (int i = 1; i <= 4; i++)
            {
                if (i < num)
                {
                    string stageSkinId = this.GetStageSkinId(i);
                    // A stage with no skin entry gives an empty id and is skipped rather than
                    // parsed.
                    if (((stageSkinId != null) && !string.IsNullOrEmpty(stageSkinId)) && !dataService.UserCommonInfo.OwnSnailSkinIdArray.Contains<int>(int.Parse(stageSkinId)))
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Uses the same search as GetStageSkinIdFromStageIndex, but returns an empty string
        /// instead of 0 when nothing matches.
        /// </summary>
        private string GetStageSkinId(int stageId)
        {
            for (int i = 0; i < dataService.GeneralInfo.SkinDic.Count; i++)
            {
                if (dataService.GeneralInfo.SkinDic[i.ToString()]["world"].Value<int>() == stageId)
                {
                    return i.ToString();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Excludes both -1 and 0 so it agrees with the checks in the ShowUnLockNewStage methods.
        /// </summary>
        public bool ShouldShowUnLockStageFlow()
        {
            int unLockNewStageID = GetUnLockNewStageID();
            return ((unLockNewStageID != -1) && (unLockNewStageID != 0));
        }

        /// <summary>
        /// Startup variant: shows the skin reward screen immediately and returns to no previous
        /// screen. The unlocked stage index is written before the save is published, so the save
        /// includes it.
        /// </summary>
        public void ShowUnLockNewStageAtStart()
        {
            int unLockNewStageID = GetUnLockNewStageID();
            if (unLockNewStageID != -1)
            {
                dataService.UserCommonInfo.UnLockStageIndex = unLockNewStageID;
                if (dataService.UserCommonInfo.UnLockStageIndex != 0)
                {
                    GetStageSkinScreenViewModel model = (GetStageSkinScreenViewModel)GetMenuScreenViewModel(typeof(GetStageSkinScreenViewModel));
                    if (!model.HaveScreenUIContent)
                    {
                        model.ExecuteAddScreenUIContainerCmd();
                    }
                    model.BackStageType = null;
                    int skinNum = GetStageSkinIdFromStageIndex(dataService.UserCommonInfo.UnLockStageIndex);
                    model.GetSkinId = skinNum.ToString();
                    Publish(new D_Save());
                    model.IsActive = true;
                    // Grants the skin, then plays the fly effect on the level select map.
                    SnailSkinUIService.Instance.TryGetNewSnailSkin(skinNum);
                    var LevelSelectScreen = (LevelSelectScreenViewModel)mapService.GetMapScreenViewModel(typeof(LevelSelectScreenViewModel));
                    LevelSelectScreen.ExecuteShowStageSkinFlyEffect();
                }
            }
        }

        /// <summary>
        /// Win variant: darkens the background, closes the leaderboard if it is open, and shows the
        /// reward 0.8 s later. BackStageType records whether the leaderboard was open, and is read
        /// before ExecuteClose changes it.
        /// </summary>
        public void ShowUnLockNewStageAtWin()
        {
            int unLockNewStageID = GetUnLockNewStageID();
            if (unLockNewStageID != -1)
            {
                dataService.UserCommonInfo.UnLockStageIndex = unLockNewStageID;
                if (dataService.UserCommonInfo.UnLockStageIndex != 0)
                {
                    ActiveBlackBGCmd act = new ActiveBlackBGCmd();
                    act.IsActive = true;
                    act.ScreenType = typeof(GetStageSkinScreenViewModel);
                    Publish(act);
                    var LeaderboardScreen = GetMenuScreenViewModel(typeof(LeaderboardScreenViewModel)) as LeaderboardScreenViewModel;
                    var GetStageSkinScreen = GetMenuScreenViewModel(typeof(GetStageSkinScreenViewModel)) as GetStageSkinScreenViewModel;
                    if (LeaderboardScreen.IsActive)
                    {
                        GetStageSkinScreen.BackStageType = typeof(LeaderboardScreenViewModel);
                    }
                    else
                    {
                        GetStageSkinScreen.BackStageType = null;
                    }
                    var skinNum = GetStageSkinIdFromStageIndex(dataService.UserCommonInfo.UnLockStageIndex);
                    Publish(new D_Save());
                    if (LeaderboardScreen.IsActive)
                    {
                        LeaderboardScreen.ExecuteClose();
                    }
                    Observable.Timer(System.TimeSpan.FromSeconds(0.8f)).Subscribe<long>(_ =>
                    {
                        if (!GetStageSkinScreen.HaveScreenUIContent)
                        {
                            GetStageSkinScreen.ExecuteAddScreenUIContainerCmd();
                        }
                        GetStageSkinScreen.GetSkinId = skinNum.ToString();
                        GetStageSkinScreen.IsActive = true;
                        SnailSkinUIService.Instance.TryGetNewSnailSkin(skinNum);
                        var LevelSelectScreen = mapService.GetMapScreenViewModel(typeof(LevelSelectScreenViewModel)) as LevelSelectScreenViewModel;
                        LevelSelectScreen.ExecuteShowStageSkinFlyEffect();
                    });
                }
            }
        }

        /// <summary>
        /// General variant. If the leaderboard is open, it is hidden, the background darkened and
        /// the main screen shown, and the reward appears after 0.7 s. Otherwise the reward appears
        /// immediately. In both cases the skin id and BackStageType are set before the save.
        /// </summary>
        public void ShowUnLockNewStage()
        {
            int unLockNewStageID = GetUnLockNewStageID();
            if (unLockNewStageID != -1)
            {
                dataService.UserCommonInfo.UnLockStageIndex = unLockNewStageID;
                if (dataService.UserCommonInfo.UnLockStageIndex != 0)
                {
                    var LeaderboardScreen = GetMenuScreenViewModel(typeof(LeaderboardScreenViewModel)) as LeaderboardScreenViewModel;
                    GetStageSkinScreenViewModel GetStageSkinScreen = (GetStageSkinScreenViewModel)GetMenuScreenViewModel(typeof(GetStageSkinScreenViewModel));
                    if (!GetStageSkinScreen.HaveScreenUIContent)
                    {
                        GetStageSkinScreen.ExecuteAddScreenUIContainerCmd();
                    }
                    if (LeaderboardScreen.IsActive)
                    {
                        GetStageSkinScreen.BackStageType = typeof(LeaderboardScreenViewModel);
                    }
                    else
                    {
                        GetStageSkinScreen.BackStageType = null;
                    }
                    int skinNum = GetStageSkinIdFromStageIndex(dataService.UserCommonInfo.UnLockStageIndex);
                    GetStageSkinScreen.GetSkinId = skinNum.ToString();
                    Publish(new D_Save());
                    if (LeaderboardScreen.IsActive)
                    {
                        LeaderboardScreen.IsActive = false;
                        ActiveBlackBGCmd act = new ActiveBlackBGCmd();
                        act.IsActive = true;
                        act.ScreenType = typeof(GetStageSkinScreenViewModel);
                        Publish(act);
                        var MainScreen = GetMenuScreenViewModel(typeof(MainScreenViewModel));
                        MainScreen.IsActive = true;
                        Observable.Timer(System.TimeSpan.FromSeconds(0.7f)).Subscribe<long>(_ =>
                        {
                            GetStageSkinScreen.IsActive = true;
                            SnailSkinUIService.Instance.TryGetNewSnailSkin(skinNum);
                            var LevelSelectScreen = mapService.GetMapScreenViewModel(typeof(LevelSelectScreenViewModel)) as LevelSelectScreenViewModel;
                            LevelSelectScreen.ExecuteShowStageSkinFlyEffect();
                        });
                    }
                    else
                    {
                        GetStageSkinScreen.IsActive = true;
                        SnailSkinUIService.Instance.TryGetNewSnailSkin(skinNum);
                        var LevelSelectScreen = mapService.GetMapScreenViewModel(typeof(LevelSelectScreenViewModel)) as LevelSelectScreenViewModel;
                        LevelSelectScreen.ExecuteShowStageSkinFlyEffect();
                    }

                }
            }
        }
        /// <summary>
        /// Changes input settings only on a screen that exists and is currently active. Requests
        /// for hidden screens are dropped.
        /// </summary>
        public override void RequestSetMenuScreenCanReceiveCommandHandler(RequestSetMenuScreenCanReceiveCommand data)
        {
            base.RequestSetMenuScreenCanReceiveCommandHandler(data);
            MenuCommonScreenViewModel menuScreenViewModel = this.GetMenuScreenViewModel(data.ScreenType);
            if ((menuScreenViewModel != null) && menuScreenViewModel.IsActive)
            {
                menuScreenViewModel.CanReceiveEvent = data.CanReceive;
                menuScreenViewModel.FunctionType = data.FunctionType;
            }
        }

        /// <summary>
        /// Linear search by exact runtime type. A subclass of the requested type does not match.
        /// Returns null if nothing matches.
        /// </summary>
        private MenuCommonScreenViewModel GetMenuScreenViewModelFromType(Type screenViewModelType)
        {
            for (int i = 0; i < this.Screens.Count; i++)
            {
                if (this.Screens[i].GetType() == screenViewModelType)
                {
                    return this.Screens[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Checks the cache first and falls back to the linear search, caching only hits. A null
        /// type makes the dictionary lookup throw, so callers must pass a real type.
        /// </summary>
        public MenuCommonScreenViewModel GetMenuScreenViewModel(Type screenViewModelType)
        {
            if (ScreenDic.ContainsKey(screenViewModelType))
            {
                return ScreenDic[screenViewModelType];
            }
            else
            {
                MenuCommonScreenViewModel m = GetMenuScreenViewModelFromType(screenViewModelType);
                if (m != null)
                {
                    ScreenDic.Add(screenViewModelType, m);
                }

                return m;
            }
        }

        /// <summary>
        /// data.ScreenType must be the exact type of one of the shop's sub-screens, because the
        /// match is used without a null check. The sub-screen's OpenType is set before the shop
        /// screen is requested. The shop's CurrentType is set after the request has been published.
        /// </summary>
        public override void RequestShopScreenCommandHandler(RequestShopScreenCommand data)
        {
            base.RequestShopScreenCommandHandler(data);
            ShopScreenViewModel screen = this.GetMenuScreenViewModel(typeof(ShopScreenViewModel)) as ShopScreenViewModel;
            ShopSubScreenViewModel model = screen.ShopScreens.FirstOrDefault<ShopSubScreenViewModel>(s => (s.GetType() == data.ScreenType));
            model.OpenType = 1;
            RequestMenuScreenCommand request = new RequestMenuScreenCommand();
            request.ScreenType = typeof(ShopScreenViewModel);
            this.Publish(request);
            screen.CurrentType = data.ScreenType;
        }

        /// <summary>
        /// Marks the win screen's record upload as complete.
        /// RequestBeganUploadingRecordCommandHandler clears the same flag.
        /// </summary>
        public override void RequestCompleteUploadingRecordCommandHandler(RequestCompleteUploadingRecordCommand data)
        {
            base.RequestCompleteUploadingRecordCommandHandler(data);
            LeaderboardScreenViewModel menuScreenViewModel = this.GetMenuScreenViewModel(typeof(LeaderboardScreenViewModel)) as LeaderboardScreenViewModel;
            menuScreenViewModel.WinScreen.IsCompleteUploadRecord = true;
        }

        /// <summary>
        /// Shows the step screen inside the game HUD at the position given in the command.
        /// </summary>
        public override void RequestStepScreenCommandHandler(RequestStepScreenCommand data)
        {
            base.RequestStepScreenCommandHandler(data);
            GameHudScreenViewModel menuScreenViewModel = this.GetMenuScreenViewModel(typeof(GameHudScreenViewModel)) as GameHudScreenViewModel;
            menuScreenViewModel.StepScreen.IsActive = true;
            menuScreenViewModel.StepScreen.Position = data.Position;
            Debug.Log("RequestStepScreenCommand");
        }

        /// <summary>
        /// Forwards the change as a D_AddOrSubtractCP data command and then notifies UIDataManager.
        /// CPTimerTool's regenerated points arrive here as well.
        /// </summary>
        public override void RequestCpCountChangeCommandHandler(RequestCpCountChangeCommand data)
        {
            base.RequestCpCountChangeCommandHandler(data);
            D_AddOrSubtractCP change = new D_AddOrSubtractCP();
            change.Count = data.Count;
            this.Publish(change);
            UIDataManager.Instance.ChangedPhysical();
        }

        /// <summary>
        /// Copies the command's prop types and skill type onto the game HUD.
        /// </summary>
        public override void RequestSetGameHudPropCommandHandler(RequestSetGameHudPropCommand data)
        {
            base.RequestSetGameHudPropCommandHandler(data);
            GameHudScreenViewModel menuScreenViewModel = this.GetMenuScreenViewModel(typeof(GameHudScreenViewModel)) as GameHudScreenViewModel;
            menuScreenViewModel.GAType = data.GAType;
            menuScreenViewModel.GBType = data.GBType;
            menuScreenViewModel.GCType = data.GCType;
            menuScreenViewModel.SkillType = data.SkillType;
        }

        /// <summary>
        /// Tells the record HUD to stop.
        /// </summary>
        public override void RequestCloseRecordScreenCommandHandler(RequestCloseRecordScreenCommand data)
        {
            base.RequestCloseRecordScreenCommandHandler(data);
            RecordHudScreenViewModel menuScreenViewModel = this.GetMenuScreenViewModel(typeof(RecordHudScreenViewModel)) as RecordHudScreenViewModel;
            menuScreenViewModel.RecordHudStopCmd.OnNext(new RecordHudStopCmdCommand());
        }

        /// <summary>
        /// Registers a timer entry named "CPTimerTool" with the time service. Each tick regenerates
        /// CP from the stored start time. The start string is either a file time or the
        /// DateTime.MaxValue file-time sentinel, which means the CP is full and the clock is
        /// stopped.
        /// </summary>
        public void CPTimerTool()
        {
            TimeService timeService = this.timeService;
            string name = "CPTimerTool";
            Func<bool> action = () =>
            {
                // Below the cap, regeneration runs. At or above the cap, the clock is parked at
                // the sentinel.
                if (dataService.UserCommonInfo.Physical < dataService.GetLocalCPMax())
                {
                    // A stopped clock (the sentinel) or an unparsable value restarts regeneration
                    // from now and saves.
                    if (long.TryParse(dataService.UserCommonInfo.CPCreateStartTime, out timer))
                    {
                        if (DateTime.MaxValue.ToFileTime() == timer)
                        {
                            dataService.UserCommonInfo.CPCreateStartTime = timeService.GetCurrentTime().ToFileTime().ToString();
                            Publish(new D_Save());
                        }
                    }
                    else
                    {
                        dataService.UserCommonInfo.CPCreateStartTime = timeService.GetCurrentTime().ToFileTime().ToString();
                        Publish(new D_Save());
                    }
                    if (long.TryParse(dataService.UserCommonInfo.CPCreateStartTime, out timer))
                    {
                        this.dt = DateTime.FromFileTime(timer);
                    }
                    DateTime currentTime = timeService.GetCurrentTime();
                    // A start time in the future is clamped to now, so the elapsed time cannot be
                    // negative.
                    if (dt > currentTime)
                    {
                        dt = currentTime;
                        dataService.UserCommonInfo.CPCreateStartTime = currentTime.ToFileTime().ToString();
                        Publish(new D_Save());
                    }
                    // One second is added to the elapsed time. For example, with a period of 300
                    // and a start 650 s ago, timespan is 651, two points are due, and 300 − (651 −
                    // 600) = 249 s remain until the next point.
                    int timespan = (int)currentTime.Subtract(this.dt).TotalSeconds + 1;

                    int cpCount = timespan / dataService.UserCommonInfo.CPCreatePeriod;
                    int remianTime = dataService.UserCommonInfo.CPCreatePeriod - (timespan - (cpCount * dataService.UserCommonInfo.CPCreatePeriod));
                    if (cpCount > 0)
                    {
                        // If the due points would reach the cap, only the gap is granted and the
                        // clock is parked at the sentinel.
                        if ((dataService.UserCommonInfo.Physical + cpCount) >= dataService.GetLocalCPMax())
                        {
                            cpCount = dataService.GetLocalCPMax() - dataService.UserCommonInfo.Physical;
                            dataService.UserCommonInfo.CPCreateStartTime = DateTime.MaxValue.ToFileTime().ToString();
                            if (dataService.UserCommonInfo.CPCreateStartTime != DateTime.MaxValue.ToFileTime().ToString())
                            {
                                dataService.UserCommonInfo.CPCreateStartTime = DateTime.MaxValue.ToFileTime().ToString();
                                Publish(new D_Save());
                            }
                        }
                        else
                        {
                            // Otherwise the start moves forward by exactly the granted periods, so
                            // leftover seconds carry into the next point. In the example, it moves
                            // forward 600 s and 51 s carry over.
                            dataService.UserCommonInfo.CPCreateStartTime = dt.AddSeconds((double)(cpCount * dataService.UserCommonInfo.CPCreatePeriod)).ToFileTime().ToString();
                            Publish(new D_Save());
                        }
                    }
                    // Grants go through RequestCpCountChangeCommand, the same path other CP
                    // changes use.
                    if (cpCount > 0)
                    {
                        RequestCpCountChangeCommand request = new RequestCpCountChangeCommand();
                        request.Count = cpCount;
                        this.Publish(request);
                    }
                    // A true second argument makes RefreshScreenCp also copy the new point count.
                    this.RefreshScreenCp(remianTime, cpCount > 0);
                }
                else
                {
                    if (dataService.UserCommonInfo.CPCreateStartTime != DateTime.MaxValue.ToFileTime().ToString())
                    {
                        dataService.UserCommonInfo.CPCreateStartTime = DateTime.MaxValue.ToFileTime().ToString();
                        Publish(new D_Save());
                    }
                }
                // Returns false on every path.
                return false;
            };
            timeService.AddTimerAction(name, new TimerAction(action, () => { }));
        }

        /// <summary>
        /// In either standalone mode the command is ignored entirely, including the base handler.
        /// </summary>
        public override void RequestRefreshAchievementHaveNewCommandHandler(RequestRefreshAchievementHaveNewCommand data)
        {
            if (!TutorialService.StandaloneMode && !TIIService.StandaloneMode)
            {
                base.RequestRefreshAchievementHaveNewCommandHandler(data);
                if (this.MainScreen == null)
                {
                    this.InitMenuService();
                }
                this.MainScreen.HaveNewAchievementComlplete = data.IsHaveNewComplete;
            }
        }

        /// <summary>
        /// Prefixes the level number with the localised "LOC_General_Level" text and a space.
        /// </summary>
        public string GetLevelName(int level)
        {
            return (I2.Loc.ScriptLocalization.Get("LOC_General_Level") + " " + level);
        }

        /// <summary>
        /// Each case sets the main screen's animation flag before pushing the new value from user
        /// data. An unlisted type does nothing.
        /// </summary>
        public override void RefreshMainScreenCTypeCommandHandler(RefreshMainScreenCTypeCommand data)
        {
            base.RefreshMainScreenCTypeCommandHandler(data);
            MainScreenViewModel model = this.GetMenuScreenViewModel(typeof(MainScreenViewModel)) as MainScreenViewModel;
            switch (data.Type)
            {
                case RefreshMainScreenType.CD:
                    model.PlayGDTextAnim = true;
                    model.CD = dataService.UserCommonInfo.Diamond;
                    return;

                case RefreshMainScreenType.CG:
                    model.PlayGCTextAnim = true;
                    model.CG = dataService.UserCommonInfo.Gold;
                    return;

                case RefreshMainScreenType.CP:
                    model.PlayGPTextAnim = true;
                    model.CP = dataService.UserCommonInfo.Physical;
                    return;

                case RefreshMainScreenType.XP:
                    model.NeedPlayXPAnim = true;
                    model.TotalExp = dataService.UserCommonInfo.TotalExp;
                    return;
            }
        }

        /// <summary>
        /// The main screen's level display is always updated. The level-up screen is only scheduled
        /// when the grade has actually risen.
        /// </summary>
        public override void LevelUpCommandHandler(LevelUpCommand data)
        {
            base.LevelUpCommandHandler(data);
            MainScreenViewModel mainScreen = this.GetMenuScreenViewModel(typeof(MainScreenViewModel)) as MainScreenViewModel;
            mainScreen.LineLevel = dataService.ExperienceData.Grade;
            if (dataService.ExperienceData.LastGrade < dataService.ExperienceData.Grade)
            {
                // The current screen is captured now, before the 0.8 s delay, so the level-up
                // screen returns to the screen that was showing when the level-up happened.
                System.Type BackScreenType = MenuRoot.CurrentScreenType;
                Observable.Timer(System.TimeSpan.FromSeconds(0.800000011920929)).Subscribe<long>(_ =>
                {
                    // The main screen is unfixed first; otherwise the CurrentScreenType change
                    // below would turn it back on.
                    mainScreen.IsFixed = false;
                    mainScreen.IsActive = false;
                    MenuRoot.CurrentScreenType = typeof(LevelUpScreenViewModel);
                    LevelUpScreenViewModel model = (LevelUpScreenViewModel)GetMenuScreenViewModel(typeof(LevelUpScreenViewModel));
                    model.BackMenueScreenType = BackScreenType;
                    model.UpdateLevelUpScreenCmd.OnNext(new UpdateLevelUpScreenCmdCommand());
                });

                // Published immediately. It does not wait for the delayed level-up screen.
                this.Publish(new AfterExperienceAnim());
            }
        }

        /// <summary>
        /// Re-initialises every achievement item in place.
        /// </summary>
        private void ResetAchievementScreen()
        {
            AchievementScreenViewModel model = (AchievementScreenViewModel)this.GetMenuScreenViewModel(typeof(AchievementScreenViewModel));
            int index = 0;
            while (index < model.AchievementCollection.Count)
            {
                model.AchievementCollection[index].ExecuteInitAchievementItemCmd();
                index++;
            }
        }

        /// <summary>
        /// Switches to the main screen, notifies listeners of the player change, resets
        /// achievements and refreshes the main screen, in that order. ChangePlayerEvent needs a
        /// subscriber.
        /// </summary>
        public override void RequestResetMenuCommandHandler(RequestResetMenuCommand data)
        {
            base.RequestResetMenuCommandHandler(data);
            RequestMenuScreenCommand request = new RequestMenuScreenCommand();
            request.ScreenType = typeof(MainScreenViewModel);
            this.Publish(request);
            this.ChangePlayerEvent();
            this.ResetAchievementScreen();
            MainScreenViewModel vm = this.GetMenuScreenViewModel(typeof(MainScreenViewModel)) as MainScreenViewModel;
            vm.ExecuteMainScreenRefresh();
        }

        /// <summary>
        /// The screen is activated before its state is set. FromScreenType is overwritten only when
        /// the command carries one, so a request without it reuses the source screen of an earlier
        /// request. That source screen then stops receiving input.
        /// </summary>
        public override void RequestOpenBuyTipScreenCommandHandler(RequestOpenBuyTipScreenCommand data)
        {
            base.RequestOpenBuyTipScreenCommandHandler(data);
            BuyTipScreenViewModel menuScreenViewModel = (BuyTipScreenViewModel)this.GetMenuScreenViewModel(typeof(BuyTipScreenViewModel));
            if (!menuScreenViewModel.HaveScreenUIContent)
            {
                menuScreenViewModel.ExecuteAddScreenUIContainerCmd();
            }
            menuScreenViewModel.IsActive = true;
            menuScreenViewModel.State = data.State;
            if (data.FromScreenType != null)
            {
                menuScreenViewModel.FromScreenType = data.FromScreenType;
            }
            MenuCommonScreenViewModel model = this.GetMenuScreenViewModel(menuScreenViewModel.FromScreenType);
            model.CanReceiveEvent = false;
        }

        /// <summary>
        /// Clears the upload-complete flag before a new upload begins.
        /// </summary>
        public override void RequestBeganUploadingRecordCommandHandler(RequestBeganUploadingRecordCommand data)
        {
            base.RequestBeganUploadingRecordCommandHandler(data);
            LeaderboardScreenViewModel menuScreenViewModel = this.GetMenuScreenViewModel(typeof(LeaderboardScreenViewModel)) as LeaderboardScreenViewModel;
            menuScreenViewModel.WinScreen.IsCompleteUploadRecord = false;
        }

        /// <summary>
        /// Sets the game HUD text, then tells the HUD to show it.
        /// </summary>
        public override void SetTiiTextHandler(SetTiiTextCommand data)
        {
            base.SetTiiTextHandler(data);
            GameHudScreenViewModel menuScreenViewModel = this.GetMenuScreenViewModel(typeof(GameHudScreenViewModel)) as GameHudScreenViewModel;
            menuScreenViewModel.TiiDescribe = data.Argument;
            ShowTiiTextCommand command = new ShowTiiTextCommand();
            command.Argument = true;
            menuScreenViewModel.ShowTiiText.OnNext(command);
        }

        /// <summary>
        /// Re-sends the argument as a new command on the game HUD's ShowReplayButton stream.
        /// </summary>
        public override void ShowReplayButtonHandler(ShowReplayButtonCommand data)
        {
            base.ShowReplayButtonHandler(data);
            GameHudScreenViewModel menuScreenViewModel = this.GetMenuScreenViewModel(typeof(GameHudScreenViewModel)) as GameHudScreenViewModel;
            ShowReplayButtonCommand command = new ShowReplayButtonCommand();
            command.Argument = data.Argument;
            menuScreenViewModel.ShowReplayButton.OnNext(command);
        }

        /// <summary>
        /// Re-sends the show or hide flag on the HUD's ShowTiiText stream.
        /// </summary>
        public override void ShowTiiTextHandler(ShowTiiTextCommand data)
        {
            base.ShowTiiTextHandler(data);
            GameHudScreenViewModel menuScreenViewModel = this.GetMenuScreenViewModel(typeof(GameHudScreenViewModel)) as GameHudScreenViewModel;
            ShowTiiTextCommand command = new ShowTiiTextCommand();
            command.Argument = data.Argument;
            menuScreenViewModel.ShowTiiText.OnNext(command);
        }

        /// <summary>
        /// Forwards the toggle to the main screen's test button command.
        /// </summary>
        public override void TestButtonToggleCommandHandler(TestButtonToggleCommand data)
        {
            base.TestButtonToggleCommandHandler(data);
            MainScreenViewModel menuScreenViewModel = this.GetMenuScreenViewModel(typeof(MainScreenViewModel)) as MainScreenViewModel;
            menuScreenViewModel.ExecuteTestButtonToggleCmd();
        }

        /// <summary>
        /// Refreshes the shop and each shop sub-screen, each center sub-screen and the achievement
        /// screen, then raises ChangeLanguageEvent, which needs a subscriber.
        /// </summary>
        public override void ChangeCurrentLanguageCommandHandler(ChangeCurrentLanguageCommand data)
        {
            base.ChangeCurrentLanguageCommandHandler(data);
            ShopScreenViewModel model = this.GetMenuScreenViewModel(typeof(ShopScreenViewModel)) as ShopScreenViewModel;
            model.ExecuteRefreshScreenCmd();
            for (int i = 0; i < model.ShopScreens.Count; i++)
            {
                model.ShopScreens[i].ExecuteRefreshScreenCmd();
            }
            CenterScreenViewModel model2 = this.GetMenuScreenViewModel(typeof(CenterScreenViewModel)) as CenterScreenViewModel;
            for (int j = 0; j < model2.CenterScreens.Count; j++)
            {
                model2.CenterScreens[j].ExecuteRefreshScreenCmd();
            }
            AchievementScreenViewModel model3 = this.GetMenuScreenViewModel(typeof(AchievementScreenViewModel)) as AchievementScreenViewModel;
            model3.ExecuteRefreshScreenCmd();
            this.ChangeLanguageEvent();
        }

        public override void RequestAddLoseTimeCommandHandler(RequestAddLoseTimeCommand data)
        {
            base.RequestAddLoseTimeCommandHandler(data);
        }

        private void AddBoxToBoxItem()
        {
        }

        /// <summary>
        /// Collects finished task chests from TaskManager. When at least one was collected, it
        /// refreshes the main screen's task display, saves and returns true. Otherwise it returns
        /// false without saving.
        /// </summary>
        public bool AddTaskBoxData()
        {
            int num = TaskManager.Instance.CollectTC();
            if (num > 0)
            {
                for (int i = 0; i < num; i++)
                {
                    this.AddBoxToBoxItem();
                }
                MainScreenViewModel model = (MainScreenViewModel)Instance.GetMenuScreenViewModel(typeof(MainScreenViewModel));
                model.ExecuteRefreshTaskCmd();
                Publish(new D_Save());
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true and updates the map stages and saves only when TaskManager accepts the
        /// stage's chest.
        /// </summary>
        public bool AddStageBoxData(int stageId)
        {
            if (TaskManager.Instance.TryAddStageTC(stageId))
            {
                var LevelSelectScreen = mapService.GetMapScreenViewModel(typeof(LevelSelectScreenViewModel)) as LevelSelectScreenViewModel;
                LevelSelectScreen.ExecuteUpdateAllStage();
                this.AddBoxToBoxItem();
                Publish(new D_Save());
                return true;
            }
            return false;
        }

        /// <summary>
        /// The award effect starts at once and the chest data is added 1.5 s later, after the
        /// effect has had time to play.
        /// </summary>
        public void GetBoxFromDataAndShowEffect()
        {
            MainScreenViewModel MainScreen = (MainScreenViewModel)GetMenuScreenViewModel(typeof(MainScreenViewModel));
            MainScreen.ExecuteShowGetTaskAwardEffect();
            Observable.Timer(System.TimeSpan.FromSeconds(1.5f)).Subscribe<long>(_ =>
            {
                AddTaskBoxData();
            });
        }

        /// <summary>
        /// Fewer than three held chests means there is room, so the chest is granted. At three, a
        /// box tip screen explains the slot situation instead. Three matches the box slot indices
        /// 0–2 used elsewhere in this class.
        /// </summary>
        public void GetBoxAtTask()
        {
            if (TaskManager.Instance.data.treasureChestsItems.Count < 3)
            {
                GetBoxFromDataAndShowEffect();
            }
            else
            {
                // The role sub-screen refreshes its boxes before their states are read. The state
                // loop below assumes a role sub-screen exists.
                CenterScreenViewModel CenterScreen = (CenterScreenViewModel)Instance.GetMenuScreenViewModel(typeof(CenterScreenViewModel));
                RoleScreenViewModel RoleScreen = null;
                for (int i = 0; i < CenterScreen.CenterScreens.Count; i++)
                {
                    if (CenterScreen.CenterScreens[i].GetType() == typeof(RoleScreenViewModel))
                    {
                        RoleScreen = CenterScreen.CenterScreens[i] as RoleScreenViewModel;
                        RoleScreen.ExecuteRefreshBox();
                    }
                }
                // The state of the last slot that is complete or still opening decides the tip.
                // Slots in other states leave the previous value. For example, states
                // [OpenComplete, HaveBoxNotOpen, OpenNotComplete] give OpenNotComplete. When no
                // slot matches, the default HaveBoxNotOpen stays.
                OpenBoxState state = OpenBoxState.HaveBoxNotOpen;
                for (int j = 0; j < RoleScreen.OpenBoxItemCollection.Count; j++)
                {
                    if (RoleScreen.OpenBoxItemCollection[j].OpenBoxItemState == OpenBoxState.OpenComplete)
                    {
                        state = OpenBoxState.OpenComplete;
                    }
                    else if (RoleScreen.OpenBoxItemCollection[j].OpenBoxItemState == OpenBoxState.OpenNotComplete)
                    {
                        state = OpenBoxState.OpenNotComplete;
                    }
                }
                BoxTipScreenViewModel BoxTipScreen = (BoxTipScreenViewModel)GetMenuScreenViewModel(typeof(BoxTipScreenViewModel));
                BoxTipScreen.state = state;
                BoxTipScreen.CurrentBoxType = BoxType.Task;
                BoxTipScreen.IsActive = true;
            }
        }

        /// <summary>
        /// With room for another chest, the stage chest is granted and the win screen plays its box
        /// animation. The main screen's chest count is updated, and the leaderboard's input lock is
        /// released.
        /// </summary>
        public void GetBoxAtWin(int stageId)
        {
            if (TaskManager.Instance.data.treasureChestsItems.Count < 3)
            {
                AddStageBoxData(stageId);
                WinScreenViewModel WinScreen = (WinScreenViewModel)Instance.GetLeaderboardScreenSubScreen(typeof(WinScreenViewModel));
                WinScreen.ExecuteGetBoxCmd();
                MainScreenViewModel MainScreen = (MainScreenViewModel)Instance.GetMenuScreenViewModel(typeof(MainScreenViewModel));
                MainScreen.GBoxCount = TaskManager.Instance.data.treasureChestsItems.Count();
                LeaderboardScreenViewModel LeaderboardScreen = (LeaderboardScreenViewModel)Instance.GetMenuScreenViewModel(typeof(LeaderboardScreenViewModel));
                LeaderboardScreen.ReceiveEventLock = false;
                LeaderboardScreen.CanReceiveEvent = true;
            }
            else
            {
                // When the chests are full, the leaderboard is hidden and the background darkened.
                // After 0.8 s, the box tip screen opens with the same slot-state rule as
                // GetBoxAtTask, plus the stage id.
                MenuCommonScreenViewModel LeaderboardScreen = Instance.GetMenuScreenViewModel(typeof(LeaderboardScreenViewModel));
                LeaderboardScreen.IsActive = false;
                ActiveBlackBGCmd act = new ActiveBlackBGCmd();
                act.IsActive = true;
                act.ScreenType = typeof(BoxTipScreenViewModel);
                Publish(act);
                Observable.Timer(System.TimeSpan.FromSeconds(0.8f)).Subscribe<long>(_ =>
                {
                    CenterScreenViewModel CenterScreen = (CenterScreenViewModel)Instance.GetMenuScreenViewModel(typeof(CenterScreenViewModel));
                    RoleScreenViewModel RoleScreen = null;
                    for (int i = 0; i < CenterScreen.CenterScreens.Count; i++)
                    {
                        if (CenterScreen.CenterScreens[i].GetType() == typeof(RoleScreenViewModel))
                        {
                            RoleScreen = CenterScreen.CenterScreens[i] as RoleScreenViewModel;
                            RoleScreen.ExecuteRefreshBox();
                        }
                    }
                    OpenBoxState state = OpenBoxState.HaveBoxNotOpen;
                    for (int i = 0; i < RoleScreen.OpenBoxItemCollection.Count; i++)
                    {
                        if (RoleScreen.OpenBoxItemCollection[i].OpenBoxItemState == OpenBoxState.OpenComplete)
                        {
                            state = OpenBoxState.OpenComplete;
                        }
                        else if (RoleScreen.OpenBoxItemCollection[i].OpenBoxItemState == OpenBoxState.OpenNotComplete)
                        {
                            state = OpenBoxState.OpenNotComplete;
                        }
                    }
                    BoxTipScreenViewModel BoxTipScreen = (BoxTipScreenViewModel)GetMenuScreenViewModel(typeof(BoxTipScreenViewModel));
                    BoxTipScreen.CurrentBoxType = BoxType.Stage;
                    BoxTipScreen.state = state;
                    BoxTipScreen.StageId = stageId;
                    BoxTipScreen.IsActive = true;
                });
            }
        }

        /// <summary>
        /// Slots are filled in index order, so each slot below OwnBoxCount holds a box.
        /// </summary>
        public bool GetBoxItemHaveBox(int index)
        {
            return (index < OpenBoxManager.Instance.OwnBoxCount);
        }

        /// <summary>
        /// Writes the per-slot flag for indices 0–2, then clears that slot's opening flag for any
        /// index.
        /// </summary>
        public void SetBoxItemHaveBox(int index, bool isHave)
        {
            switch (index)
            {
                case 0:
                    dataService.UserCommonInfo.HaveBox1 = isHave;
                    break;

                case 1:
                    dataService.UserCommonInfo.HaveBox2 = isHave;
                    break;

                case 2:
                    dataService.UserCommonInfo.HaveBox3 = isHave;
                    break;
            }
            SetOpenBoxIsOpening(index, false);
        }

        /// <summary>
        /// Returns the center screen's sub-screen whose runtime type is exactly the given type, or
        /// null when either the center screen or the sub-screen is absent.
        /// </summary>
        public CenterCommonScreenViewModel GetCenterScreenSubScreen(System.Type type)
        {
            CenterScreenViewModel center = (CenterScreenViewModel)GetMenuScreenViewModel(typeof(CenterScreenViewModel));
            if (center == null)
            {
                return null;
            }
            for (int i = 0; i < center.CenterScreens.Count; i++)
            {
                if (center.CenterScreens[i].GetType() == type)
                {
                    return center.CenterScreens[i];
                }
            }
            return null;
        }

        /// <summary>
        /// StartScreenViewModel selects the start sub-screen. Any other type, including unrelated
        /// ones, returns the win sub-screen.
        /// </summary>
        public LeaderboardRightScreenViewModel GetLeaderboardScreenSubScreen(System.Type type)
        {
            LeaderboardScreenViewModel center = (LeaderboardScreenViewModel)GetMenuScreenViewModel(typeof(LeaderboardScreenViewModel));
            if (center == null)
            {
                return null;
            }
            if (type == typeof(StartScreenViewModel))
            {
                return center.StartScreen;
            }
            return center.WinScreen;
        }

        /// <summary>
        /// Walks MenuRoot.Screens from last to first and stops at the first active screen. That
        /// screen gets a quit command only if it accepts input; otherwise the back action is
        /// swallowed.
        /// </summary>
        public void GameBackAction()
        {
            for (int i = 1; i <= MenuRoot.Screens.Count; i++)
            {
                if (MenuRoot.Screens[MenuRoot.Screens.Count - i].IsActive)
                {
                    if (MenuRoot.Screens[MenuRoot.Screens.Count - i].CanReceiveEvent)
                    {
                        MenuRoot.Screens[MenuRoot.Screens.Count - i].ExecuteQuitScreenCmd();
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Built once from the "TimeCN" field of each push-table entry that has one, then sorted
        /// ascending. Configuration loaded later is not re-read.
        /// </summary>
        private List<int> AdsTicketPushTableList
        {
            get
            {
                if (this.adsTicketPushTableList == null)
                {
                    this.adsTicketPushTableList = new List<int>();
                    var jarray = dataService.GeneralInfo.AdsTicketPushTable.ToArray();
                    for (int i = 0; i < jarray.Length; i++)
                    {
                        var jtoken = jarray[i];
                        if (jtoken != null && jtoken["TimeCN"] != null)
                        {
                            this.adsTicketPushTableList.Add(jtoken["TimeCN"].Value<int>());
                        }
                    }
                    this.adsTicketPushTableList.Sort();
                    Debug.Log("<color=yellow>delay电影票出现的时间点</color>" + adsTicketPushTableList);
                }
                return this.adsTicketPushTableList;
            }
        }

        /// <summary>
        /// Returns -1 when a free ad ticket can be claimed now, or otherwise the seconds until one
        /// can. Days are compared by the whole-day part of the OLE automation date.
        /// </summary>
        public int WatchAdsGetTicketRemainTime()
        {
            DateTime lastFreeTicketGetTime = DataService.instance.FromStringToDateTime(dataService.UserCommonInfo.LastGetFreeTicketTime);
            DateTime currentmTime = timeService.GetCurrentTime();
            int cd = -1;
            int hourtag = currentmTime.Hour;
            if ((int)lastFreeTicketGetTime.ToOADate() - (int)currentmTime.ToOADate() < 0)  //不在同一天
            {
                bool isRuleOut = false;
                // Any push hour later than the last claim's hour, or any push hour already passed
                // today, makes a ticket available.
                for (int i = 0; i < this.AdsTicketPushTableList.Count; i++)                 //判断上次领取时间是最后一次电影票出现后或前
                {
                    var time = this.AdsTicketPushTableList[i];
                    if (time > lastFreeTicketGetTime.Hour)
                    {
                        cd = -1;
                        isRuleOut = true;
                        break;
                    }
                    if (hourtag > time)
                    {
                        cd = -1;
                        isRuleOut = true;
                        break;
                    }
                }
                // This point is reached only when every push hour is at or before the last claim's
                // hour and now is at or before every push hour. The wait is then until today's
                // first push. For example, with hours [12,20], a claim yesterday at 21:00 and now
                // 10:30:00, avaTime is 2 and the result is 7200 − 1800 = 5400 s.
                if (!isRuleOut)                                                             //若上次领取时间是最后一次电影票出现前则较今日第一次电影票出现时间
                {
                    int avaTime = int.MaxValue;
                    for (int i = 0; i < this.AdsTicketPushTableList.Count; i++)
                    {
                        if (this.AdsTicketPushTableList[i] - hourtag < avaTime)
                        {
                            avaTime = this.AdsTicketPushTableList[i] - hourtag;
                        }
                    }
                    cd = avaTime * 3600 - currentmTime.Minute * 60 - currentmTime.Second;
                }
            }
            else if ((int)lastFreeTicketGetTime.ToOADate() - (int)currentmTime.ToOADate() == 0)
            {
                // For a claim earlier today, the loop runs over ascending hours. The first push
                // still ahead of now sets the countdown. Otherwise, a push that came after the
                // claim makes a ticket available. Past the last entry, the countdown is to
                // tomorrow's first push.
                for (int i = 0; i < this.AdsTicketPushTableList.Count; i++)                  //判断上次领取时间是最后一次电影票出现后或前
                {
                    var time = this.AdsTicketPushTableList[i];
                    if (time > hourtag)
                    {
                        // For example, with hours [12,20], a claim at 13:00 and now 15:10:00: hour
                        // 12 matches neither test, and hour 20 gives 72000 − 54600 = 17400 s.
                        cd = time * 3600 - (int)currentmTime.TimeOfDay.TotalSeconds;
                        break;
                    }
                    if (time > lastFreeTicketGetTime.Hour)
                    {
                        cd = -1;
                        break;
                    }
                    if (i == this.AdsTicketPushTableList.Count - 1)
                    {
                        // For example, with hours [12,20], a claim at 21:00 and now 22:00:00, the
                        // result is 43200 + 86400 − 79200 = 50400 s until 12:00 tomorrow.
                        cd = (3600 * this.AdsTicketPushTableList[0] + 86400) - (currentmTime.Hour * 3600 + currentmTime.Minute * 60 + currentmTime.Second);
                    }
                }
            }
            return cd;
        }

        /// <summary>
        /// Forwards the active flag to the main screen's collection tip effect.
        /// </summary>
        public override void RequestCollectingGameTipCommandHandler(RequestCollectingGameTipCommand data)
        {
            base.RequestCollectingGameTipCommandHandler(data);
            MainScreenViewModel m = (MainScreenViewModel)GetMenuScreenViewModel(typeof(MainScreenViewModel));
            m.ExecuteShowCollectionTipEffect(data.IsActive);
        }

        /// <summary>
        /// Pairs the claimable flag with the raw countdown, so callers get both from one
        /// computation.
        /// </summary>
        public UniRx.Tuple<bool, int> GetCanWatchAdsGetTicketAndRemainTime()
        {
            int cd = WatchAdsGetTicketRemainTime();
            bool isCanWatch = cd < 0;
            return new UniRx.Tuple<bool, int>(isCanWatch, cd);
        }

        /// <summary>
        /// True exactly when the countdown is negative.
        /// </summary>
        public bool CanWatchAdsGetTicket()
        {
            int remianTime = WatchAdsGetTicketRemainTime();
            if (remianTime < 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Runs the post-bind initialisation on every top-level screen and every center sub-screen,
        /// then initialises the helper services. GameStartComplete is set last, and only after it
        /// is set will focus changes start friend polling.
        /// </summary>
        public void GameStartBindScreens()
        {
            for (int i = 0; i < Screens.Count; i++)
            {
                Screens[i].ExecuteInitScreenAfterBindCmd();
            }
            CenterScreenViewModel CenterScreen = (CenterScreenViewModel)GetMenuScreenViewModel(typeof(CenterScreenViewModel));
            for (int i = 0; i < CenterScreen.CenterScreens.Count; i++)
            {
                CenterScreen.CenterScreens[i].ExecuteInitScreenAfterBindCmd();
            }
            BubbleUIService.Instance.InitBubbleUIService();
            CompoundManager.Instance.InitPropUseState();
            OpenBoxManager.Instance.InitData();
            CNPayUIService.Instance.RegistKunPluginCallBack();
            GameStartComplete = true;
        }

        /// <summary>
        /// Startup order: fix the main screen as current, refresh it, show any pending stage-skin
        /// unlock, start the task UI, then clear the bubble flag before polling friend life so the
        /// first poll is not blocked.
        /// </summary>
        public void ShowMenuUIAtGameStart()
        {
            RequestMenuScreenCommand sc = new RequestMenuScreenCommand();
            sc.ScreenType = typeof(MainScreenViewModel);
            sc.IsFixed = true;
            Publish(sc);
            GetMenuScreenViewModel(typeof(MainScreenViewModel)).ExecuteRefreshScreenCmd();
            ShowUnLockNewStageAtStart();
            Publish(new RequestInitTaskUIService());
            ResetReceivePhysicalWaitingData();
            RequestReceivePhysicalCount();
        }

        /// <summary>
        /// Counts the active screens in the cached snapshot.
        /// </summary>
        public int GetCurrentOpenScreenCount()
        {
            int count = 0;
            for (int i = 0; i < Screens.Count; i++)
            {
                if (Screens[i].IsActive)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Does nothing, and never invokes callBack, while another ad is playing. If no ad is
        /// ready, it shows the LOC_AdsMore tip and reports false.
        /// </summary>
        public void PlayAds(string index, Action<bool> callBack, Action<string> AdsPrepareAnalytics = null, Action<string> AdsCompleteAnalytics = null)
        {
            if (!sylalia.PogoAdsX.IsPlayingAds)
            {
                if (sylalia.PogoAdsX.Instance.IsReady())
                {
                    sylalia.PogoAdsX.IsPlayingAds = true;
                    // Clears the playing flag after 30 s in case the ad's completion callback
                    // never arrives. The callback disposes this timer when it does arrive.
                    var t = Observable.Timer(System.TimeSpan.FromSeconds(30D)).Subscribe(_ =>
                    {
                        sylalia.PogoAdsX.IsPlayingAds = false;
                    });
                    var CurrentReadyAds = sylalia.PogoAdsX.Instance.CurrentReadyAds;
                    if (AdsPrepareAnalytics != null)
                    {
                        AdsPrepareAnalytics(CurrentReadyAds);
                    }
                    // The ad chosen when playback started is passed to both analytics hooks, so
                    // the prepare and complete reports name the same ad.
                    sylalia.PogoAdsX.Instance.Show(CurrentReadyAds, index, b =>
                    {
                        callBack(b);
                        if (AdsCompleteAnalytics != null)
                        {
                            AdsCompleteAnalytics(CurrentReadyAds);
                        }
                        sylalia.PogoAdsX.IsPlayingAds = false;
                        t.Dispose();
                    });
                }
                else
                {
                    Instance.OpenTipScreen("LOC_AdsMore");
                    callBack(false);
                }
            }
        }

        /// <summary>
        /// Initialises the ad provider, then polls every 30 s with no end: it re-initialises while
        /// nothing is ready and raises AdsCallBackEvent(true) on each tick while an ad is ready.
        /// </summary>
        public void InitAds()
        {
            sylalia.PogoAdsX.Instance.Init();
            Observable.Interval(TimeSpan.FromSeconds(30D)).Subscribe(_ =>
            {
                if (!sylalia.PogoAdsX.Instance.IsReady())
                {
                    sylalia.PogoAdsX.Instance.Init();
                }
                else
                {
                    AdsCallBackEvent(true);
                }
            });
        }

        /// <summary>
        /// Disposes dailyAdsTimer only when it holds a subscription.
        /// </summary>
        public void CancelDailyAdsTimer()
        {
            if (dailyAdsTimer != null)
            {
                dailyAdsTimer.Dispose();
            }
        }
        /// <summary>
        /// Fires the callback at once if a ticket is claimable. Otherwise it registers a
        /// "delayAdsTimer" entry, passing CanWatchAdsGetTicket as the check and the callback as the
        /// action.
        /// </summary>
        public void DailyAdsTimer(Action<bool> active)
        {
            if (CanWatchAdsGetTicket())
            {
                active(true);
            }
            else
            {
                timeService.AddTimerAction("delayAdsTimer", new TimerAction(() =>
                {
                    return CanWatchAdsGetTicket();
                }, () =>
                {
                    active(true);
                }));
            }
        }

        /// <summary>
        /// The wait time is set before the animation flag. The displayed count is refreshed from
        /// user data whether or not an animation is requested. Unlisted types change nothing.
        /// </summary>
        public void RefreshMainScreenDataAndPlayAnim(FlyObjectType type, double waitTime = 0, bool needAnim = true)
        {
            MainScreenViewModel MainScreen = (MainScreenViewModel)GetMenuScreenViewModel(typeof(MainScreenViewModel));
            switch (type)
            {
                case FlyObjectType.Ticket:
                    if (needAnim)
                    {
                        MainScreen.TicketWaitTime = waitTime;
                        MainScreen.NeedPlayTicketAnim = true;
                    }
                    MainScreen.GACount = dataService.UserCommonInfo.GA3;

                    break;
                case FlyObjectType.HeartProp:
                    if (needAnim)
                    {
                        MainScreen.HeartWaitTime = waitTime;
                        MainScreen.NeedPlayHeartAnim = true;
                    }
                    MainScreen.GBCount = dataService.UserCommonInfo.GB3;

                    break;
                case FlyObjectType.Tower:
                    if (needAnim)
                    {
                        MainScreen.TowerWaitTime = waitTime;
                        MainScreen.NeedPlayTowerAnim = true;
                    }
                    MainScreen.GCCount = dataService.UserCommonInfo.GC3;

                    break;
                case FlyObjectType.CP:
                    if (needAnim)
                    {
                        MainScreen.CPWaitTime = waitTime;
                        MainScreen.PlayGPTextAnim = true;
                    }
                    MainScreen.CP = dataService.UserCommonInfo.Physical;

                    break;
                case FlyObjectType.CD:
                    if (needAnim)
                    {
                        MainScreen.CDWaitTime = waitTime;
                        MainScreen.PlayGDTextAnim = true;
                    }
                    MainScreen.CD = dataService.UserCommonInfo.Diamond;

                    break;
            }
        }

        /// <summary>
        /// If the tutorial reward was already taken, the menu is cleared under a mask, and after
        /// 0.5 s the level select map and the fixed main screen return and the mask closes.
        /// Otherwise, the HUD stops taking input, its progress is set to 6, and 0.8 s later the box
        /// flies, the map opens with no menu screen, and the tutorial box animation continues.
        /// </summary>
        public void TryShowOpenBoxTutorial()
        {
            if (TutorialTC.My.IsAlreadyGet())
            {
                Publish(new OpenMaskCommand());
                var sc = new RequestMenuScreenCommand();
                sc.ScreenType = null;
                Publish(sc);
                Observable.Timer(System.TimeSpan.FromSeconds(0.5f)).Subscribe<long>(_ =>
                {
                    var map = new RequestMapScreenCommand();
                    map.ScreenType = typeof(LevelSelectScreenViewModel);
                    Publish(map);
                    RequestMenuScreenCommand rs = new RequestMenuScreenCommand();
                    rs.ScreenType = typeof(MainScreenViewModel);
                    rs.IsFixed = true;
                    Publish(rs);
                    Publish(new CloseMaskCommand());
                });
            }
            else
            {
                GameHudScreenViewModel gameHudScreen = (GameHudScreenViewModel)GetMenuScreenViewModel(typeof(GameHudScreenViewModel));
                gameHudScreen.CanReceiveEvent = false;
                gameHudScreen.LevelProgress = 6;
                Observable.Timer(System.TimeSpan.FromSeconds(0.8f)).Subscribe<long>(_ =>
                {
                    gameHudScreen.ExecuteFlyBoxAtTutorialCmd();
                    var map = new RequestMapScreenCommand();
                    map.ScreenType = typeof(LevelSelectScreenViewModel);
                    Publish(map);
                    RequestMenuScreenCommand rs = new RequestMenuScreenCommand();
                    rs.ScreenType = null;
                    Publish(rs);
                    TutorialOpenBoxController.GetInstance.AddTutorialOpenBoxAnimContinus();
                });
            }


        }

        /// <summary>
        /// The order of writes differs by direction. Locking writes the input flags first and then
        /// engages the locks. Unlocking releases the locks first and then writes the flags.
        /// </summary>
        public void SetMainScreenAndLevelSelectScreenReceiveEvent(bool canReceive, bool ReceiveLock)
        {
            MainScreenViewModel MainScreen = (MainScreenViewModel)(GetMenuScreenViewModel(typeof(MainScreenViewModel)));
            LevelSelectScreenViewModel LevelSelectScreen = (LevelSelectScreenViewModel)(MapService.Instence.GetMapScreenViewModel(typeof(LevelSelectScreenViewModel)));
            if (ReceiveLock == true)
            {
                MainScreen.CanReceiveEvent = canReceive;
                LevelSelectScreen.CanReceiveRaycasts = canReceive;
                MainScreen.ReceiveEventLock = true;
                LevelSelectScreen.ReceiveLock = true;
            }
            else
            {
                MainScreen.ReceiveEventLock = false;
                LevelSelectScreen.ReceiveLock = false;
                MainScreen.CanReceiveEvent = canReceive;
                LevelSelectScreen.CanReceiveRaycasts = canReceive;
            }
        }

        /// <summary>
        /// OwnAllSanilSkin makes this a one-time grant. The flag is set before the skins are added.
        /// </summary>
        public void GetShopAllSkin()
        {
            if (!dataService.UserCommonInfo.OwnAllSanilSkin)
            {
                dataService.UserCommonInfo.OwnAllSanilSkin = true;
                AddAllShopSkinToPlayer();
            }
        }

        /// <summary>
        /// Grants every shell id in the price table except the -1 entries.
        /// </summary>
        public void AddAllShopSkinToPlayer()
        {
            for (int i = 0; i < this.dataService.GeneralInfo.ShellPriceTable.Count; i++)
            {
                int id = this.dataService.GeneralInfo.ShellPriceTable[i]["shell_id"].Value<int>();
                if (id != -1)
                {
                    SnailSkinUIService.Instance.TryGetNewSnailSkin(id);
                }
            }
        }

        /// <summary>
        /// Reports whether the recording plugin supports recording on this device.
        /// </summary>
        public bool CurrentDiveceSupportEveryPlay
        {
            get
            {
                return Everyplay.IsRecordingSupported();
            }
        }

        /// <summary>
        /// Clears the bubble flag so the next RequestReceivePhysicalCount can send again.
        /// </summary>
        public void ResetReceivePhysicalWaitingData()
        {
            this.WaitingShowBubble = false;
        }

        public bool WaitingShowBubble
        {
            get
            {
                return this.waitingShowBubble;
            }
            set
            {
                this.waitingShowBubble = value;
            }
        }

        public int BeforeRefreshDataCount
        {
            get
            {
                return this.beforeRefreshDataCount;
            }

            set
            {
                this.beforeRefreshDataCount = value;
            }
        }

        /// <summary>
        /// Polls only when no bubble is pending and the player has a FacebookId. The
        /// friends-to-receive count is taken before the request, so the success callback can detect
        /// new entries.
        /// </summary>
        public void RequestReceivePhysicalCount()
        {
            if (!this.WaitingShowBubble && !string.IsNullOrEmpty(this.dataService.UserCommonInfo.FacebookId))
            {
                BeforeRefreshDataCount = this.friendService.FriendData.FriendsForReceive == null ? 0 : this.friendService.FriendData.FriendsForReceive.Count;
                Debug.Log("<color=yellow>ReceivePhysicalCount</color>" + "BeforeRefreshDataCount=" + BeforeRefreshDataCount);
                Publish(new OpenFriendSystemCommand());
                GetFriendsLifeGotFromCommand request = new GetFriendsLifeGotFromCommand();
                request.SuccessCallback = new Action(() =>
                {
                    int currentCount = this.friendService.FriendData.FriendsForReceive == null ? 0 : this.friendService.FriendData.FriendsForReceive.Count;
                    Debug.Log("<color=yellow>ReceivePhysicalCount</color>" + "currentCount=" + currentCount);
                    Debug.Log("<color=yellow>ReceivePhysicalCount</color>" + "BeforeRefreshDataCount=" + BeforeRefreshDataCount);

                    // Growth raises the bubble flag. For example, a count of 2 before and 4 after
                    // sets it, and the baseline becomes 4. A drop or no change leaves the flag as
                    // it was.
                    if (currentCount > this.BeforeRefreshDataCount)
                    {
                        this.WaitingShowBubble = true;
                    }
                    BeforeRefreshDataCount = this.friendService.FriendData.FriendsForReceive == null ? 0 : this.friendService.FriendData.FriendsForReceive.Count;
                });
                Publish(request);
            }
        }

        /// <summary>
        /// A regained focus (true) triggers a friend-life poll, but only after GameStartBindScreens
        /// has finished. Losing focus does nothing.
        /// </summary>
        private void OnApplicationFocus(bool focusStatus)
        {
            if (focusStatus)
            {
                if (this.GameStartComplete)
                {
                    RequestReceivePhysicalCount();
                }
            }
        }

        public delegate void AdsCallBackHandler(bool haveAds);

        public delegate void ChangeLanguageHandler();

        public delegate void ChangePlayerHandler();

        /// <summary>
        /// Now stores the current file time as the slot's start; Zero stores "0".
        /// </summary>
        public enum OpenBoxStartTimeType
        {
            Now,
            Zero
        }

        public delegate void OpenedScreenCountChanged(int count);
    }
}
