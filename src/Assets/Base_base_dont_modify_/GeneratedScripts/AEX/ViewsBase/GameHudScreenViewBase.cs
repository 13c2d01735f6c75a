/*
 * Connects a game HUD view to its GameHudScreenViewModel in uFrame MVVM. InitializeViewModel
 * copies the values serialized on the component into a fresh view model. Bind then subscribes
 * empty virtual handlers to chosen view-model properties and commands, and the Execute methods
 * push commands back into the view model's command streams. Each subscription is gated by a _Bind
 * toggle, and each property subscription also gets an only-when-changed flag. Every member reads
 * the view model through GameHudScreen, so all of them need a bound GameHudScreenViewModel.
 */
namespace RenleDor.AEX {
    
    
    /// <summary>
    /// The overrides in this class call into MenuCommonScreenView first, so the shared menu-screen
    /// setup runs before the HUD-specific initialization and bindings.
    /// </summary>
    public class GameHudScreenViewBase : MenuCommonScreenView {
        
        /// <summary>
        /// Holds a reference to another view rather than a value. InitializeViewModel fetches that
        /// view's view model and stores it as StepScreen only when it is a StepScreenViewModel;
        /// otherwise StepScreen becomes null.
        /// </summary>
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        public uFrame.MVVM.ViewBase _StepScreen;
        
        /// <summary>
        /// The fields from here through _ShowPauseButton are serialized starting values that
        /// InitializeViewModel copies into the view model one by one. Nothing in this class copies
        /// them again, so editing a field later does not reach an already initialized view model.
        /// </summary>
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public int _StarCount;
        
        /// <summary>
        /// The three target positions are copied into the view model, but unlike most values here
        /// they get no binding or change handler in Bind.
        /// </summary>
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public UnityEngine.Vector3 _TargetPosition1;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public UnityEngine.Vector3 _TargetPosition2;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public UnityEngine.Vector3 _TargetPosition3;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public int _GAType;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public int _GBType;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public int _GCType;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public int _RemainPhysicalCount;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public int _HeartCount;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public MainObjectSkillType _SkillType;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public int _GBRemainTime;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public bool _IsTutorialLevel;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public int _LevelProgress;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public bool _ShowLevelProgress;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public bool _HaveTutorialBox;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public bool _ShowPauseButton;
        
        /// <summary>
        /// Each _XOnlyWhenChanged flag is passed unchanged as the last argument of the BindProperty
        /// call for the property of the same name. FormerlySerializedAs lets Unity load values
        /// saved under the older lower-case field names into these fields. StepScreen and the
        /// target positions have no such flag because they are never bound.
        /// </summary>
        [UFGroup("StarCount")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_StarCountonlyWhenChanged")]
        protected bool _StarCountOnlyWhenChanged;
        
        [UFGroup("GAType")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_GATypeonlyWhenChanged")]
        protected bool _GATypeOnlyWhenChanged;
        
        [UFGroup("GBType")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_GBTypeonlyWhenChanged")]
        protected bool _GBTypeOnlyWhenChanged;
        
        [UFGroup("GCType")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_GCTypeonlyWhenChanged")]
        protected bool _GCTypeOnlyWhenChanged;
        
        [UFGroup("RemainPhysicalCount")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_RemainPhysicalCountonlyWhenChanged")]
        protected bool _RemainPhysicalCountOnlyWhenChanged;
        
        [UFGroup("HeartCount")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_HeartCountonlyWhenChanged")]
        protected bool _HeartCountOnlyWhenChanged;
        
        [UFGroup("SkillType")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_SkillTypeonlyWhenChanged")]
        protected bool _SkillTypeOnlyWhenChanged;
        
        [UFGroup("GBRemainTime")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_GBRemainTimeonlyWhenChanged")]
        protected bool _GBRemainTimeOnlyWhenChanged;
        
        [UFGroup("HaveTutorialBox")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_HaveTutorialBoxonlyWhenChanged")]
        protected bool _HaveTutorialBoxOnlyWhenChanged;
        
        [UFGroup("IsTutorialLevel")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_IsTutorialLevelonlyWhenChanged")]
        protected bool _IsTutorialLevelOnlyWhenChanged;
        
        [UFGroup("LevelProgress")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_LevelProgressonlyWhenChanged")]
        protected bool _LevelProgressOnlyWhenChanged;
        
        [UFGroup("ShowLevelProgress")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_ShowLevelProgressonlyWhenChanged")]
        protected bool _ShowLevelProgressOnlyWhenChanged;
        
        [UFGroup("ShowPauseButton")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_ShowPauseButtononlyWhenChanged")]
        protected bool _ShowPauseButtonOnlyWhenChanged;
        
        /// <summary>
        /// Each _BindX toggle defaults to true. Setting one to false makes Bind skip that
        /// subscription, so the matching Changed or Executed handler is never called from the view
        /// model. Toggles named after commands gate command subscriptions rather than property
        /// ones.
        /// </summary>
        [UFToggleGroup("StarCount")]
        [UnityEngine.HideInInspector()]
        public bool _BindStarCount = true;
        
        [UFToggleGroup("GAType")]
        [UnityEngine.HideInInspector()]
        public bool _BindGAType = true;
        
        [UFToggleGroup("GBType")]
        [UnityEngine.HideInInspector()]
        public bool _BindGBType = true;
        
        [UFToggleGroup("GCType")]
        [UnityEngine.HideInInspector()]
        public bool _BindGCType = true;
        
        [UFToggleGroup("FlyStarCmd")]
        [UnityEngine.HideInInspector()]
        public bool _BindFlyStarCmd = true;
        
        [UFToggleGroup("RemainPhysicalCount")]
        [UnityEngine.HideInInspector()]
        public bool _BindRemainPhysicalCount = true;
        
        [UFToggleGroup("HeartCount")]
        [UnityEngine.HideInInspector()]
        public bool _BindHeartCount = true;
        
        [UFToggleGroup("SkillType")]
        [UnityEngine.HideInInspector()]
        public bool _BindSkillType = true;
        
        [UFToggleGroup("ShowReplayButton")]
        [UnityEngine.HideInInspector()]
        public bool _BindShowReplayButton = true;
        
        [UFToggleGroup("ShowTiiText")]
        [UnityEngine.HideInInspector()]
        public bool _BindShowTiiText = true;
        
        [UFToggleGroup("GBRemainTime")]
        [UnityEngine.HideInInspector()]
        public bool _BindGBRemainTime = true;
        
        [UFToggleGroup("ShowGameTipCmd")]
        [UnityEngine.HideInInspector()]
        public bool _BindShowGameTipCmd = true;
        
        [UFToggleGroup("HaveTutorialBox")]
        [UnityEngine.HideInInspector()]
        public bool _BindHaveTutorialBox = true;
        
        [UFToggleGroup("IsTutorialLevel")]
        [UnityEngine.HideInInspector()]
        public bool _BindIsTutorialLevel = true;
        
        [UFToggleGroup("LevelProgress")]
        [UnityEngine.HideInInspector()]
        public bool _BindLevelProgress = true;
        
        [UFToggleGroup("ShowLevelProgress")]
        [UnityEngine.HideInInspector()]
        public bool _BindShowLevelProgress = true;
        
        [UFToggleGroup("ShowPauseButton")]
        [UnityEngine.HideInInspector()]
        public bool _BindShowPauseButton = true;
        
        [UFToggleGroup("FlyBoxAtTutorialCmd")]
        [UnityEngine.HideInInspector()]
        public bool _BindFlyBoxAtTutorialCmd = true;
        
        [UFToggleGroup("DeleteCloneBoxCmd")]
        [UnityEngine.HideInInspector()]
        public bool _BindDeleteCloneBoxCmd = true;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// Reports which view-model type belongs to this view. The cast in GameHudScreen relies on
        /// the bound model actually being of this type.
        /// </summary>
        public override System.Type ViewModelType {
            get {
                return typeof(GameHudScreenViewModel);
            }
        }
        
        /// <summary>
        /// Gives typed access to the bound view model. The explicit cast throws
        /// InvalidCastException if ViewModelObject is another type. It yields null when no model is
        /// bound, and then Bind and every Execute method fail with NullReferenceException.
        /// </summary>
        public GameHudScreenViewModel GameHudScreen {
            get {
                return ((GameHudScreenViewModel)(this.ViewModelObject));
            }
        }
        
        /// <summary>
        /// Seeds a new view model from the serialized fields, after the base class has run its own
        /// initialization on the same model.
        /// </summary>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model) {
            base.InitializeViewModel(model);
            // This is a direct cast, so a model of the wrong type throws here before any HUD field
            // is copied.
            GameHudScreenViewModel casted = ((GameHudScreenViewModel)(model));
            // The null check skips the ViewService lookup when no view is assigned. The as cast
            // turns a view whose model is not a StepScreenViewModel into null instead of throwing.
            casted.StepScreen = this._StepScreen == null ? null : uFrame.MVVM.Services.ViewService.FetchViewModel(this._StepScreen) as RenleDor.AEX.StepScreenViewModel;
            // These are plain one-to-one assignments with no validation or clamping. For example,
            // a serialized _StarCount of 3 leaves StarCount at 3, and a negative
            // _RemainPhysicalCount is copied as it is.
            casted.StarCount = this._StarCount;
            casted.TargetPosition1 = this._TargetPosition1;
            casted.TargetPosition2 = this._TargetPosition2;
            casted.TargetPosition3 = this._TargetPosition3;
            casted.GAType = this._GAType;
            casted.GBType = this._GBType;
            casted.GCType = this._GCType;
            casted.RemainPhysicalCount = this._RemainPhysicalCount;
            casted.HeartCount = this._HeartCount;
            casted.SkillType = this._SkillType;
            casted.GBRemainTime = this._GBRemainTime;
            casted.IsTutorialLevel = this._IsTutorialLevel;
            casted.LevelProgress = this._LevelProgress;
            casted.ShowLevelProgress = this._ShowLevelProgress;
            casted.HaveTutorialBox = this._HaveTutorialBox;
            casted.ShowPauseButton = this._ShowPauseButton;
        }
        
        /// <summary>
        /// Subscribes the handlers below after base.Bind has run. Property blocks call BindProperty
        /// with the value handler and the property's OnlyWhenChanged flag. Command blocks call
        /// BindCommandExecuted with the Executed handler. Any block whose toggle is false is
        /// skipped entirely.
        /// </summary>
        public override void Bind() {
            base.Bind();
            if (this._BindStarCount) {
                // The view itself is passed as the first argument of each binding call. The
                // handler is a method group on this instance, so an override in a subclass is the
                // one that gets subscribed.
                uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.GameHudScreen.StarCountProperty, this.StarCountChanged, this._StarCountOnlyWhenChanged);
            }
            if (this._BindGAType) {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.GameHudScreen.GATypeProperty, this.GATypeChanged, this._GATypeOnlyWhenChanged);
            }
            if (this._BindGBType) {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.GameHudScreen.GBTypeProperty, this.GBTypeChanged, this._GBTypeOnlyWhenChanged);
            }
            if (this._BindGCType) {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.GameHudScreen.GCTypeProperty, this.GCTypeChanged, this._GCTypeOnlyWhenChanged);
            }
            if (this._BindFlyStarCmd) {
                // FlyStarCmd, ShowReplayButton, ShowTiiText, ShowGameTipCmd, FlyBoxAtTutorialCmd
                // and DeleteCloneBoxCmd are both subscribed in Bind and sent by Execute methods
                // below. They are the only commands that are subscribed here.
                uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted(this, this.GameHudScreen.FlyStarCmd, this.FlyStarCmdExecuted);
            }
            if (this._BindRemainPhysicalCount) {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.GameHudScreen.RemainPhysicalCountProperty, this.RemainPhysicalCountChanged, this._RemainPhysicalCountOnlyWhenChanged);
            }
            if (this._BindHeartCount) {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.GameHudScreen.HeartCountProperty, this.HeartCountChanged, this._HeartCountOnlyWhenChanged);
            }
            if (this._BindSkillType) {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.GameHudScreen.SkillTypeProperty, this.SkillTypeChanged, this._SkillTypeOnlyWhenChanged);
            }
            if (this._BindShowReplayButton) {
                uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted(this, this.GameHudScreen.ShowReplayButton, this.ShowReplayButtonExecuted);
            }
            if (this._BindShowTiiText) {
                uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted(this, this.GameHudScreen.ShowTiiText, this.ShowTiiTextExecuted);
            }
            if (this._BindGBRemainTime) {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.GameHudScreen.GBRemainTimeProperty, this.GBRemainTimeChanged, this._GBRemainTimeOnlyWhenChanged);
            }
            if (this._BindShowGameTipCmd) {
                uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted(this, this.GameHudScreen.ShowGameTipCmd, this.ShowGameTipCmdExecuted);
            }
            if (this._BindHaveTutorialBox) {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.GameHudScreen.HaveTutorialBoxProperty, this.HaveTutorialBoxChanged, this._HaveTutorialBoxOnlyWhenChanged);
            }
            if (this._BindIsTutorialLevel) {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.GameHudScreen.IsTutorialLevelProperty, this.IsTutorialLevelChanged, this._IsTutorialLevelOnlyWhenChanged);
            }
            if (this._BindLevelProgress) {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.GameHudScreen.LevelProgressProperty, this.LevelProgressChanged, this._LevelProgressOnlyWhenChanged);
            }
            if (this._BindShowLevelProgress) {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.GameHudScreen.ShowLevelProgressProperty, this.ShowLevelProgressChanged, this._ShowLevelProgressOnlyWhenChanged);
            }
            if (this._BindShowPauseButton) {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.GameHudScreen.ShowPauseButtonProperty, this.ShowPauseButtonChanged, this._ShowPauseButtonOnlyWhenChanged);
            }
            if (this._BindFlyBoxAtTutorialCmd) {
                uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted(this, this.GameHudScreen.FlyBoxAtTutorialCmd, this.FlyBoxAtTutorialCmdExecuted);
            }
            if (this._BindDeleteCloneBoxCmd) {
                uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted(this, this.GameHudScreen.DeleteCloneBoxCmd, this.DeleteCloneBoxCmdExecuted);
            }
        }
        
        /// <summary>
        /// The value handlers from here on have empty bodies. Binding one without an override has
        /// no visible effect, so a subclass overrides the ones the HUD needs. Each receives the
        /// value uFrame delivers for its property, typed to match the serialized field.
        /// </summary>
        public virtual void StarCountChanged(int arg1) {
        }
        
        public virtual void GATypeChanged(int arg1) {
        }
        
        public virtual void GBTypeChanged(int arg1) {
        }
        
        public virtual void GCTypeChanged(int arg1) {
        }
        
        /// <summary>
        /// The command handlers receive the command object itself, so they can read its Sender,
        /// which the Execute methods here set to the bound view model.
        /// </summary>
        public virtual void FlyStarCmdExecuted(RenleDor.AEX.FlyStarCmdCommand command) {
        }
        
        public virtual void RemainPhysicalCountChanged(int arg1) {
        }
        
        public virtual void HeartCountChanged(int arg1) {
        }
        
        public virtual void SkillTypeChanged(MainObjectSkillType arg1) {
        }
        
        public virtual void ShowReplayButtonExecuted(RenleDor.AEX.ShowReplayButtonCommand command) {
        }
        
        public virtual void ShowTiiTextExecuted(RenleDor.AEX.ShowTiiTextCommand command) {
        }
        
        public virtual void GBRemainTimeChanged(int arg1) {
        }
        
        public virtual void ShowGameTipCmdExecuted(RenleDor.AEX.ShowGameTipCmdCommand command) {
        }
        
        public virtual void HaveTutorialBoxChanged(bool arg1) {
        }
        
        public virtual void IsTutorialLevelChanged(bool arg1) {
        }
        
        public virtual void LevelProgressChanged(int arg1) {
        }
        
        public virtual void ShowLevelProgressChanged(bool arg1) {
        }
        
        public virtual void ShowPauseButtonChanged(bool arg1) {
        }
        
        public virtual void FlyBoxAtTutorialCmdExecuted(RenleDor.AEX.FlyBoxAtTutorialCmdCommand command) {
        }
        
        public virtual void DeleteCloneBoxCmdExecuted(RenleDor.AEX.DeleteCloneBoxCmdCommand command) {
        }
        
        /// <summary>
        /// Each parameterless Execute method builds a new command, stamps GameHudScreen as its
        /// Sender and pushes it with OnNext into the matching command on the view model.
        /// GameHudPauseCmd, GameHudRefreshCmd, GameHudClickStepCmd, InitFromGameControllerCmd,
        /// PlayTutorialRerecordCmd, GameHudReplayCmd, SetTiiText and TutorialSwitchLevelCmd are
        /// only sent from this view and never subscribed in Bind.
        /// </summary>
        public virtual void ExecuteGameHudPauseCmd() {
            RenleDor.AEX.GameHudPauseCmdCommand command = new RenleDor.AEX.GameHudPauseCmdCommand();
            command.Sender = this.GameHudScreen;
            this.GameHudScreen.GameHudPauseCmd.OnNext(command);
        }
        
        public virtual void ExecuteGameHudRefreshCmd() {
            RenleDor.AEX.GameHudRefreshCmdCommand command = new RenleDor.AEX.GameHudRefreshCmdCommand();
            command.Sender = this.GameHudScreen;
            this.GameHudScreen.GameHudRefreshCmd.OnNext(command);
        }
        
        public virtual void ExecuteGameHudClickStepCmd() {
            RenleDor.AEX.GameHudClickStepCmdCommand command = new RenleDor.AEX.GameHudClickStepCmdCommand();
            command.Sender = this.GameHudScreen;
            this.GameHudScreen.GameHudClickStepCmd.OnNext(command);
        }
        
        public virtual void ExecuteFlyStarCmd() {
            RenleDor.AEX.FlyStarCmdCommand command = new RenleDor.AEX.FlyStarCmdCommand();
            command.Sender = this.GameHudScreen;
            this.GameHudScreen.FlyStarCmd.OnNext(command);
        }
        
        public virtual void ExecuteInitFromGameControllerCmd() {
            RenleDor.AEX.InitFromGameControllerCmdCommand command = new RenleDor.AEX.InitFromGameControllerCmdCommand();
            command.Sender = this.GameHudScreen;
            this.GameHudScreen.InitFromGameControllerCmd.OnNext(command);
        }
        
        public virtual void ExecuteFlyBoxAtTutorialCmd() {
            RenleDor.AEX.FlyBoxAtTutorialCmdCommand command = new RenleDor.AEX.FlyBoxAtTutorialCmdCommand();
            command.Sender = this.GameHudScreen;
            this.GameHudScreen.FlyBoxAtTutorialCmd.OnNext(command);
        }
        
        public virtual void ExecuteDeleteCloneBoxCmd() {
            RenleDor.AEX.DeleteCloneBoxCmdCommand command = new RenleDor.AEX.DeleteCloneBoxCmdCommand();
            command.Sender = this.GameHudScreen;
            this.GameHudScreen.DeleteCloneBoxCmd.OnNext(command);
        }
        
        public virtual void ExecutePlayTutorialRerecordCmd() {
            RenleDor.AEX.PlayTutorialRerecordCmdCommand command = new RenleDor.AEX.PlayTutorialRerecordCmdCommand();
            command.Sender = this.GameHudScreen;
            this.GameHudScreen.PlayTutorialRerecordCmd.OnNext(command);
        }
        
        /// <summary>
        /// The overloads that take a command reuse the caller's instance and overwrite any Sender
        /// it already had. A null command throws NullReferenceException on the Sender assignment,
        /// before anything is pushed.
        /// </summary>
        public virtual void ExecuteGameHudReplayCmd(RenleDor.AEX.GameHudReplayCmdCommand command) {
            command.Sender = this.GameHudScreen;
            this.GameHudScreen.GameHudReplayCmd.OnNext(command);
        }
        
        public virtual void ExecuteGameHudPauseCmd(RenleDor.AEX.GameHudPauseCmdCommand command) {
            command.Sender = this.GameHudScreen;
            this.GameHudScreen.GameHudPauseCmd.OnNext(command);
        }
        
        public virtual void ExecuteGameHudRefreshCmd(RenleDor.AEX.GameHudRefreshCmdCommand command) {
            command.Sender = this.GameHudScreen;
            this.GameHudScreen.GameHudRefreshCmd.OnNext(command);
        }
        
        public virtual void ExecuteGameHudClickStepCmd(RenleDor.AEX.GameHudClickStepCmdCommand command) {
            command.Sender = this.GameHudScreen;
            this.GameHudScreen.GameHudClickStepCmd.OnNext(command);
        }
        
        /// <summary>
        /// This overload pushes into the same FlyStarCmd that Bind subscribes, just as the
        /// parameterless version does. The only difference is that the caller supplies the command
        /// instance.
        /// </summary>
        public virtual void ExecuteFlyStarCmd(RenleDor.AEX.FlyStarCmdCommand command) {
            command.Sender = this.GameHudScreen;
            this.GameHudScreen.FlyStarCmd.OnNext(command);
        }
        
        public virtual void ExecuteShowTiiText(RenleDor.AEX.ShowTiiTextCommand command) {
            command.Sender = this.GameHudScreen;
            this.GameHudScreen.ShowTiiText.OnNext(command);
        }
        
        public virtual void ExecuteShowReplayButton(RenleDor.AEX.ShowReplayButtonCommand command) {
            command.Sender = this.GameHudScreen;
            this.GameHudScreen.ShowReplayButton.OnNext(command);
        }
        
        public virtual void ExecuteSetTiiText(RenleDor.AEX.SetTiiTextCommand command) {
            command.Sender = this.GameHudScreen;
            this.GameHudScreen.SetTiiText.OnNext(command);
        }
        
        public virtual void ExecuteShowGameTipCmd(RenleDor.AEX.ShowGameTipCmdCommand command) {
            command.Sender = this.GameHudScreen;
            this.GameHudScreen.ShowGameTipCmd.OnNext(command);
        }
        
        public virtual void ExecuteInitFromGameControllerCmd(RenleDor.AEX.InitFromGameControllerCmdCommand command) {
            command.Sender = this.GameHudScreen;
            this.GameHudScreen.InitFromGameControllerCmd.OnNext(command);
        }
        
        public virtual void ExecuteTutorialSwitchLevelCmd(RenleDor.AEX.TutorialSwitchLevelCmdCommand command) {
            command.Sender = this.GameHudScreen;
            this.GameHudScreen.TutorialSwitchLevelCmd.OnNext(command);
        }
        
        public virtual void ExecuteFlyBoxAtTutorialCmd(RenleDor.AEX.FlyBoxAtTutorialCmdCommand command) {
            command.Sender = this.GameHudScreen;
            this.GameHudScreen.FlyBoxAtTutorialCmd.OnNext(command);
        }
        
        public virtual void ExecuteDeleteCloneBoxCmd(RenleDor.AEX.DeleteCloneBoxCmdCommand command) {
            command.Sender = this.GameHudScreen;
            this.GameHudScreen.DeleteCloneBoxCmd.OnNext(command);
        }
        
        public virtual void ExecutePlayTutorialRerecordCmd(RenleDor.AEX.PlayTutorialRerecordCmdCommand command) {
            command.Sender = this.GameHudScreen;
            this.GameHudScreen.PlayTutorialRerecordCmd.OnNext(command);
        }
        
        /// <summary>
        /// The overloads that take a raw value wrap it in a new command as Argument. Here the
        /// Argument is a System.Action callback that travels with the replay command, stored
        /// exactly as given, including null.
        /// </summary>
        public virtual void ExecuteGameHudReplayCmd(System.Action arg) {
            RenleDor.AEX.GameHudReplayCmdCommand command = new RenleDor.AEX.GameHudReplayCmdCommand();
            command.Sender = this.GameHudScreen;
            command.Argument = arg;
            this.GameHudScreen.GameHudReplayCmd.OnNext(command);
        }
        
        /// <summary>
        /// For example, ExecuteShowTiiText(true) pushes a new ShowTiiTextCommand whose Argument is
        /// true and whose Sender is GameHudScreen.
        /// </summary>
        public virtual void ExecuteShowTiiText(bool arg) {
            RenleDor.AEX.ShowTiiTextCommand command = new RenleDor.AEX.ShowTiiTextCommand();
            command.Sender = this.GameHudScreen;
            command.Argument = arg;
            this.GameHudScreen.ShowTiiText.OnNext(command);
        }
        
        public virtual void ExecuteShowReplayButton(bool arg) {
            RenleDor.AEX.ShowReplayButtonCommand command = new RenleDor.AEX.ShowReplayButtonCommand();
            command.Sender = this.GameHudScreen;
            command.Argument = arg;
            this.GameHudScreen.ShowReplayButton.OnNext(command);
        }
        
        /// <summary>
        /// The text is forwarded as it is; null or empty strings are not checked here.
        /// </summary>
        public virtual void ExecuteSetTiiText(string arg) {
            RenleDor.AEX.SetTiiTextCommand command = new RenleDor.AEX.SetTiiTextCommand();
            command.Sender = this.GameHudScreen;
            command.Argument = arg;
            this.GameHudScreen.SetTiiText.OnNext(command);
        }
        
        /// <summary>
        /// The GameTipInfo instance itself is passed along as the Argument, so any subscriber sees
        /// the caller's object, including null.
        /// </summary>
        public virtual void ExecuteShowGameTipCmd(RenleDor.AEX.GameTipInfo arg) {
            RenleDor.AEX.ShowGameTipCmdCommand command = new RenleDor.AEX.ShowGameTipCmdCommand();
            command.Sender = this.GameHudScreen;
            command.Argument = arg;
            this.GameHudScreen.ShowGameTipCmd.OnNext(command);
        }
        
        /// <summary>
        /// The int is forwarded without any range check, so validating the number is left to
        /// whatever handles TutorialSwitchLevelCmd.
        /// </summary>
        public virtual void ExecuteTutorialSwitchLevelCmd(int arg) {
            RenleDor.AEX.TutorialSwitchLevelCmdCommand command = new RenleDor.AEX.TutorialSwitchLevelCmdCommand();
            command.Sender = this.GameHudScreen;
            command.Argument = arg;
            this.GameHudScreen.TutorialSwitchLevelCmd.OnNext(command);
        }
    }
}
