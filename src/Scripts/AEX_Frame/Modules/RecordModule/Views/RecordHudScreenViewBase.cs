/*
 * Exposes a record-playback HUD screen's view-model state and commands to Unity scene objects
 * through the uFrame MVVM layer. The class holds three kinds of per-property fields: serialized
 * starting values, serialized flags handed to each property binding, and non-serialized switches
 * that decide whether a binding is made at all. InitializeViewModel copies the starting values
 * onto a new RecordHudScreenViewModel. Bind then subscribes the empty virtual Changed and Executed
 * handlers, which subclasses override to update the UI. The Execute methods go the other way,
 * pushing commands from the view into the view model's command streams.
 */
namespace RenleDor.AEX
{
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using uFrame.Attributes;
    using UnityEngine;
    using UnityEngine.Events;
    using UnityEngine.EventSystems;
    using UnityEngine.Serialization;
    using uFrame.Kernel;
    using UnityEngine.UI;
    using System;
    using RenleDor.AEX;
    using DG.Tweening;
    using System.Xml.Serialization;
    
    
    public partial class RecordHudScreenViewBase : MenuCommonScreenView
    {
        /// <summary>
        /// Each OnlyWhenChanged flag is paired by its UFGroup name with one view-model property and
        /// is passed as the last argument of that property's BindProperty call in Bind.
        /// FormerlySerializedAs keeps values saved under the older lower-case spelling, so existing
        /// scenes keep their setting. The flags default to false, and none of the Changed handlers
        /// read them.
        /// </summary>
        [FormerlySerializedAs("_PlayCompleteonlyWhenChanged")]
        [SerializeField]
        [HideInInspector]
        [UFGroup("PlayComplete")]
        protected bool _PlayCompleteOnlyWhenChanged;
        [SerializeField]
        [HideInInspector]
        [UFGroup("PlayerName")]
        [FormerlySerializedAs("_PlayerNameonlyWhenChanged")]
        protected bool _PlayerNameOnlyWhenChanged;
        [FormerlySerializedAs("_CompletePayonlyWhenChanged")]
        [HideInInspector]
        [SerializeField]
        [UFGroup("CompletePay")]
        protected bool _CompletePayOnlyWhenChanged;
        [HideInInspector]
        [UFGroup("IsHaveLike")]
        [FormerlySerializedAs("_IsHaveLikeonlyWhenChanged")]
        [SerializeField]
        protected bool _IsHaveLikeOnlyWhenChanged;
        [HideInInspector]
        [SerializeField]
        [UFGroup("LikeCount")]
        [FormerlySerializedAs("_LikeCountonlyWhenChanged")]
        protected bool _LikeCountOnlyWhenChanged;
        [FormerlySerializedAs("_NeedDiamondonlyWhenChanged")]
        [UFGroup("NeedDiamond")]
        [HideInInspector]
        [SerializeField]
        protected bool _NeedDiamondOnlyWhenChanged;
        [UFGroup("NeedGold")]
        [FormerlySerializedAs("_NeedGoldonlyWhenChanged")]
        [SerializeField]
        [HideInInspector]
        protected bool _NeedGoldOnlyWhenChanged;
        /// <summary>
        /// Groups IsPlaying with its Bind toggle and starting value. Those are typed as int, not
        /// bool, so the flag, value and handler must stay int together.
        /// </summary>
        [SerializeField]
        [UFGroup("IsPlaying")]
        [FormerlySerializedAs("_IsPlayingonlyWhenChanged")]
        [HideInInspector]
        protected bool _IsPlayingOnlyWhenChanged;
        [FormerlySerializedAs("_IsLoadingonlyWhenChanged")]
        [HideInInspector]
        [SerializeField]
        [UFGroup("IsLoading")]
        protected bool _IsLoadingOnlyWhenChanged;
        [UFGroup("IsDirectRecord")]
        [FormerlySerializedAs("_IsDirectRecordonlyWhenChanged")]
        [HideInInspector]
        [SerializeField]
        protected bool _IsDirectRecordOnlyWhenChanged;
        [UFGroup("RecortTime")]
        [FormerlySerializedAs("_RecortTimeonlyWhenChanged")]
        [SerializeField]
        [HideInInspector]
        protected bool _RecortTimeOnlyWhenChanged;
        [SerializeField]
        [FormerlySerializedAs("_CureentTimeonlyWhenChanged")]
        [UFGroup("CureentTime")]
        [HideInInspector]
        protected bool _CureentTimeOnlyWhenChanged;
        [FormerlySerializedAs("_RecordReleaseTimeonlyWhenChanged")]
        [HideInInspector]
        [SerializeField]
        [UFGroup("RecordReleaseTime")]
        protected bool _RecordReleaseTimeOnlyWhenChanged;
        [UFGroup("RecordSpeed")]
        [FormerlySerializedAs("_RecordSpeedonlyWhenChanged")]
        [SerializeField]
        [HideInInspector]
        protected bool _RecordSpeedOnlyWhenChanged;
        [FormerlySerializedAs("_IsTutorialonlyWhenChanged")]
        [SerializeField]
        [HideInInspector]
        [UFGroup("IsTutorial")]
        protected bool _IsTutorialOnlyWhenChanged;
        [UFGroup("NeedTicket")]
        [HideInInspector]
        [FormerlySerializedAs("_NeedTicketonlyWhenChanged")]
        [SerializeField]
        protected bool _NeedTicketOnlyWhenChanged;
        [UFGroup("SkinId")]
        [SerializeField]
        [HideInInspector]
        [FormerlySerializedAs("_SkinIdonlyWhenChanged")]
        protected bool _SkinIdOnlyWhenChanged;
        [SerializeField]
        [FormerlySerializedAs("_ScoreonlyWhenChanged")]
        [UFGroup("Score")]
        [HideInInspector]
        protected bool _ScoreOnlyWhenChanged;
        [SerializeField]
        [UFGroup("StarsCount")]
        [HideInInspector]
        [FormerlySerializedAs("_StarsCountonlyWhenChanged")]
        protected bool _StarsCountOnlyWhenChanged;
        [UFGroup("WatchedCound")]
        [SerializeField]
        [FormerlySerializedAs("_WatchedCoundonlyWhenChanged")]
        [HideInInspector]
        protected bool _WatchedCoundOnlyWhenChanged;
        [UFGroup("PlayerLineLevel")]
        [SerializeField]
        [FormerlySerializedAs("_PlayerLineLevelonlyWhenChanged")]
        [HideInInspector]
        protected bool _PlayerLineLevelOnlyWhenChanged;
        [SerializeField]
        [FormerlySerializedAs("_LevelNumonlyWhenChanged")]
        [UFGroup("LevelNum")]
        [HideInInspector]
        protected bool _LevelNumOnlyWhenChanged;
        
        /// <summary>
        /// Holds the screen type copied into the view model's BackMenuScreenType during
        /// InitializeViewModel. Nothing else in this class reads it, so changing it only affects
        /// code that reads the view model.
        /// </summary>
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public Type _BackMenuScreenType;
        
        /// <summary>
        /// Copied into the view model's BackMapScreenType in InitializeViewModel. It pairs with
        /// _BackMenuScreenType, and like it has no Bind toggle because no binding is made for it
        /// here.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public Type _BackMapScreenType;
        
        /// <summary>
        /// Bind switches are NonSerialized and start as true on every instance, so the inspector
        /// never saves them. To skip a binding, code must set the switch to false before Bind runs.
        /// Setting it afterwards leaves the existing subscription in place.
        /// </summary>
        [NonSerialized]
        [UFToggleGroup("PlayComplete")]
        [HideInInspector]
        public bool _BindPlayComplete = true;
        
        /// <summary>
        /// Starting values like this one are serialized, so a scene can preset them, and they flow
        /// one way into the view model in InitializeViewModel. Later view-model changes do not
        /// write back into these fields.
        /// </summary>
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public bool _PlayComplete;
        
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public string _PlayerName;
        
        [NonSerialized]
        [UFToggleGroup("PlayerName")]
        [HideInInspector]
        public bool _BindPlayerName = true;
        
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public bool _CompletePay;
        
        [NonSerialized]
        [UFToggleGroup("CompletePay")]
        [HideInInspector]
        public bool _BindCompletePay = true;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public int _LikeCount;
        
        [HideInInspector]
        [NonSerialized]
        [UFToggleGroup("LikeCount")]
        public bool _BindLikeCount = true;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public bool _IsHaveLike;
        
        [UFToggleGroup("IsHaveLike")]
        [NonSerialized]
        [HideInInspector]
        public bool _BindIsHaveLike = true;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public int _NeedGold;
        
        [NonSerialized]
        [HideInInspector]
        [UFToggleGroup("NeedGold")]
        public bool _BindNeedGold = true;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public int _NeedDiamond;
        
        [UFToggleGroup("NeedDiamond")]
        [HideInInspector]
        [NonSerialized]
        public bool _BindNeedDiamond = true;
        
        /// <summary>
        /// The starting value for IsPlaying is an int, matching IsPlayingChanged(int) and the
        /// view-model assignment in InitializeViewModel. Changing this type requires changing all
        /// three together.
        /// </summary>
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public int _IsPlaying;
        
        [NonSerialized]
        [HideInInspector]
        [UFToggleGroup("IsPlaying")]
        public bool _BindIsPlaying = true;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public bool _IsLoading;
        
        [NonSerialized]
        [HideInInspector]
        [UFToggleGroup("IsLoading")]
        public bool _BindIsLoading = true;
        
        /// <summary>
        /// This toggle is declared before its value field, unlike most of the others. Only the
        /// field name and UFToggleGroup name link it to the IsDirectRecord binding, so declaration
        /// order does not matter.
        /// </summary>
        [NonSerialized]
        [UFToggleGroup("IsDirectRecord")]
        [HideInInspector]
        public bool _BindIsDirectRecord = true;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public bool _IsDirectRecord;
        
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public int _RecortTime;
        
        [HideInInspector]
        [NonSerialized]
        [UFToggleGroup("RecortTime")]
        public bool _BindRecortTime = true;
        
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public float _CureentTime;
        
        [UFToggleGroup("CureentTime")]
        [NonSerialized]
        [HideInInspector]
        public bool _BindCureentTime = true;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public string _RecordReleaseTime;
        
        [HideInInspector]
        [UFToggleGroup("RecordReleaseTime")]
        [NonSerialized]
        public bool _BindRecordReleaseTime = true;
        
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public float _RecordSpeed;
        
        [UFToggleGroup("RecordSpeed")]
        [HideInInspector]
        [NonSerialized]
        public bool _BindRecordSpeed = true;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public bool _IsTutorial;
        
        [NonSerialized]
        [UFToggleGroup("IsTutorial")]
        [HideInInspector]
        public bool _BindIsTutorial = true;
        
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public int _NeedTicket;
        
        [HideInInspector]
        [UFToggleGroup("NeedTicket")]
        [NonSerialized]
        public bool _BindNeedTicket = true;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public int _SkinId;
        
        [NonSerialized]
        [HideInInspector]
        [UFToggleGroup("SkinId")]
        public bool _BindSkinId = true;
        
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public int _StarsCount;
        
        [HideInInspector]
        [UFToggleGroup("StarsCount")]
        [NonSerialized]
        public bool _BindStarsCount = true;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public int _Score;
        
        [NonSerialized]
        [HideInInspector]
        [UFToggleGroup("Score")]
        public bool _BindScore = true;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public int _PlayerLineLevel;
        
        [NonSerialized]
        [HideInInspector]
        [UFToggleGroup("PlayerLineLevel")]
        public bool _BindPlayerLineLevel = true;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public int _WatchedCound;
        
        [NonSerialized]
        [UFToggleGroup("WatchedCound")]
        [HideInInspector]
        public bool _BindWatchedCound = true;
        
        /// <summary>
        /// ChangeIconCmd has a toggle but no starting value, because it is a command. Bind connects
        /// it with BindCommandExecuted, so ChangeIconCmdExecuted runs when the command fires,
        /// including when this view fires it through ExecuteChangeIconCmd.
        /// </summary>
        [HideInInspector]
        [NonSerialized]
        [UFToggleGroup("ChangeIconCmd")]
        public bool _BindChangeIconCmd = true;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public int _LevelNum;
        
        [UFToggleGroup("LevelNum")]
        [NonSerialized]
        [HideInInspector]
        public bool _BindLevelNum = true;
        
        /// <summary>
        /// Controls whether CloseExecuted is subscribed to the view model's Close command. Unlike
        /// the other commands, Close has no Execute method in this class, so this view only listens
        /// to it.
        /// </summary>
        [UFToggleGroup("Close")]
        [HideInInspector]
        [NonSerialized]
        public bool _BindClose = true;
        
        /// <summary>
        /// Adds nothing to the inherited identifier. Subclasses can override it again to give the
        /// screen a fixed identifier.
        /// </summary>
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// Tells the MVVM layer which view-model class to create or accept for this view. This must
        /// stay in step with the casts in RecordHudScreen and InitializeViewModel, or those casts
        /// throw InvalidCastException.
        /// </summary>
        public override Type ViewModelType
        {
            get
            {
                return typeof(RecordHudScreenViewModel);
            }
        }
        
        /// <summary>
        /// Typed shortcut over ViewModelObject that every Bind and Execute method goes through. The
        /// explicit cast throws if another view-model type is attached. If no view model is
        /// attached yet it returns null, and the caller's member access then throws
        /// NullReferenceException.
        /// </summary>
        public RecordHudScreenViewModel RecordHudScreen
        {
            get
            {
                return ((RecordHudScreenViewModel)(ViewModelObject));
            }
        }
        
        /// <summary>
        /// Seeds a view model from the serialized starting values in this view. Each view-model
        /// property receives the matching underscore field, and no value is validated or converted
        /// on the way.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model)
        {
            // The base class runs first, so any value it sets on a shared property is then
            // overwritten by the assignments below.
            base.InitializeViewModel(model);
            // Casting the parameter, not reading RecordHudScreen, works even before the model is
            // stored as ViewModelObject. A model of another type throws InvalidCastException here.
            var viewModel = ((RecordHudScreenViewModel)(model));
            viewModel.BackMenuScreenType = this._BackMenuScreenType;
            viewModel.BackMapScreenType = this._BackMapScreenType;
            viewModel.PlayComplete = this._PlayComplete;
            // Strings are copied as they stand, so an unset _PlayerName or _RecordReleaseTime
            // reaches the view model as null.
            viewModel.PlayerName = this._PlayerName;
            viewModel.CompletePay = this._CompletePay;
            viewModel.LikeCount = this._LikeCount;
            viewModel.IsHaveLike = this._IsHaveLike;
            viewModel.NeedGold = this._NeedGold;
            viewModel.NeedDiamond = this._NeedDiamond;
            viewModel.IsPlaying = this._IsPlaying;
            viewModel.IsLoading = this._IsLoading;
            viewModel.IsDirectRecord = this._IsDirectRecord;
            viewModel.RecortTime = this._RecortTime;
            viewModel.CureentTime = this._CureentTime;
            viewModel.RecordReleaseTime = this._RecordReleaseTime;
            viewModel.RecordSpeed = this._RecordSpeed;
            viewModel.IsTutorial = this._IsTutorial;
            viewModel.NeedTicket = this._NeedTicket;
            viewModel.SkinId = this._SkinId;
            viewModel.StarsCount = this._StarsCount;
            viewModel.Score = this._Score;
            viewModel.PlayerLineLevel = this._PlayerLineLevel;
            viewModel.WatchedCound = this._WatchedCound;
            viewModel.LevelNum = this._LevelNum;
        }
        
        /// <summary>
        /// Subscribes this view's handlers to the view model, one property or command at a time,
        /// skipping any whose Bind switch is false. The bindings are made in the order listed,
        /// which is the order the initial calls arrive if the library pushes current values on
        /// bind.
        /// </summary>
        public override void Bind()
        {
            // Inherited bindings are set up before this screen's own, so base-class handlers are
            // subscribed first.
            base.Bind();
            if ((this._BindPlayComplete == true))
            {
                // Each property binding ties the view-model property's stream to the matching
                // virtual handler. The handler's parameter type must equal the property's value
                // type, for example bool here and int for LikeCount.
                ViewBindings.BindProperty(this, this.RecordHudScreen.PlayCompleteProperty, PlayCompleteChanged, this._PlayCompleteOnlyWhenChanged);
            }
            if ((this._BindPlayerName == true))
            {
                ViewBindings.BindProperty(this, this.RecordHudScreen.PlayerNameProperty, PlayerNameChanged, this._PlayerNameOnlyWhenChanged);
            }
            if ((this._BindCompletePay == true))
            {
                ViewBindings.BindProperty(this, this.RecordHudScreen.CompletePayProperty, CompletePayChanged, this._CompletePayOnlyWhenChanged);
            }
            if ((this._BindIsHaveLike == true))
            {
                ViewBindings.BindProperty(this, this.RecordHudScreen.IsHaveLikeProperty, IsHaveLikeChanged, this._IsHaveLikeOnlyWhenChanged);
            }
            if ((this._BindLikeCount == true))
            {
                ViewBindings.BindProperty(this, this.RecordHudScreen.LikeCountProperty, LikeCountChanged, this._LikeCountOnlyWhenChanged);
            }
            if ((this._BindNeedDiamond == true))
            {
                ViewBindings.BindProperty(this, this.RecordHudScreen.NeedDiamondProperty, NeedDiamondChanged, this._NeedDiamondOnlyWhenChanged);
            }
            if ((this._BindNeedGold == true))
            {
                ViewBindings.BindProperty(this, this.RecordHudScreen.NeedGoldProperty, NeedGoldChanged, this._NeedGoldOnlyWhenChanged);
            }
            if ((this._BindIsPlaying == true))
            {
                ViewBindings.BindProperty(this, this.RecordHudScreen.IsPlayingProperty, IsPlayingChanged, this._IsPlayingOnlyWhenChanged);
            }
            if ((this._BindIsLoading == true))
            {
                ViewBindings.BindProperty(this, this.RecordHudScreen.IsLoadingProperty, IsLoadingChanged, this._IsLoadingOnlyWhenChanged);
            }
            if ((this._BindIsDirectRecord == true))
            {
                ViewBindings.BindProperty(this, this.RecordHudScreen.IsDirectRecordProperty, IsDirectRecordChanged, this._IsDirectRecordOnlyWhenChanged);
            }
            if ((this._BindRecortTime == true))
            {
                ViewBindings.BindProperty(this, this.RecordHudScreen.RecortTimeProperty, RecortTimeChanged, this._RecortTimeOnlyWhenChanged);
            }
            if ((this._BindCureentTime == true))
            {
                ViewBindings.BindProperty(this, this.RecordHudScreen.CureentTimeProperty, CureentTimeChanged, this._CureentTimeOnlyWhenChanged);
            }
            if ((this._BindRecordReleaseTime == true))
            {
                ViewBindings.BindProperty(this, this.RecordHudScreen.RecordReleaseTimeProperty, RecordReleaseTimeChanged, this._RecordReleaseTimeOnlyWhenChanged);
            }
            if ((this._BindRecordSpeed == true))
            {
                ViewBindings.BindProperty(this, this.RecordHudScreen.RecordSpeedProperty, RecordSpeedChanged, this._RecordSpeedOnlyWhenChanged);
            }
            if ((this._BindIsTutorial == true))
            {
                ViewBindings.BindProperty(this, this.RecordHudScreen.IsTutorialProperty, IsTutorialChanged, this._IsTutorialOnlyWhenChanged);
            }
            if ((this._BindNeedTicket == true))
            {
                ViewBindings.BindProperty(this, this.RecordHudScreen.NeedTicketProperty, NeedTicketChanged, this._NeedTicketOnlyWhenChanged);
            }
            if ((this._BindSkinId == true))
            {
                ViewBindings.BindProperty(this, this.RecordHudScreen.SkinIdProperty, SkinIdChanged, this._SkinIdOnlyWhenChanged);
            }
            if ((this._BindScore == true))
            {
                ViewBindings.BindProperty(this, this.RecordHudScreen.ScoreProperty, ScoreChanged, this._ScoreOnlyWhenChanged);
            }
            if ((this._BindStarsCount == true))
            {
                ViewBindings.BindProperty(this, this.RecordHudScreen.StarsCountProperty, StarsCountChanged, this._StarsCountOnlyWhenChanged);
            }
            if ((this._BindWatchedCound == true))
            {
                ViewBindings.BindProperty(this, this.RecordHudScreen.WatchedCoundProperty, WatchedCoundChanged, this._WatchedCoundOnlyWhenChanged);
            }
            if ((this._BindPlayerLineLevel == true))
            {
                ViewBindings.BindProperty(this, this.RecordHudScreen.PlayerLineLevelProperty, PlayerLineLevelChanged, this._PlayerLineLevelOnlyWhenChanged);
            }
            // Commands use BindCommandExecuted instead of BindProperty and receive the command
            // object, not a value, so no OnlyWhenChanged flag applies.
            if ((this._BindChangeIconCmd == true))
            {
                ViewBindings.BindCommandExecuted(this, this.RecordHudScreen.ChangeIconCmd, ChangeIconCmdExecuted);
            }
            if ((this._BindLevelNum == true))
            {
                ViewBindings.BindProperty(this, this.RecordHudScreen.LevelNumProperty, LevelNumChanged, this._LevelNumOnlyWhenChanged);
            }
            // Close is the last binding and, like ChangeIconCmd, is a command subscription.
            if ((this._BindClose == true))
            {
                ViewBindings.BindCommandExecuted(this, this.RecordHudScreen.Close, CloseExecuted);
            }
        }
        
        /// <summary>
        /// Every Changed and Executed handler in this class has an empty body, so an unoverridden
        /// binding does nothing visible. Subclasses put the UI updates in overrides, for example
        /// showing the completion panel when arg1 is true.
        /// </summary>
        public virtual void PlayCompleteChanged(bool arg1)
        {
        }
        
        public virtual void PlayerNameChanged(string arg1)
        {
        }
        
        public virtual void CompletePayChanged(bool arg1)
        {
        }
        
        public virtual void IsHaveLikeChanged(bool arg1)
        {
        }
        
        public virtual void LikeCountChanged(int arg1)
        {
        }
        
        public virtual void NeedDiamondChanged(int arg1)
        {
        }
        
        public virtual void NeedGoldChanged(int arg1)
        {
        }
        
        /// <summary>
        /// Receives an int, not a bool, because IsPlaying is an int property. An override must
        /// compare it with numbers instead of treating it as true or false.
        /// </summary>
        public virtual void IsPlayingChanged(int arg1)
        {
        }
        
        public virtual void IsLoadingChanged(bool arg1)
        {
        }
        
        public virtual void IsDirectRecordChanged(bool arg1)
        {
        }
        
        public virtual void RecortTimeChanged(int arg1)
        {
        }
        
        public virtual void CureentTimeChanged(float arg1)
        {
        }
        
        public virtual void RecordReleaseTimeChanged(string arg1)
        {
        }
        
        public virtual void RecordSpeedChanged(float arg1)
        {
        }
        
        public virtual void IsTutorialChanged(bool arg1)
        {
        }
        
        public virtual void NeedTicketChanged(int arg1)
        {
        }
        
        public virtual void SkinIdChanged(int arg1)
        {
        }
        
        public virtual void ScoreChanged(int arg1)
        {
        }
        
        public virtual void StarsCountChanged(int arg1)
        {
        }
        
        public virtual void WatchedCoundChanged(int arg1)
        {
        }
        
        public virtual void PlayerLineLevelChanged(int arg1)
        {
        }
        
        /// <summary>
        /// Runs for every ChangeIconCmd that reaches the view model, whether it comes from this
        /// view's ExecuteChangeIconCmd or from elsewhere, provided _BindChangeIconCmd was true when
        /// Bind ran.
        /// </summary>
        public virtual void ChangeIconCmdExecuted(ChangeIconCmdCommand command)
        {
        }
        
        public virtual void LevelNumChanged(int arg1)
        {
        }
        
        /// <summary>
        /// Receives each Close command fired on the view model. This view has no method that fires
        /// Close itself.
        /// </summary>
        public virtual void CloseExecuted(CloseCommand command)
        {
        }
        
        /// <summary>
        /// Each parameterless Execute method builds a fresh command, marks the view model as its
        /// Sender, and pushes it into the view model's command stream with OnNext. Whatever is
        /// subscribed to that stream then handles it.
        /// </summary>
        public virtual void ExecuteRecordHudPlayCmd()
        {
            var cmd = new RecordHudPlayCmdCommand();
            // Sender is set before OnNext so subscribers see the originating view model while
            // handling the command. Reordering these lines would deliver a command with no Sender.
            cmd.Sender = this.RecordHudScreen;
            this.RecordHudScreen.RecordHudPlayCmd.OnNext(cmd);
        }
        
        public virtual void ExecuteRecordHudPauseCmd()
        {
            var cmd = new RecordHudPauseCmdCommand();
            cmd.Sender = this.RecordHudScreen;
            this.RecordHudScreen.RecordHudPauseCmd.OnNext(cmd);
        }
        
        public virtual void ExecuteRecordHudStopCmd()
        {
            var cmd = new RecordHudStopCmdCommand();
            cmd.Sender = this.RecordHudScreen;
            this.RecordHudScreen.RecordHudStopCmd.OnNext(cmd);
        }
        
        public virtual void ExecuteRecordHudPayAndPlayCmd()
        {
            var cmd = new RecordHudPayAndPlayCmdCommand();
            cmd.Sender = this.RecordHudScreen;
            this.RecordHudScreen.RecordHudPayAndPlayCmd.OnNext(cmd);
        }
        
        public virtual void ExecuteRecordHudPrainseCmd()
        {
            var cmd = new RecordHudPrainseCmdCommand();
            cmd.Sender = this.RecordHudScreen;
            this.RecordHudScreen.RecordHudPrainseCmd.OnNext(cmd);
        }
        
        public virtual void ExecuteRefreshRecordCmd()
        {
            var cmd = new RefreshRecordCmdCommand();
            cmd.Sender = this.RecordHudScreen;
            this.RecordHudScreen.RefreshRecordCmd.OnNext(cmd);
        }
        
        public virtual void ExecuteChangeSpeedCmd()
        {
            var cmd = new ChangeSpeedCmdCommand();
            cmd.Sender = this.RecordHudScreen;
            this.RecordHudScreen.ChangeSpeedCmd.OnNext(cmd);
        }
        
        public virtual void ExecuteAdsPayCmd()
        {
            var cmd = new AdsPayCmdCommand();
            cmd.Sender = this.RecordHudScreen;
            this.RecordHudScreen.AdsPayCmd.OnNext(cmd);
        }
        
        /// <summary>
        /// Firing ChangeIconCmd from here also reaches this view's own ChangeIconCmdExecuted if
        /// that binding is active, because the same stream feeds both.
        /// </summary>
        public virtual void ExecuteChangeIconCmd()
        {
            var cmd = new ChangeIconCmdCommand();
            cmd.Sender = this.RecordHudScreen;
            this.RecordHudScreen.ChangeIconCmd.OnNext(cmd);
        }
        
        public virtual void ExecuteUnlockCurrentLevelAdsCmd()
        {
            var cmd = new UnlockCurrentLevelAdsCmdCommand();
            cmd.Sender = this.RecordHudScreen;
            this.RecordHudScreen.UnlockCurrentLevelAdsCmd.OnNext(cmd);
        }
        
        public virtual void ExecuteShareRecordCmd()
        {
            var cmd = new ShareRecordCmdCommand();
            cmd.Sender = this.RecordHudScreen;
            this.RecordHudScreen.ShareRecordCmd.OnNext(cmd);
        }
        
        /// <summary>
        /// Follows the same create, set Sender, and OnNext pattern as the other commands. Any
        /// payment handling happens in whatever subscribes to CNPayRecordCmd, not in this view.
        /// </summary>
        public virtual void ExecuteCNPayRecordCmd()
        {
            var cmd = new CNPayRecordCmdCommand();
            cmd.Sender = this.RecordHudScreen;
            this.RecordHudScreen.CNPayRecordCmd.OnNext(cmd);
        }
        
        /// <summary>
        /// The overloads that take a command let a caller fill in command fields first. Passing
        /// null throws NullReferenceException when Sender is assigned.
        /// </summary>
        public virtual void ExecuteRecordHudPlayCmd(RecordHudPlayCmdCommand command)
        {
            // Any Sender already set by the caller is overwritten, so the pushed command always
            // names this view's model as its source.
            command.Sender = this.RecordHudScreen;
            this.RecordHudScreen.RecordHudPlayCmd.OnNext(command);
        }
        
        public virtual void ExecuteRecordHudPauseCmd(RecordHudPauseCmdCommand command)
        {
            command.Sender = this.RecordHudScreen;
            this.RecordHudScreen.RecordHudPauseCmd.OnNext(command);
        }
        
        public virtual void ExecuteRecordHudStopCmd(RecordHudStopCmdCommand command)
        {
            command.Sender = this.RecordHudScreen;
            this.RecordHudScreen.RecordHudStopCmd.OnNext(command);
        }
        
        public virtual void ExecuteRecordHudPayAndPlayCmd(RecordHudPayAndPlayCmdCommand command)
        {
            command.Sender = this.RecordHudScreen;
            this.RecordHudScreen.RecordHudPayAndPlayCmd.OnNext(command);
        }
        
        public virtual void ExecuteRecordHudPrainseCmd(RecordHudPrainseCmdCommand command)
        {
            command.Sender = this.RecordHudScreen;
            this.RecordHudScreen.RecordHudPrainseCmd.OnNext(command);
        }
        
        public virtual void ExecuteRefreshRecordCmd(RefreshRecordCmdCommand command)
        {
            command.Sender = this.RecordHudScreen;
            this.RecordHudScreen.RefreshRecordCmd.OnNext(command);
        }
        
        public virtual void ExecuteChangeSpeedCmd(ChangeSpeedCmdCommand command)
        {
            command.Sender = this.RecordHudScreen;
            this.RecordHudScreen.ChangeSpeedCmd.OnNext(command);
        }
        
        public virtual void ExecuteAdsPayCmd(AdsPayCmdCommand command)
        {
            command.Sender = this.RecordHudScreen;
            this.RecordHudScreen.AdsPayCmd.OnNext(command);
        }
        
        /// <summary>
        /// Passes the caller's ChangeIconCmdCommand object itself into the stream, so if bound,
        /// ChangeIconCmdExecuted here receives that object with the Sender set above.
        /// </summary>
        public virtual void ExecuteChangeIconCmd(ChangeIconCmdCommand command)
        {
            command.Sender = this.RecordHudScreen;
            this.RecordHudScreen.ChangeIconCmd.OnNext(command);
        }
        
        public virtual void ExecuteUnlockCurrentLevelAdsCmd(UnlockCurrentLevelAdsCmdCommand command)
        {
            command.Sender = this.RecordHudScreen;
            this.RecordHudScreen.UnlockCurrentLevelAdsCmd.OnNext(command);
        }
        
        public virtual void ExecuteShareRecordCmd(ShareRecordCmdCommand command)
        {
            command.Sender = this.RecordHudScreen;
            this.RecordHudScreen.ShareRecordCmd.OnNext(command);
        }
        
        /// <summary>
        /// This is the last of the command-taking overloads. Like the others, it forwards through
        /// RecordHudScreen, so it throws if no view model is attached.
        /// </summary>
        public virtual void ExecuteCNPayRecordCmd(CNPayRecordCmdCommand command)
        {
            command.Sender = this.RecordHudScreen;
            this.RecordHudScreen.CNPayRecordCmd.OnNext(command);
        }
    }
}
