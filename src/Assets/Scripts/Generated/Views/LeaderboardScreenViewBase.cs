/*
 * Connects a leaderboard screen view to its LeaderboardScreenViewModel under uFrame MVVM.
 * Inspector-only serialized fields hold starting values, and InitializeViewModel copies them into
 * the view model, turning referenced screen views into their view models. Bind then subscribes
 * empty virtual handlers to selected view model properties and commands; each subscription has its
 * own _Bind switch, and some property subscriptions also take an "only when changed" switch. The
 * Execute methods go the other way: they push command objects into the view model's command
 * streams, with the view model as Sender. Subclasses override the handlers and call the invokers.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;


using uFrame.IOC;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;
namespace RenleDor.AEX
{
    /// <summary>
    /// Base view for the leaderboard screen. It adds leaderboard bindings and invokers on top of
    /// MenuCommonScreenView. The handlers here do nothing, so behaviour comes from a subclass that
    /// overrides them.
    /// </summary>
    public class LeaderboardScreenViewBase : MenuCommonScreenView
    {
        // Properties
                
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public string _LevelName;
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public int _LevelStarCount;
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public int _LevelScore;
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public int _FriendRank;
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public int _ServiceRank;
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public bool _IsLoading;
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public bool _IsLoadingUp;
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public bool _IsLoadingDown;
        /// <summary>
        /// Scene views, not view models. InitializeViewModel asks ViewService for each view's view
        /// model and casts it with "as". A view whose model is not the expected screen type
        /// therefore leaves the property null instead of throwing.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public uFrame.MVVM.ViewBase _WinScreen;
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public uFrame.MVVM.ViewBase _LoseScreen;
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public uFrame.MVVM.ViewBase _StartScreen;
        /// <summary>
        /// Copied as is into vm.CurrentScreenType. It is a System.Type value, not a view reference,
        /// so no ViewService lookup is involved.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public System.Type _CurrentScreenType;
        /// <summary>
        /// Last of the starting values. GUIAnimationFlag is bound below but has no starting-value
        /// field here, so InitializeViewModel never seeds it.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public bool _SuccessLinkFacebook;

        // Fields
        
        [UFToggleGroup("LeaderBoardLockSelf")]
        [HideInInspector]
        public bool _BindLeaderBoardLockSelf = true;
        /// <summary>
        /// Passed as the third argument to BindProperty for IsLoading. FormerlySerializedAs lets
        /// Unity load values saved under the older lower-case "onlyWhenChanged" name, so renaming
        /// the field again without keeping that attribute would drop scene data already saved.
        /// </summary>
        [FormerlySerializedAs("_IsLoadingonlyWhenChanged")]
        [SerializeField]
        [HideInInspector]
        [UFGroup("IsLoading")]
        protected bool _IsLoadingOnlyWhenChanged;
        /// <summary>
        /// Default true. When cleared in the inspector, Bind skips the IsLoading subscription, so
        /// IsLoadingChanged is never called. The other _Bind flags work the same way for their own
        /// property or command.
        /// </summary>
        [UFToggleGroup("IsLoading")]
        [HideInInspector]
        public bool _BindIsLoading = true;
        [FormerlySerializedAs("_IsLoadingDownonlyWhenChanged")]
        [SerializeField]
        [HideInInspector]
        [UFGroup("IsLoadingDown")]
        protected bool _IsLoadingDownOnlyWhenChanged;
        [UFToggleGroup("IsLoadingDown")]
        [HideInInspector]
        public bool _BindIsLoadingDown = true;
        [FormerlySerializedAs("_IsLoadingUponlyWhenChanged")]
        [SerializeField]
        [HideInInspector]
        [UFGroup("IsLoadingUp")]
        protected bool _IsLoadingUpOnlyWhenChanged;
        [UFToggleGroup("IsLoadingUp")]
        [HideInInspector]
        public bool _BindIsLoadingUp = true;
        [FormerlySerializedAs("_SuccessLinkFacebookonlyWhenChanged")]
        [SerializeField]
        [HideInInspector]
        [UFGroup("SuccessLinkFacebook")]
        protected bool _SuccessLinkFacebookOnlyWhenChanged;
        [UFToggleGroup("SuccessLinkFacebook")]
        [HideInInspector]
        public bool _BindSuccessLinkFacebook = true;
        /// <summary>
        /// Command switches have no "only when changed" partner. BindCommandExecuted takes only the
        /// command stream and the handler.
        /// </summary>
        [UFToggleGroup("LeaderBoardRightSwitchCmd")]
        [HideInInspector]
        public bool _BindLeaderBoardRightSwitchCmd = true;
        [UFToggleGroup("UpdateLeaderboardData")]
        [HideInInspector]
        public bool _BindUpdateLeaderboardData = true;
        /// <summary>
        /// Controls the third BindProperty argument for GUIAnimationFlagProperty. That property's
        /// handler takes a string, unlike the bool and int properties around it.
        /// </summary>
        [FormerlySerializedAs("_GUIAnimationFlagonlyWhenChanged")]
        [SerializeField]
        [HideInInspector]
        [UFGroup("GUIAnimationFlag")]
        protected bool _GUIAnimationFlagOnlyWhenChanged;
        [UFToggleGroup("GUIAnimationFlag")]
        [HideInInspector]
        public bool _BindGUIAnimationFlag = true;
        [UFToggleGroup("CreateLeaderboardAroundListCmd")]
        [HideInInspector]
        public bool _BindCreateLeaderboardAroundListCmd = true;
        [FormerlySerializedAs("_FriendRankonlyWhenChanged")]
        [SerializeField]
        [HideInInspector]
        [UFGroup("FriendRank")]
        protected bool _FriendRankOnlyWhenChanged;
        [UFToggleGroup("FriendRank")]
        [HideInInspector]
        public bool _BindFriendRank = true;
        [FormerlySerializedAs("_ServiceRankonlyWhenChanged")]
        [SerializeField]
        [HideInInspector]
        [UFGroup("ServiceRank")]
        protected bool _ServiceRankOnlyWhenChanged;
        [UFToggleGroup("ServiceRank")]
        [HideInInspector]
        public bool _BindServiceRank = true;
        /// <summary>
        /// Each command switch listed here matches one BindCommandExecuted call in Bind. Commands
        /// that only have Execute invokers, such as ClickPlayButtonCmd or LinkFacebookCmd, have no
        /// switch because this view never listens to them.
        /// </summary>
        [UFToggleGroup("CreateLeaderboardFriendListCmd")]
        [HideInInspector]
        public bool _BindCreateLeaderboardFriendListCmd = true;
        [UFToggleGroup("RefreshScreenCmd")]
        [HideInInspector]
        public bool _BindRefreshScreenCmd = true;
        [UFToggleGroup("ClearLeaderboardDataCmd")]
        [HideInInspector]
        public bool _BindClearLeaderboardDataCmd = true;
        [UFToggleGroup("RefreshLeaderboardHaveShowedCmd")]
        [HideInInspector]
        public bool _BindRefreshLeaderboardHaveShowedCmd = true;
        [UFToggleGroup("QuickFoldLeaderboardCmd")]
        [HideInInspector]
        public bool _BindQuickFoldLeaderboardCmd = true;
        [UFToggleGroup("UnfoldLeaderboardWithAnimCmd")]
        [HideInInspector]
        public bool _BindUnfoldLeaderboardWithAnimCmd = true;
        [UFToggleGroup("GetOneOtherPlayerRecordButtonPosCmd")]
        [HideInInspector]
        public bool _BindGetOneOtherPlayerRecordButtonPosCmd = true;
        [UFToggleGroup("ClearFriendDataCmd")]
        [HideInInspector]
        public bool _BindClearFriendDataCmd = true;
        [UFToggleGroup("ClearServiceDataCmd")]
        [HideInInspector]
        public bool _BindClearServiceDataCmd = true;
        [UFToggleGroup("ShowLeaderboardSelfOrTopButtonCmd")]
        [HideInInspector]
        public bool _BindShowLeaderboardSelfOrTopButtonCmd = true;
        
        /// <summary>
        /// Returns the base identifier unchanged; the override adds nothing of its own.
        /// </summary>
        public override string DefaultIdentifier
        {
            get { return base.DefaultIdentifier; }
        }
        /// <summary>
        /// Names the view model type this view expects. The casts in LeaderboardScreen and
        /// InitializeViewModel rely on the bound view model really being a
        /// LeaderboardScreenViewModel.
        /// </summary>
        public override Type ViewModelType
        {
            get { return typeof(LeaderboardScreenViewModel); }
        }
        /// <summary>
        /// Typed access to ViewModelObject. A direct cast throws InvalidCastException if another
        /// view model type is attached, and a null ViewModelObject gives null. Every Bind call and
        /// Execute method therefore depends on it.
        /// </summary>
        public LeaderboardScreenViewModel LeaderboardScreen
        {
            get { return (LeaderboardScreenViewModel)this.ViewModelObject; }
        }
        protected override void InitializeViewModel(ViewModel model)
        {
            // Base initialization runs first, so any property that both the base class and this
            // class set ends up with the value set here.
            base.InitializeViewModel(model);
            // The model is cast once, up front. A model of the wrong type fails here before any
            // field is copied.
            var vm = (LeaderboardScreenViewModel)model;
            vm.LevelName = this._LevelName;
            vm.LevelStarCount = this._LevelStarCount;
            vm.LevelScore = this._LevelScore;
            vm.FriendRank = this._FriendRank;
            vm.ServiceRank = this._ServiceRank;
            vm.IsLoading = this._IsLoading;
            vm.IsLoadingUp = this._IsLoadingUp;
            vm.IsLoadingDown = this._IsLoadingDown;
            // The null check skips the ViewService lookup when no view is assigned. Example: with
            // _WinScreen empty, vm.WinScreen becomes null. With a view whose model is some other
            // type, "as" also gives null.
            vm.WinScreen = this._WinScreen == null ? null : ViewService.FetchViewModel(this._WinScreen) as WinScreenViewModel;
            vm.LoseScreen = this._LoseScreen == null ? null : ViewService.FetchViewModel(this._LoseScreen) as LoseScreenViewModel;
            vm.StartScreen = this._StartScreen == null ? null : ViewService.FetchViewModel(this._StartScreen) as StartScreenViewModel;
            // Plain value fields are copied directly. Unlike the three screen references, they
            // need no lookup.
            vm.CurrentScreenType = this._CurrentScreenType;
            vm.SuccessLinkFacebook = this._SuccessLinkFacebook;
        }
        /// <summary>
        /// Subscribes the virtual handlers. It reads LeaderboardScreen on every line, so a view
        /// model must already be attached before Bind runs.
        /// </summary>
        public override void Bind()
        {
            // The base class bindings are set up before this screen adds its own.
            base.Bind();
            // Command bindings call the handler after the command is executed on the view model.
            // No value is replayed for them.
            if (_BindLeaderBoardLockSelf) this.BindCommandExecuted<LeaderBoardLockSelfCommand>(LeaderboardScreen.LeaderBoardLockSelf, LeaderBoardLockSelfExecuted);
            // Property bindings pass the new value to the handler. The third argument is the
            // matching serialized OnlyWhenChanged switch, which is false unless set in the
            // inspector.
            if (_BindIsLoading) this.BindProperty(LeaderboardScreen.IsLoadingProperty, IsLoadingChanged, _IsLoadingOnlyWhenChanged);
            if (_BindIsLoadingDown) this.BindProperty(LeaderboardScreen.IsLoadingDownProperty, IsLoadingDownChanged, _IsLoadingDownOnlyWhenChanged);
            if (_BindIsLoadingUp) this.BindProperty(LeaderboardScreen.IsLoadingUpProperty, IsLoadingUpChanged, _IsLoadingUpOnlyWhenChanged);
            if (_BindSuccessLinkFacebook) this.BindProperty(LeaderboardScreen.SuccessLinkFacebookProperty, SuccessLinkFacebookChanged, _SuccessLinkFacebookOnlyWhenChanged);
            if (_BindLeaderBoardRightSwitchCmd) this.BindCommandExecuted<LeaderBoardRightSwitchCmdCommand>(LeaderboardScreen.LeaderBoardRightSwitchCmd, LeaderBoardRightSwitchCmdExecuted);
            if (_BindUpdateLeaderboardData) this.BindCommandExecuted<UpdateLeaderboardDataCommand>(LeaderboardScreen.UpdateLeaderboardData, UpdateLeaderboardDataExecuted);
            // GUIAnimationFlagProperty is bound with a string handler. The property itself is
            // reached through LeaderboardScreen, though its starting value is not copied in
            // InitializeViewModel.
            if (_BindGUIAnimationFlag) this.BindProperty(LeaderboardScreen.GUIAnimationFlagProperty, GUIAnimationFlagChanged, _GUIAnimationFlagOnlyWhenChanged);
            if (_BindCreateLeaderboardAroundListCmd) this.BindCommandExecuted<CreateLeaderboardAroundListCmdCommand>(LeaderboardScreen.CreateLeaderboardAroundListCmd, CreateLeaderboardAroundListCmdExecuted);
            // The two rank bindings deliver ints to FriendRankChanged and ServiceRankChanged.
            // Their starting values come from _FriendRank and _ServiceRank.
            if (_BindFriendRank) this.BindProperty(LeaderboardScreen.FriendRankProperty, FriendRankChanged, _FriendRankOnlyWhenChanged);
            if (_BindServiceRank) this.BindProperty(LeaderboardScreen.ServiceRankProperty, ServiceRankChanged, _ServiceRankOnlyWhenChanged);
            if (_BindCreateLeaderboardFriendListCmd) this.BindCommandExecuted<CreateLeaderboardFriendListCmdCommand>(LeaderboardScreen.CreateLeaderboardFriendListCmd, CreateLeaderboardFriendListCmdExecuted);
            if (_BindRefreshScreenCmd) this.BindCommandExecuted<RefreshScreenCmdCommand>(LeaderboardScreen.RefreshScreenCmd, RefreshScreenCmdExecuted);
            if (_BindClearLeaderboardDataCmd) this.BindCommandExecuted<ClearLeaderboardDataCmdCommand>(LeaderboardScreen.ClearLeaderboardDataCmd, ClearLeaderboardDataCmdExecuted);
            if (_BindRefreshLeaderboardHaveShowedCmd) this.BindCommandExecuted<RefreshLeaderboardHaveShowedCmdCommand>(LeaderboardScreen.RefreshLeaderboardHaveShowedCmd, RefreshLeaderboardHaveShowedCmdExecuted);
            if (_BindQuickFoldLeaderboardCmd) this.BindCommandExecuted<QuickFoldLeaderboardCmdCommand>(LeaderboardScreen.QuickFoldLeaderboardCmd, QuickFoldLeaderboardCmdExecuted);
            if (_BindUnfoldLeaderboardWithAnimCmd) this.BindCommandExecuted<UnfoldLeaderboardWithAnimCmdCommand>(LeaderboardScreen.UnfoldLeaderboardWithAnimCmd, UnfoldLeaderboardWithAnimCmdExecuted);
            if (_BindGetOneOtherPlayerRecordButtonPosCmd) this.BindCommandExecuted<GetOneOtherPlayerRecordButtonPosCmdCommand>(LeaderboardScreen.GetOneOtherPlayerRecordButtonPosCmd, GetOneOtherPlayerRecordButtonPosCmdExecuted);
            if (_BindClearFriendDataCmd) this.BindCommandExecuted<ClearFriendDataCmdCommand>(LeaderboardScreen.ClearFriendDataCmd, ClearFriendDataCmdExecuted);
            if (_BindClearServiceDataCmd) this.BindCommandExecuted<ClearServiceDataCmdCommand>(LeaderboardScreen.ClearServiceDataCmd, ClearServiceDataCmdExecuted);
            // This is the last binding. Commands such as ClickPlayButtonCmd, LinkFacebookCmd,
            // UpdateLeaderBoardUpData, UpdateLeaderboardTopCmd and LeaderboardToPlayRecord are
            // never subscribed here, only raised by the invokers below.
            if (_BindShowLeaderboardSelfOrTopButtonCmd) this.BindCommandExecuted<ShowLeaderboardSelfOrTopButtonCmdCommand>(LeaderboardScreen.ShowLeaderboardSelfOrTopButtonCmd, ShowLeaderboardSelfOrTopButtonCmdExecuted);
        }
        #region Events
        /// <summary>
        /// Empty hook for LeaderBoardLockSelf. Every handler in this region does nothing until a
        /// subclass overrides it, and it is only called if its _Bind switch was set when Bind ran.
        /// </summary>
        public virtual void LeaderBoardLockSelfExecuted(LeaderBoardLockSelfCommand command)
        {
        }
        /// <summary>
        /// Receives the new IsLoading value. How often it fires for the same value depends on
        /// _IsLoadingOnlyWhenChanged.
        /// </summary>
        public virtual void IsLoadingChanged(bool arg1)
        {
        }
        public virtual void IsLoadingDownChanged(bool arg1)
        {
        }
        public virtual void IsLoadingUpChanged(bool arg1)
        {
        }
        /// <summary>
        /// Receives the new SuccessLinkFacebook value. It is seeded from _SuccessLinkFacebook, and
        /// this handler is the only listener this class attaches to it.
        /// </summary>
        public virtual void SuccessLinkFacebookChanged(bool arg1)
        {
        }
        public virtual void LeaderBoardRightSwitchCmdExecuted(LeaderBoardRightSwitchCmdCommand command)
        {
        }
        public virtual void UpdateLeaderboardDataExecuted(UpdateLeaderboardDataCommand command)
        {
        }
        /// <summary>
        /// String argument, matching the type of GUIAnimationFlagProperty.
        /// </summary>
        public virtual void GUIAnimationFlagChanged(string arg1)
        {
        }
        public virtual void CreateLeaderboardAroundListCmdExecuted(CreateLeaderboardAroundListCmdCommand command)
        {
        }
        /// <summary>
        /// Int argument carrying the friend rank value.
        /// </summary>
        public virtual void FriendRankChanged(int arg1)
        {
        }
        /// <summary>
        /// Int argument carrying the service rank value.
        /// </summary>
        public virtual void ServiceRankChanged(int arg1)
        {
        }
        /// <summary>
        /// Called after CreateLeaderboardFriendListCmd executes. Its command carries a ListProperty
        /// argument when raised through the matching invoker below.
        /// </summary>
        public virtual void CreateLeaderboardFriendListCmdExecuted(CreateLeaderboardFriendListCmdCommand command)
        {
        }
        public virtual void RefreshScreenCmdExecuted(RefreshScreenCmdCommand command)
        {
        }
        public virtual void ClearLeaderboardDataCmdExecuted(ClearLeaderboardDataCmdCommand command)
        {
        }
        public virtual void RefreshLeaderboardHaveShowedCmdExecuted(RefreshLeaderboardHaveShowedCmdCommand command)
        {
        }
        public virtual void QuickFoldLeaderboardCmdExecuted(QuickFoldLeaderboardCmdCommand command)
        {
        }
        public virtual void UnfoldLeaderboardWithAnimCmdExecuted(UnfoldLeaderboardWithAnimCmdCommand command)
        {
        }
        /// <summary>
        /// Called after GetOneOtherPlayerRecordButtonPosCmd executes, whether it was raised by this
        /// view's invokers or by other code.
        /// </summary>
        public virtual void GetOneOtherPlayerRecordButtonPosCmdExecuted(GetOneOtherPlayerRecordButtonPosCmdCommand command)
        {
        }
        public virtual void ClearFriendDataCmdExecuted(ClearFriendDataCmdCommand command)
        {
        }
        public virtual void ClearServiceDataCmdExecuted(ClearServiceDataCmdCommand command)
        {
        }
        /// <summary>
        /// Last handler. Any command type without a handler in this region is not observed by this
        /// view.
        /// </summary>
        public virtual void ShowLeaderboardSelfOrTopButtonCmdExecuted(ShowLeaderboardSelfOrTopButtonCmdCommand command)
        {
        }
        // Command Invokers
        /// <summary>
        /// Execute UpdateLeaderboardData
        /// </summary>
        public virtual void ExecuteUpdateLeaderboardData()
        {
            // The no-argument invokers build a fresh command with Sender set to this view's model
            // and push it with OnNext. Subscribers of the stream, including this view's own
            // Executed handler if bound, see it at once.
            LeaderboardScreen.UpdateLeaderboardData.OnNext(new UpdateLeaderboardDataCommand()
            {
    Sender = this.LeaderboardScreen
    }
            );
        }
        /// <summary>
        /// Execute ClickPlayButtonCmd
        /// </summary>
        public virtual void ExecuteClickPlayButtonCmd()
        {
            // Raised here but never bound in Bind, so this view does not react to it unless a
            // subclass subscribes.
            LeaderboardScreen.ClickPlayButtonCmd.OnNext(new ClickPlayButtonCmdCommand()
            {
    Sender = this.LeaderboardScreen
    }
            );
        }
        /// <summary>
        /// Execute LearderBoard_PlayRecord
        /// </summary>
        public virtual void ExecuteLearderBoard_PlayRecord()
        {
            // The command name is kept as declared on the view model; the invoker and the command
            // type must use the same spelling.
            LeaderboardScreen.LearderBoard_PlayRecord.OnNext(new LearderBoard_PlayRecordCommand()
            {
    Sender = this.LeaderboardScreen
    }
            );
        }
        /// <summary>
        /// Execute LeaderBoardLockSelf
        /// </summary>
        public virtual void ExecuteLeaderBoardLockSelf()
        {
            // Goes through the same stream that Bind subscribes LeaderBoardLockSelfExecuted to.
            // Calling it with that binding enabled therefore also calls the handler on this view.
            LeaderboardScreen.LeaderBoardLockSelf.OnNext(new LeaderBoardLockSelfCommand()
            {
    Sender = this.LeaderboardScreen
    }
            );
        }
        /// <summary>
        /// Execute UpdateLeaderBoardUpData
        /// </summary>
        public virtual void ExecuteUpdateLeaderBoardUpData()
        {
            // The Up and Down data commands have invokers only. Their loading state is reported
            // through IsLoadingUp and IsLoadingDown, which are bound separately.
            LeaderboardScreen.UpdateLeaderBoardUpData.OnNext(new UpdateLeaderBoardUpDataCommand()
            {
    Sender = this.LeaderboardScreen
    }
            );
        }
        /// <summary>
        /// Execute UpdateLeaderBoardDownData
        /// </summary>
        public virtual void ExecuteUpdateLeaderBoardDownData()
        {
            LeaderboardScreen.UpdateLeaderBoardDownData.OnNext(new UpdateLeaderBoardDownDataCommand()
            {
    Sender = this.LeaderboardScreen
    }
            );
        }
        /// <summary>
        /// Execute LinkFacebookCmd
        /// </summary>
        public virtual void ExecuteLinkFacebookCmd()
        {
            // Raises LinkFacebookCmd. This view learns the outcome only through the
            // SuccessLinkFacebook property binding, not through a command handler.
            LeaderboardScreen.LinkFacebookCmd.OnNext(new LinkFacebookCmdCommand()
            {
    Sender = this.LeaderboardScreen
    }
            );
        }
        /// <summary>
        /// Execute ClearLeaderboardDataCmd
        /// </summary>
        public virtual void ExecuteClearLeaderboardDataCmd()
        {
            // Shares its stream with ClearLeaderboardDataCmdExecuted, so the handler runs for
            // commands raised here as well as elsewhere.
            LeaderboardScreen.ClearLeaderboardDataCmd.OnNext(new ClearLeaderboardDataCmdCommand()
            {
    Sender = this.LeaderboardScreen
    }
            );
        }
        /// <summary>
        /// Execute RefreshLeaderboardHaveShowedCmd
        /// </summary>
        public virtual void ExecuteRefreshLeaderboardHaveShowedCmd()
        {
            LeaderboardScreen.RefreshLeaderboardHaveShowedCmd.OnNext(new RefreshLeaderboardHaveShowedCmdCommand()
            {
    Sender = this.LeaderboardScreen
    }
            );
        }
        /// <summary>
        /// Execute QuickFoldLeaderboardCmd
        /// </summary>
        public virtual void ExecuteQuickFoldLeaderboardCmd()
        {
            // Raises QuickFoldLeaderboardCmd. Its animated counterpart,
            // UnfoldLeaderboardWithAnimCmd, has only command and bool-argument invokers further
            // below.
            LeaderboardScreen.QuickFoldLeaderboardCmd.OnNext(new QuickFoldLeaderboardCmdCommand()
            {
    Sender = this.LeaderboardScreen
    }
            );
        }
        /// <summary>
        /// Execute GetOneOtherPlayerRecordButtonPosCmd
        /// </summary>
        public virtual void ExecuteGetOneOtherPlayerRecordButtonPosCmd()
        {
            // A new command object is created for each call; nothing is reused between calls.
            LeaderboardScreen.GetOneOtherPlayerRecordButtonPosCmd.OnNext(new GetOneOtherPlayerRecordButtonPosCmdCommand()
            {
    Sender = this.LeaderboardScreen
    }
            );
        }
        /// <summary>
        /// Execute UpdateLeaderboardTopCmd
        /// </summary>
        public virtual void ExecuteUpdateLeaderboardTopCmd()
        {
            // The top and top-down update commands have invokers only. No handler is bound for
            // them.
            LeaderboardScreen.UpdateLeaderboardTopCmd.OnNext(new UpdateLeaderboardTopCmdCommand()
            {
    Sender = this.LeaderboardScreen
    }
            );
        }
        /// <summary>
        /// Execute UpdateLeaderboardTopDownCmd
        /// </summary>
        public virtual void ExecuteUpdateLeaderboardTopDownCmd()
        {
            LeaderboardScreen.UpdateLeaderboardTopDownCmd.OnNext(new UpdateLeaderboardTopDownCmdCommand()
            {
    Sender = this.LeaderboardScreen
    }
            );
        }
        /// <summary>
        /// Execute ClearServiceDataCmd
        /// </summary>
        public virtual void ExecuteClearServiceDataCmd()
        {
            LeaderboardScreen.ClearServiceDataCmd.OnNext(new ClearServiceDataCmdCommand()
            {
    Sender = this.LeaderboardScreen
    }
            );
        }
        /// <summary>
        /// Execute ClearFriendDataCmd
        /// </summary>
        public virtual void ExecuteClearFriendDataCmd()
        {
            LeaderboardScreen.ClearFriendDataCmd.OnNext(new ClearFriendDataCmdCommand()
            {
    Sender = this.LeaderboardScreen
    }
            );
        }
        /// <summary>
        /// Execute UpdateLeaderboardServiceAroundDataCmd
        /// </summary>
        public virtual void ExecuteUpdateLeaderboardServiceAroundDataCmd()
        {
            // Raised without an argument. The around list itself is built through
            // CreateLeaderboardAroundListCmd, which takes a ListProperty.
            LeaderboardScreen.UpdateLeaderboardServiceAroundDataCmd.OnNext(new UpdateLeaderboardServiceAroundDataCmdCommand()
            {
    Sender = this.LeaderboardScreen
    }
            );
        }
        /// <summary>
        /// Execute LeaderboardScreenFriendToTopCmd
        /// </summary>
        public virtual void ExecuteLeaderboardScreenFriendToTopCmd()
        {
            // The FriendToTop and FriendToSelf commands have no handlers here, so their effect
            // lies entirely with the view model's subscribers.
            LeaderboardScreen.LeaderboardScreenFriendToTopCmd.OnNext(new LeaderboardScreenFriendToTopCmdCommand()
            {
    Sender = this.LeaderboardScreen
    }
            );
        }
        /// <summary>
        /// Execute LeaderboardScreenFriendToSelfCmd
        /// </summary>
        public virtual void ExecuteLeaderboardScreenFriendToSelfCmd()
        {
            LeaderboardScreen.LeaderboardScreenFriendToSelfCmd.OnNext(new LeaderboardScreenFriendToSelfCmdCommand()
            {
    Sender = this.LeaderboardScreen
    }
            );
        }
        /// <summary>
        /// Execute ShowLeaderboardSelfOrTopButtonCmd
        /// </summary>
        public virtual void ExecuteShowLeaderboardSelfOrTopButtonCmd()
        {
            // Last of the no-argument invokers. A command that needs an argument has no
            // no-argument form; use its typed overload instead.
            LeaderboardScreen.ShowLeaderboardSelfOrTopButtonCmd.OnNext(new ShowLeaderboardSelfOrTopButtonCmdCommand()
            {
    Sender = this.LeaderboardScreen
    }
            );
        }
        /// <summary>
        /// Execute UpdateLeaderboardData
        /// </summary>
        /// <param name="command"></param>
        public virtual void ExecuteUpdateLeaderboardData(UpdateLeaderboardDataCommand command)
        {
            // The caller's command object is changed in place. Any Sender it already had is
            // overwritten with this view's model before it is pushed, so a caller cannot send on
            // behalf of another view model through these overloads.
            command.Sender = LeaderboardScreen;
            LeaderboardScreen.UpdateLeaderboardData.OnNext(command);
        }
        /// <summary>
        /// Execute ClickPlayButtonCmd
        /// </summary>
        /// <param name="command"></param>
        public virtual void ExecuteClickPlayButtonCmd(ClickPlayButtonCmdCommand command)
        {
            command.Sender = LeaderboardScreen;
            // Same pattern as above. The command must not be null, because Sender is set on it
            // before OnNext.
            LeaderboardScreen.ClickPlayButtonCmd.OnNext(command);
        }
        /// <summary>
        /// Execute LearderBoard_PlayRecord
        /// </summary>
        /// <param name="command"></param>
        public virtual void ExecuteLearderBoard_PlayRecord(LearderBoard_PlayRecordCommand command)
        {
            command.Sender = LeaderboardScreen;
            LeaderboardScreen.LearderBoard_PlayRecord.OnNext(command);
        }
        /// <summary>
        /// Execute LeaderBoardLockSelf
        /// </summary>
        /// <param name="command"></param>
        public virtual void ExecuteLeaderBoardLockSelf(LeaderBoardLockSelfCommand command)
        {
            command.Sender = LeaderboardScreen;
            LeaderboardScreen.LeaderBoardLockSelf.OnNext(command);
        }
        /// <summary>
        /// Execute UpdateLeaderBoardUpData
        /// </summary>
        /// <param name="command"></param>
        public virtual void ExecuteUpdateLeaderBoardUpData(UpdateLeaderBoardUpDataCommand command)
        {
            command.Sender = LeaderboardScreen;
            LeaderboardScreen.UpdateLeaderBoardUpData.OnNext(command);
        }
        /// <summary>
        /// Execute UpdateLeaderBoardDownData
        /// </summary>
        /// <param name="command"></param>
        public virtual void ExecuteUpdateLeaderBoardDownData(UpdateLeaderBoardDownDataCommand command)
        {
            command.Sender = LeaderboardScreen;
            LeaderboardScreen.UpdateLeaderBoardDownData.OnNext(command);
        }
        /// <summary>
        /// Execute LinkFacebookCmd
        /// </summary>
        /// <param name="command"></param>
        public virtual void ExecuteLinkFacebookCmd(LinkFacebookCmdCommand command)
        {
            command.Sender = LeaderboardScreen;
            LeaderboardScreen.LinkFacebookCmd.OnNext(command);
        }
        /// <summary>
        /// Execute LeaderBoardRightSwitchCmd
        /// </summary>
        /// <param name="command"></param>
        public virtual void ExecuteLeaderBoardRightSwitchCmd(LeaderBoardRightSwitchCmdCommand command)
        {
            command.Sender = LeaderboardScreen;
            // The command form of the right-switch invoker. It keeps whatever Argument the caller
            // set and only replaces Sender.
            LeaderboardScreen.LeaderBoardRightSwitchCmd.OnNext(command);
        }
        /// <summary>
        /// Execute CreateLeaderboardAroundListCmd
        /// </summary>
        /// <param name="command"></param>
        public virtual void ExecuteCreateLeaderboardAroundListCmd(CreateLeaderboardAroundListCmdCommand command)
        {
            command.Sender = LeaderboardScreen;
            LeaderboardScreen.CreateLeaderboardAroundListCmd.OnNext(command);
        }
        /// <summary>
        /// Execute CreateLeaderboardFriendListCmd
        /// </summary>
        /// <param name="command"></param>
        public virtual void ExecuteCreateLeaderboardFriendListCmd(CreateLeaderboardFriendListCmdCommand command)
        {
            command.Sender = LeaderboardScreen;
            LeaderboardScreen.CreateLeaderboardFriendListCmd.OnNext(command);
        }
        /// <summary>
        /// Execute LeaderboardToPlayRecord
        /// </summary>
        /// <param name="command"></param>
        public virtual void ExecuteLeaderboardToPlayRecord(LeaderboardToPlayRecordCommand command)
        {
            command.Sender = LeaderboardScreen;
            // LeaderboardToPlayRecord can only be raised with a ready-made command, since this
            // class offers no no-argument or typed-argument invoker for it.
            LeaderboardScreen.LeaderboardToPlayRecord.OnNext(command);
        }
        /// <summary>
        /// Execute ClearLeaderboardDataCmd
        /// </summary>
        /// <param name="command"></param>
        public virtual void ExecuteClearLeaderboardDataCmd(ClearLeaderboardDataCmdCommand command)
        {
            command.Sender = LeaderboardScreen;
            LeaderboardScreen.ClearLeaderboardDataCmd.OnNext(command);
        }
        /// <summary>
        /// Execute ClearStageDataCmd
        /// </summary>
        /// <param name="command"></param>
        public virtual void ExecuteClearStageDataCmd(ClearStageDataCmdCommand command)
        {
            command.Sender = LeaderboardScreen;
            // ClearStageDataCmd has this command form and an Int32-argument form below, but no
            // binding in Bind.
            LeaderboardScreen.ClearStageDataCmd.OnNext(command);
        }
        /// <summary>
        /// Execute RefreshLeaderboardHaveShowedCmd
        /// </summary>
        /// <param name="command"></param>
        public virtual void ExecuteRefreshLeaderboardHaveShowedCmd(RefreshLeaderboardHaveShowedCmdCommand command)
        {
            command.Sender = LeaderboardScreen;
            LeaderboardScreen.RefreshLeaderboardHaveShowedCmd.OnNext(command);
        }
        /// <summary>
        /// Execute QuickFoldLeaderboardCmd
        /// </summary>
        /// <param name="command"></param>
        public virtual void ExecuteQuickFoldLeaderboardCmd(QuickFoldLeaderboardCmdCommand command)
        {
            command.Sender = LeaderboardScreen;
            LeaderboardScreen.QuickFoldLeaderboardCmd.OnNext(command);
        }
        /// <summary>
        /// Execute UnfoldLeaderboardWithAnimCmd
        /// </summary>
        /// <param name="command"></param>
        public virtual void ExecuteUnfoldLeaderboardWithAnimCmd(UnfoldLeaderboardWithAnimCmdCommand command)
        {
            command.Sender = LeaderboardScreen;
            // The command form keeps the caller's Argument. The bool overload further below builds
            // the command for you.
            LeaderboardScreen.UnfoldLeaderboardWithAnimCmd.OnNext(command);
        }
        /// <summary>
        /// Execute GetOneOtherPlayerRecordButtonPosCmd
        /// </summary>
        /// <param name="command"></param>
        public virtual void ExecuteGetOneOtherPlayerRecordButtonPosCmd(GetOneOtherPlayerRecordButtonPosCmdCommand command)
        {
            command.Sender = LeaderboardScreen;
            LeaderboardScreen.GetOneOtherPlayerRecordButtonPosCmd.OnNext(command);
        }
        /// <summary>
        /// Execute UpdateLeaderboardTopCmd
        /// </summary>
        /// <param name="command"></param>
        public virtual void ExecuteUpdateLeaderboardTopCmd(UpdateLeaderboardTopCmdCommand command)
        {
            command.Sender = LeaderboardScreen;
            LeaderboardScreen.UpdateLeaderboardTopCmd.OnNext(command);
        }
        /// <summary>
        /// Execute UpdateLeaderboardTopDownCmd
        /// </summary>
        /// <param name="command"></param>
        public virtual void ExecuteUpdateLeaderboardTopDownCmd(UpdateLeaderboardTopDownCmdCommand command)
        {
            command.Sender = LeaderboardScreen;
            LeaderboardScreen.UpdateLeaderboardTopDownCmd.OnNext(command);
        }
        /// <summary>
        /// Execute ClearServiceDataCmd
        /// </summary>
        /// <param name="command"></param>
        public virtual void ExecuteClearServiceDataCmd(ClearServiceDataCmdCommand command)
        {
            command.Sender = LeaderboardScreen;
            LeaderboardScreen.ClearServiceDataCmd.OnNext(command);
        }
        /// <summary>
        /// Execute ClearFriendDataCmd
        /// </summary>
        /// <param name="command"></param>
        public virtual void ExecuteClearFriendDataCmd(ClearFriendDataCmdCommand command)
        {
            command.Sender = LeaderboardScreen;
            LeaderboardScreen.ClearFriendDataCmd.OnNext(command);
        }
        /// <summary>
        /// Execute UpdateLeaderboardServiceAroundDataCmd
        /// </summary>
        /// <param name="command"></param>
        public virtual void ExecuteUpdateLeaderboardServiceAroundDataCmd(UpdateLeaderboardServiceAroundDataCmdCommand command)
        {
            command.Sender = LeaderboardScreen;
            LeaderboardScreen.UpdateLeaderboardServiceAroundDataCmd.OnNext(command);
        }
        /// <summary>
        /// Execute LeaderboardScreenFriendToTopCmd
        /// </summary>
        /// <param name="command"></param>
        public virtual void ExecuteLeaderboardScreenFriendToTopCmd(LeaderboardScreenFriendToTopCmdCommand command)
        {
            command.Sender = LeaderboardScreen;
            LeaderboardScreen.LeaderboardScreenFriendToTopCmd.OnNext(command);
        }
        /// <summary>
        /// Execute LeaderboardScreenFriendToSelfCmd
        /// </summary>
        /// <param name="command"></param>
        public virtual void ExecuteLeaderboardScreenFriendToSelfCmd(LeaderboardScreenFriendToSelfCmdCommand command)
        {
            command.Sender = LeaderboardScreen;
            LeaderboardScreen.LeaderboardScreenFriendToSelfCmd.OnNext(command);
        }
        /// <summary>
        /// Execute ShowLeaderboardSelfOrTopButtonCmd
        /// </summary>
        /// <param name="command"></param>
        public virtual void ExecuteShowLeaderboardSelfOrTopButtonCmd(ShowLeaderboardSelfOrTopButtonCmdCommand command)
        {
            command.Sender = LeaderboardScreen;
            // Last of the command-form invokers. Each one differs from its no-argument partner
            // only in reusing the caller's object.
            LeaderboardScreen.ShowLeaderboardSelfOrTopButtonCmd.OnNext(command);
        }
        /// <summary>
        /// Execute LeaderBoardRightSwitchCmd
        /// </summary>
        /// <param name="arg"></param>
        public virtual void ExecuteLeaderBoardRightSwitchCmd(System.Type arg)
        {
            // The typed overloads put the given value into the command's Argument along with
            // Sender. Here the argument is a System.Type, the same kind of value as
            // CurrentScreenType.
            LeaderboardScreen.LeaderBoardRightSwitchCmd.OnNext(new LeaderBoardRightSwitchCmdCommand()
            {
    Sender = this.LeaderboardScreen,
    Argument = arg
    }
            );
        }
        /// <summary>
        /// Execute CreateLeaderboardAroundListCmd
        /// </summary>
        /// <param name="arg"></param>
        public virtual void ExecuteCreateLeaderboardAroundListCmd(ListProperty arg)
        {
            // The ListProperty is placed in Argument as passed. A null list is not checked here
            // and reaches subscribers unchanged.
            LeaderboardScreen.CreateLeaderboardAroundListCmd.OnNext(new CreateLeaderboardAroundListCmdCommand()
            {
    Sender = this.LeaderboardScreen,
    Argument = arg
    }
            );
        }
        /// <summary>
        /// Execute CreateLeaderboardFriendListCmd
        /// </summary>
        /// <param name="arg"></param>
        public virtual void ExecuteCreateLeaderboardFriendListCmd(ListProperty arg)
        {
            // Same shape as the around-list invoker, for the friend list command.
            LeaderboardScreen.CreateLeaderboardFriendListCmd.OnNext(new CreateLeaderboardFriendListCmdCommand()
            {
    Sender = this.LeaderboardScreen,
    Argument = arg
    }
            );
        }
        /// <summary>
        /// Execute ClearStageDataCmd
        /// </summary>
        /// <param name="arg"></param>
        public virtual void ExecuteClearStageDataCmd(System.Int32 arg)
        {
            // The Int32 goes into Argument unchanged. This class places no range check on it.
            LeaderboardScreen.ClearStageDataCmd.OnNext(new ClearStageDataCmdCommand()
            {
    Sender = this.LeaderboardScreen,
    Argument = arg
    }
            );
        }
        /// <summary>
        /// Execute UnfoldLeaderboardWithAnimCmd
        /// </summary>
        /// <param name="arg"></param>
        public virtual void ExecuteUnfoldLeaderboardWithAnimCmd(System.Boolean arg)
        {
            // The bool is forwarded as Argument for UnfoldLeaderboardWithAnimCmd. Handlers receive
            // the whole command and read the flag from it.
            LeaderboardScreen.UnfoldLeaderboardWithAnimCmd.OnNext(new UnfoldLeaderboardWithAnimCmdCommand()
            {
    Sender = this.LeaderboardScreen,
    Argument = arg
    }
            );
        }
        #endregion
    }
}
