/*
 * Connects a Unity scene object to a GameViewModel in both directions. InitializeViewModel seeds
 * the view model from hidden serialized fields. Bind then subscribes to the model's state
 * machines, collections, properties and commands, each gated by its own _Bind flag, and routes
 * every change to a virtual handler. By default those handlers do nothing, or create a view for a
 * collection item. The Execute methods run the other way: they build or take a command, set Game
 * as its Sender and push it onto the matching command stream of the same model. Subclasses add
 * behaviour by overriding the handlers, and three helper components are fetched lazily and cached
 * on first use.
 */
namespace RenleDor.AEX
{
    using uFrame.Attributes;
    using uFrame.MVVM;
    using UnityEngine;
    using UnityEngine.Serialization;
    
    
    /// <summary>
    /// Base for the concrete game view. Every handler is virtual, so a subclass overrides only the
    /// ones it needs. The model attached to this view must be a GameViewModel, because both
    /// InitializeViewModel and the Game property cast to that type.
    /// </summary>
    public class GameViewBase : uFrame.MVVM.ViewBase
    {
        
        /// <summary>
        /// Backing field for the GamePropertiesAutoInit property. A component assigned in the
        /// inspector is used unchanged. Otherwise the getter fills this field on first access, so
        /// EnsureComponent runs only while the field is still null.
        /// </summary>
        [SerializeField()]
        private GamePropertiesAutoInit _GamePropertiesAutoInit;
        
        /// <summary>
        /// Backing field for GameEasyTouchComponent, filled by the getter the same way as the field
        /// above when it is left unassigned.
        /// </summary>
        [SerializeField()]
        private GameEasyTouchComponent _GameEasyTouchComponent;
        
        /// <summary>
        /// Backing field for GameFeverComponent, cached by its getter on first access unless set in
        /// the inspector.
        /// </summary>
        [SerializeField()]
        private GameFeverComponent _GameFeverComponent;

		#region View Model Bindings
		
		/// <summary>
		/// The fields in this region are hidden in the inspector and read only by
		/// InitializeViewModel. Each ViewBase reference here is turned into that view's view model.
		/// A null reference sets the matching model property to null and does not fetch anything.
		/// </summary>
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("View Model Properties")]
		public ViewBase _MainObject;
		
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("View Model Properties")]
		public ViewBase _WorldEdge;
		
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("View Model Properties")]
		public ViewBase _Mechanism;
		
		/// <summary>
		/// Plain int seeds such as this one are copied to the model unchanged. They never go
		/// through the view service.
		/// </summary>
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("View Model Properties")]
		public int _CurrentStep;
		
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("View Model Properties")]
		public int _CurrentStar;
		
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("View Model Properties")]
		public int _CurrentTime;
		
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("View Model Properties")]
		public int _CurrentScore;
		
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("View Model Properties")]
		public int _CurrentExp;
		
		/// <summary>
		/// Converted with a cast to PathObjectViewModel. If the referenced view's model has a
		/// different type, the `as` cast gives null, and the model property ends up null with no
		/// error.
		/// </summary>
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("View Model Properties")]
		public ViewBase _CurrentPathObject;
		
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("View Model Properties")]
		public ViewBase _TrailObject;
		
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("View Model Properties")]
		public bool _TrailEnabled;
		
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("View Model Properties")]
		public bool _SolidBreakEnabled;
		
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("View Model Properties")]
		public int _RemainExtraStep;
		
		/// <summary>
		/// The only float seed. It is assigned directly to RemainFeverTime without rounding.
		/// </summary>
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("View Model Properties")]
		public float _RemainFeverTime;
		
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("View Model Properties")]
		public int _FeverLevel;
		
		/// <summary>
		/// Resolved to a GainStuffViewModel. As with the other references, a mismatched model type
		/// leaves Gains null.
		/// </summary>
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("View Model Properties")]
		public ViewBase _Gains;
		
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("View Model Properties")]
		public int _StarScore;
		
		/// <summary>
		/// Uses the same PathObjectViewModel cast as _CurrentPathObject. The two fields are
		/// resolved independently, so they can point at the same view or at different views.
		/// </summary>
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("View Model Properties")]
		public ViewBase _LastPathObjectNeedPay;
		
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("View Model Properties")]
		public ViewBase _GameLimit;
		
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("View Model Properties")]
		public bool _StopChangeStepText;
		
		/// <summary>
		/// Copied as is, so a string left unset in the scene reaches TutorialStageId unchanged,
		/// null included.
		/// </summary>
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("View Model Properties")]
		public string _TutorialStageId;
		
		/// <summary>
		/// Kept as its own int seed next to _CurrentTime. InitializeViewModel copies each of the
		/// two to its own model property and does not derive one from the other.
		/// </summary>
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("View Model Properties")]
		public int _CurrentTimeMilli;
		
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("View Model Properties")]
		public bool _CreateRectMode;
		
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("View Model Properties")]
		public int _CurrentFreeTime;
		
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("View Model Properties")]
		public int _BHRemainTime;
		#endregion
		#region State Bindings
		#region Properties
		/// <summary>
		/// FormerlySerializedAs lets Unity load values saved under the older lowercase field name
		/// into this field. Removing the attribute would reset scenes saved with the old name back
		/// to false. Bind passes this value as the third argument of BindStateProperty for
		/// GameFlowState.
		/// </summary>
		[FormerlySerializedAs("_GameFlowStateonlyWhenChanged")]
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("GameFlowState")]
		protected bool _GameFlowStateOnlyWhenChanged = false;

		#endregion
		#endregion
		#region Collections Bindings
		#region Properties
		/// <summary>
		/// Parent transform handed to BindToViewCollection for the Targets collection, together
		/// with _TargetsViewFirst. The old serialized name is kept through FormerlySerializedAs.
		/// </summary>
		[FormerlySerializedAs("_Targetsparent")]
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("Targets")]
		protected UnityEngine.Transform _TargetsParent;
		
		/// <summary>
		/// Second option for the Targets collection binding. Bind forwards it to
		/// BindToViewCollection as the last argument, after the parent transform.
		/// </summary>
		[FormerlySerializedAs("_TargetsviewFirst")]
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("Targets")]
		protected bool _TargetsViewFirst = false;
		
		/// <summary>
		/// Parent transform for the Collectables collection views, used with _CollectablesViewFirst
		/// in Bind.
		/// </summary>
		[FormerlySerializedAs("_Collectablesparent")]
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("Collectables")]
		protected UnityEngine.Transform _CollectablesParent;
		
		/// <summary>
		/// Collection binding option for Collectables, forwarded to BindToViewCollection unchanged.
		/// </summary>
		[FormerlySerializedAs("_CollectablesviewFirst")]
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("Collectables")]
		protected bool _CollectablesViewFirst = false;
		
		/// <summary>
		/// Parent transform for the PlayerGenerateds collection views. Bind passes it together with
		/// _PlayerGeneratedsViewFirst.
		/// </summary>
		[FormerlySerializedAs("_PlayerGeneratedsparent")]
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("PlayerGenerateds")]
		protected UnityEngine.Transform _PlayerGeneratedsParent;
		
		/// <summary>
		/// Collection binding option for PlayerGenerateds. FormerlySerializedAs keeps values saved
		/// under the old name.
		/// </summary>
		[FormerlySerializedAs("_PlayerGeneratedsviewFirst")]
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("PlayerGenerateds")]
		protected bool _PlayerGeneratedsViewFirst = false;
		
		/// <summary>
		/// Third argument of BindStateProperty for the PlaybackState machine, paired with
		/// _GameFlowStateOnlyWhenChanged, which does the same for the GameFlowState machine.
		/// </summary>
		[FormerlySerializedAs("_PlaybackStateonlyWhenChanged")]
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("PlaybackState")]
		protected bool _PlaybackStateOnlyWhenChanged = false;
		
		/// <summary>
		/// Parent transform for the GainObjects collection views, passed with
		/// _GainObjectsViewFirst.
		/// </summary>
		[FormerlySerializedAs("_GainObjectsparent")]
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("GainObjects")]
		protected UnityEngine.Transform _GainObjectsParent;
		
		/// <summary>
		/// Collection binding option for GainObjects, forwarded as the final argument of
		/// BindToViewCollection.
		/// </summary>
		[FormerlySerializedAs("_GainObjectsviewFirst")]
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("GainObjects")]
		protected bool _GainObjectsViewFirst = false;
		
		/// <summary>
		/// Parent transform for the ComboCollection views, passed with _ComboCollectionViewFirst.
		/// </summary>
		[FormerlySerializedAs("_ComboCollectionparent")]
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("ComboCollection")]
		protected UnityEngine.Transform _ComboCollectionParent;
		
		/// <summary>
		/// Collection binding option for ComboCollection.
		/// </summary>
		[FormerlySerializedAs("_ComboCollectionviewFirst")]
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("ComboCollection")]
		protected bool _ComboCollectionViewFirst = false;
		#endregion
		#endregion
		#region Property Bindings
		#region Properties
		/// <summary>
		/// Third argument of BindProperty for FeverLevel. The two fields below serve CurrentTime
		/// and CurrentFreeTime the same way.
		/// </summary>
		[FormerlySerializedAs("_FeverLevelonlyWhenChanged")]
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("FeverLevel")]
		protected bool _FeverLevelOnlyWhenChanged = false;
		
		/// <summary>
		/// BindProperty option for the CurrentTime subscription made in Bind.
		/// </summary>
		[FormerlySerializedAs("_CurrentTimeonlyWhenChanged")]
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("CurrentTime")]
		protected bool _CurrentTimeOnlyWhenChanged = false;
		
		/// <summary>
		/// BindProperty option for the CurrentFreeTime subscription.
		/// </summary>
		[FormerlySerializedAs("_CurrentFreeTimeonlyWhenChanged")]
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("CurrentFreeTime")]
		protected bool _CurrentFreeTimeOnlyWhenChanged = false;
		#endregion
		#region Events
		
		/// <summary>
		/// Each _Bind flag in this region defaults to true and is read only inside Bind. A flag has
		/// to be set before Bind runs for it to decide whether that subscription is made at all.
		/// </summary>
		[UFToggleGroup("GameFlowState")]
		[HideInInspector()]
		public bool _BindGameFlowState = true;
		
		[UFToggleGroup("Targets")]
		[HideInInspector()]
		public bool _BindTargets = true;
		
		[UFToggleGroup("Collectables")]
		[HideInInspector()]
		public bool _BindCollectables = true;
		
		[UFToggleGroup("PlayerGenerateds")]
		[HideInInspector()]
		public bool _BindPlayerGenerateds = true;
		
		[UFToggleGroup("PlaybackState")]
		[HideInInspector()]
		public bool _BindPlaybackState = true;
		
		/// <summary>
		/// Command flags like this one subscribe a RemoveNullObjectExecuted-style handler to the
		/// command stream. Turning one off does not stop the matching Execute method from pushing
		/// commands.
		/// </summary>
		[UFToggleGroup("RemoveNullObject")]
		[HideInInspector()]
		public bool _BindRemoveNullObject = true;
		
		[UFToggleGroup("SwitchMainObjectSkill")]
		[HideInInspector()]
		public bool _BindSwitchMainObjectSkill = true;
		
		[UFToggleGroup("GameEndLongTap")]
		[HideInInspector()]
		public bool _BindGameEndLongTap = true;
		
		[UFToggleGroup("GainObjects")]
		[HideInInspector()]
		public bool _BindGainObjects = true;
		
		[UFToggleGroup("GameSprayGains")]
		[HideInInspector()]
		public bool _BindGameSprayGains = true;
		
		[UFToggleGroup("BreakPathObject")]
		[HideInInspector()]
		public bool _BindBreakPathObject = true;
		
		[UFToggleGroup("BreakSolidPathObject")]
		[HideInInspector()]
		public bool _BindBreakSolidPathObject = true;
		
		[UFToggleGroup("ComboCollection")]
		[HideInInspector()]
		public bool _BindComboCollection = true;
		
		/// <summary>
		/// Controls the FeverLevel property binding. Its companion option is
		/// _FeverLevelOnlyWhenChanged.
		/// </summary>
		[UFToggleGroup("FeverLevel")]
		[HideInInspector()]
		public bool _BindFeverLevel = true;
		
		[UFToggleGroup("StageToNormal")]
		[HideInInspector()]
		public bool _BindStageToNormal = true;
		
		[UFToggleGroup("ReplayMode")]
		[HideInInspector()]
		public bool _BindReplayMode = true;
		
		[UFToggleGroup("CurrentTime")]
		[HideInInspector()]
		public bool _BindCurrentTime = true;
		
		[UFToggleGroup("CurrentFreeTime")]
		[HideInInspector()]
		public bool _BindCurrentFreeTime = true;
		
		[UFToggleGroup("KineticGains")]
		[HideInInspector()]
		public bool _BindKineticGains = true;
		
		/// <summary>
		/// Last flag read by Bind. It gates the GameMiscCMD command subscription.
		/// </summary>
		[UFToggleGroup("GameMiscCMD")]
		[HideInInspector()]
		public bool _BindGameMiscCMD = true;
		#endregion
		#endregion
        
        /// <summary>
        /// Returns the base identifier unchanged. It is kept as an override point for subclasses.
        /// </summary>
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// Declares GameViewModel as the model type this view expects. The casts in Game and
        /// InitializeViewModel rely on it.
        /// </summary>
        public override System.Type ViewModelType
        {
            get
            {
                return typeof(GameViewModel);
            }
        }
        
        /// <summary>
        /// Hard cast of ViewModelObject. It gives null when no model is attached and throws
        /// InvalidCastException for any other model type. Bind and every Execute method dereference
        /// this property, so they need a GameViewModel already attached.
        /// </summary>
        public GameViewModel Game
        {
            get
            {
                return ((GameViewModel)(ViewModelObject));
            }
        }
        
        /// <summary>
        /// Returns the cached component, or calls EnsureComponent on this GameObject and stores the
        /// result in the backing field, so later reads skip that call.
        /// </summary>
        public virtual GamePropertiesAutoInit GamePropertiesAutoInit
        {
            get
            {
                return this._GamePropertiesAutoInit ?? (this._GamePropertiesAutoInit = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<GamePropertiesAutoInit>(this.gameObject));
            }
        }
        
        public virtual GameEasyTouchComponent GameEasyTouchComponent
        {
            get
            {
                return this._GameEasyTouchComponent ?? (this._GameEasyTouchComponent = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<GameEasyTouchComponent>(this.gameObject));
            }
        }
        
        public virtual GameFeverComponent GameFeverComponent
        {
            get
            {
                return this._GameFeverComponent ?? (this._GameFeverComponent = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<GameFeverComponent>(this.gameObject));
            }
        }
        
        /// <summary>
        /// Runs the base initialisation first, then copies every View Model Properties seed onto
        /// the model. Collections, state machines and commands are not touched here; they are
        /// handled in Bind.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
			// Direct cast: a model of any other type throws here before any property is assigned.
			var viewModel = ((GameViewModel)(model));

			#region View Model Properties
			// View reference pattern used for every ViewBase seed. Example: with _MainObject null,
			// MainObject becomes null and FetchViewModel is never called. With it set, the
			// referenced view's model is fetched and cast, and a wrong type also ends as null.
			viewModel.MainObject = _MainObject != null ? uFrame.MVVM.Services.ViewService.FetchViewModel(_MainObject) as MainObjectViewModel : null;
			viewModel.WorldEdge = _WorldEdge != null ? uFrame.MVVM.Services.ViewService.FetchViewModel(_WorldEdge) as WorldEdgeViewModel : null;
			viewModel.Mechanism = _Mechanism != null ? uFrame.MVVM.Services.ViewService.FetchViewModel(_Mechanism) as GameMechanismViewModel : null;
			// Value seeds are plain assignments, so an unset int in the inspector puts 0 on the
			// model. Example: a stage saved with _CurrentStep 5 starts with CurrentStep 5.
			viewModel.CurrentStep = _CurrentStep;
			viewModel.CurrentStar = _CurrentStar;
			viewModel.CurrentTime = _CurrentTime;
			viewModel.CurrentScore = _CurrentScore;
			viewModel.CurrentExp = _CurrentExp;
			viewModel.CurrentPathObject = _CurrentPathObject != null ? uFrame.MVVM.Services.ViewService.FetchViewModel(_CurrentPathObject) as PathObjectViewModel : null;
			viewModel.TrailObject = _TrailObject != null ? uFrame.MVVM.Services.ViewService.FetchViewModel(_TrailObject) as TrailObjectViewModel : null;
			viewModel.TrailEnabled = _TrailEnabled;
			viewModel.SolidBreakEnabled = _SolidBreakEnabled;
			viewModel.RemainExtraStep = _RemainExtraStep;
			viewModel.RemainFeverTime = _RemainFeverTime;
			viewModel.FeverLevel = _FeverLevel;
			viewModel.Gains = _Gains != null ? uFrame.MVVM.Services.ViewService.FetchViewModel(_Gains) as GainStuffViewModel : null;
			viewModel.StarScore = _StarScore;
			viewModel.LastPathObjectNeedPay = _LastPathObjectNeedPay != null ? uFrame.MVVM.Services.ViewService.FetchViewModel(_LastPathObjectNeedPay) as PathObjectViewModel : null;
			viewModel.GameLimit = _GameLimit != null ? uFrame.MVVM.Services.ViewService.FetchViewModel(_GameLimit) as GameLimitViewModel : null;
			viewModel.StopChangeStepText = _StopChangeStepText;
			// The string reference is assigned directly.
			viewModel.TutorialStageId = _TutorialStageId;
			viewModel.CurrentTimeMilli = _CurrentTimeMilli;
			viewModel.CreateRectMode = _CreateRectMode;
			viewModel.CurrentFreeTime = _CurrentFreeTime;
			viewModel.BHRemainTime = _BHRemainTime;
			#endregion
        }
        
        /// <summary>
        /// Calls base.Bind first, then makes the subscriptions in the order written, each one only
        /// when its _Bind flag is true. With every flag false, no subscriptions are made here. The
        /// Execute methods still work regardless of these flags.
        /// </summary>
        public override void Bind()
        {
			base.Bind();
            if (_BindGameFlowState)
            {
                // The GameFlowState machine drives GameFlowStateChanged, which fans the state out
                // to the On* hooks.
                this.BindStateProperty(this.Game.GameFlowStateProperty, this.GameFlowStateChanged, this._GameFlowStateOnlyWhenChanged); 
            }
            if (this._BindTargets)
            {
                // Collection bindings take a factory, an added callback and a removed callback,
                // plus the parent transform and the view-first option from the fields above.
                this.BindToViewCollection(this.Game.Targets, this.TargetsCreateView, this.TargetsAdded, this.TargetsRemoved, this._TargetsParent, this._TargetsViewFirst); 
            }
            if (this._BindCollectables)
            {
                this.BindToViewCollection(this.Game.Collectables, this.CollectablesCreateView, this.CollectablesAdded, this.CollectablesRemoved, this._CollectablesParent, this._CollectablesViewFirst); 
            }
            if (this._BindPlayerGenerateds)
            {
                this.BindToViewCollection(this.Game.PlayerGenerateds, this.PlayerGeneratedsCreateView, this.PlayerGeneratedsAdded, this.PlayerGeneratedsRemoved, this._PlayerGeneratedsParent, this._PlayerGeneratedsViewFirst); 
            }
            if (this._BindPlaybackState)
            {
                this.BindStateProperty(this.Game.PlaybackStateProperty, this.PlaybackStateChanged, this._PlaybackStateOnlyWhenChanged); 
            }
            if (this._BindRemoveNullObject)
            {
                // Command bindings call the Executed handler for commands pushed onto that stream,
                // including commands sent by this view's own Execute methods.
                this.BindCommandExecuted(this.Game.RemoveNullObject, this.RemoveNullObjectExecuted); 
            }
            if (this._BindSwitchMainObjectSkill)
            {
                this.BindCommandExecuted(this.Game.SwitchMainObjectSkill, this.SwitchMainObjectSkillExecuted); 
            }
            if (this._BindGameEndLongTap)
            {
                this.BindCommandExecuted(this.Game.GameEndLongTap, this.GameEndLongTapExecuted); 
            }
            if (this._BindGainObjects)
            {
                this.BindToViewCollection(this.Game.GainObjects, this.GainObjectsCreateView, this.GainObjectsAdded, this.GainObjectsRemoved, this._GainObjectsParent, this._GainObjectsViewFirst); 
            }
            if (this._BindGameSprayGains)
            {
                this.BindCommandExecuted(this.Game.GameSprayGains, this.GameSprayGainsExecuted); 
            }
            if (this._BindBreakPathObject)
            {
                this.BindCommandExecuted(this.Game.BreakPathObject, this.BreakPathObjectExecuted); 
            }
            if (this._BindBreakSolidPathObject)
            {
                this.BindCommandExecuted(this.Game.BreakSolidPathObject, this.BreakSolidPathObjectExecuted); 
            }
            if (this._BindComboCollection)
            {
                this.BindToViewCollection(this.Game.ComboCollection, this.ComboCollectionCreateView, this.ComboCollectionAdded, this.ComboCollectionRemoved, this._ComboCollectionParent, this._ComboCollectionViewFirst); 
            }
            if (this._BindFeverLevel)
            {
                // Property bindings hand the new int value to the Changed handler. The
                // OnlyWhenChanged field is passed as the third argument.
                this.BindProperty(this.Game.FeverLevelProperty, this.FeverLevelChanged, this._FeverLevelOnlyWhenChanged); 
            }
            if (this._BindStageToNormal)
            {
                this.BindCommandExecuted(this.Game.StageToNormal, this.StageToNormalExecuted); 
            }
            if (this._BindReplayMode)
            {
                this.BindCommandExecuted(this.Game.ReplayMode, this.ReplayModeExecuted); 
            }
            if (this._BindCurrentTime)
            {
                this.BindProperty(this.Game.CurrentTimeProperty, this.CurrentTimeChanged, this._CurrentTimeOnlyWhenChanged); 
            }
            if (this._BindCurrentFreeTime)
            {
                this.BindProperty(this.Game.CurrentFreeTimeProperty, this.CurrentFreeTimeChanged, this._CurrentFreeTimeOnlyWhenChanged); 
            }
            if (this._BindKineticGains)
            {
                this.BindCommandExecuted(this.Game.KineticGains, this.KineticGainsExecuted); 
            }
            if (this._BindGameMiscCMD)
            {
                this.BindCommandExecuted(this.Game.GameMiscCMD, this.GameMiscCMDExecuted); 
            }
        }
        
        /// <summary>
        /// Maps the new GameFlowState to a hook with type tests. The tests are separate ifs rather
        /// than else-ifs, so a state object that is an instance of several of these types calls
        /// each matching hook in the order listed. A state matching none of them calls nothing.
        /// </summary>
        public virtual void GameFlowStateChanged(Invert.StateMachine.State arg1)
        {
            if ((arg1 is Idle))
            {
                this.OnIdle();
            }
            if ((arg1 is Running))
            {
                this.OnRunning();
            }
            if ((arg1 is Won))
            {
                this.OnWon();
            }
            if ((arg1 is Lost))
            {
                this.OnLost();
            }
            if ((arg1 is Paused))
            {
                this.OnPaused();
            }
            if ((arg1 is Finished))
            {
                this.OnFinished();
            }
            if ((arg1 is CollectingGame))
            {
                this.OnCollectingGame();
            }
            if ((arg1 is BuyStep))
            {
                this.OnBuyStep();
            }
            if ((arg1 is CollectingTip))
            {
                this.OnCollectingTip();
            }
            if ((arg1 is BlackHoleStage))
            {
                this.OnBlackHoleStage();
            }
        }
        
        /// <summary>
        /// Empty state hooks like this one are the places to override. Each runs from
        /// GameFlowStateChanged or PlaybackStateChanged when its state becomes current.
        /// </summary>
        public virtual void OnIdle()
        {
        }
        
        public virtual void OnRunning()
        {
        }
        
        public virtual void OnWon()
        {
        }
        
        public virtual void OnLost()
        {
        }
        
        public virtual void OnPaused()
        {
        }
        
        public virtual void OnFinished()
        {
        }
        
        public virtual void OnCollectingGame()
        {
        }
        
        public virtual void OnBuyStep()
        {
        }
        
        public virtual void OnCollectingTip()
        {
        }
        
        public virtual void OnBlackHoleStage()
        {
        }
        
        /// <summary>
        /// Default factory for a Targets item: InstantiateView builds a view for the item's model.
        /// Override it to choose a prefab or to reuse an existing view.
        /// </summary>
        public virtual ViewBase TargetsCreateView(ViewModel viewModel)
        {
            return this.InstantiateView(viewModel);
        }
        
        /// <summary>
        /// Called with the view of a Targets item as it is added. It is empty by default, as is the
        /// matching removed callback.
        /// </summary>
        public virtual void TargetsAdded(ViewBase view)
        {
        }
        
        public virtual void TargetsRemoved(ViewBase view)
        {
        }
        
        /// <summary>
        /// Collectables factory, with the same default as TargetsCreateView.
        /// </summary>
        public virtual ViewBase CollectablesCreateView(ViewModel viewModel)
        {
            return this.InstantiateView(viewModel);
        }
        
        public virtual void CollectablesAdded(ViewBase view)
        {
        }
        
        public virtual void CollectablesRemoved(ViewBase view)
        {
        }
        
        /// <summary>
        /// Default view factory for PlayerGenerateds items.
        /// </summary>
        public virtual ViewBase PlayerGeneratedsCreateView(ViewModel viewModel)
        {
            return this.InstantiateView(viewModel);
        }
        
        public virtual void PlayerGeneratedsAdded(ViewBase view)
        {
        }
        
        public virtual void PlayerGeneratedsRemoved(ViewBase view)
        {
        }
        
        /// <summary>
        /// Same dispatch as GameFlowStateChanged, applied to the playback state machine. The
        /// separate ifs again allow more than one hook to run for a single state.
        /// </summary>
        public virtual void PlaybackStateChanged(Invert.StateMachine.State arg1)
        {
            if ((arg1 is PlaybackIdle))
            {
                this.OnPlaybackIdle();
            }
            if ((arg1 is PlaybackPlaying))
            {
                this.OnPlaybackPlaying();
            }
            if ((arg1 is PlaybackPaused))
            {
                this.OnPlaybackPaused();
            }
            if ((arg1 is PlaybackFinished))
            {
                this.OnPlaybackFinished();
            }
        }
        
        public virtual void OnPlaybackIdle()
        {
        }
        
        public virtual void OnPlaybackPlaying()
        {
        }
        
        public virtual void OnPlaybackPaused()
        {
        }
        
        public virtual void OnPlaybackFinished()
        {
        }
        
        /// <summary>
        /// Receives each RemoveNullObject command after it is executed. It is empty by default.
        /// </summary>
        public virtual void RemoveNullObjectExecuted(RemoveNullObjectCommand command)
        {
        }
        
        public virtual void SwitchMainObjectSkillExecuted(SwitchMainObjectSkillCommand command)
        {
        }
        
        public virtual void GameEndLongTapExecuted(GameEndLongTapCommand command)
        {
        }
        
        /// <summary>
        /// Default view factory for GainObjects items.
        /// </summary>
        public virtual ViewBase GainObjectsCreateView(ViewModel viewModel)
        {
            return this.InstantiateView(viewModel);
        }
        
        public virtual void GainObjectsAdded(ViewBase view)
        {
        }
        
        public virtual void GainObjectsRemoved(ViewBase view)
        {
        }
        
        /// <summary>
        /// Handlers for commands bound in Bind. Each receives the command object, so an override
        /// can read its Sender and, where present, its Argument.
        /// </summary>
        public virtual void GameSprayGainsExecuted(GameSprayGainsCommand command)
        {
        }
        
        public virtual void BreakPathObjectExecuted(BreakPathObjectCommand command)
        {
        }
        
        public virtual void BreakSolidPathObjectExecuted(BreakSolidPathObjectCommand command)
        {
        }
        
        /// <summary>
        /// Default view factory for ComboCollection items.
        /// </summary>
        public virtual ViewBase ComboCollectionCreateView(ViewModel viewModel)
        {
            return this.InstantiateView(viewModel);
        }
        
        public virtual void ComboCollectionAdded(ViewBase view)
        {
        }
        
        public virtual void ComboCollectionRemoved(ViewBase view)
        {
        }
        
        /// <summary>
        /// Receives the new FeverLevel value when the property binding fires.
        /// </summary>
        public virtual void FeverLevelChanged(int arg1)
        {
        }
        
        public virtual void StageToNormalExecuted(StageToNormalCommand command)
        {
        }
        
        public virtual void ReplayModeExecuted(ReplayModeCommand command)
        {
        }
        
        /// <summary>
        /// Receives each new CurrentTime value. The CurrentFreeTime handler below works the same
        /// way.
        /// </summary>
        public virtual void CurrentTimeChanged(int arg1)
        {
        }
        
        public virtual void CurrentFreeTimeChanged(int arg1)
        {
        }
        
        public virtual void KineticGainsExecuted(KineticGainsCommand command)
        {
        }
        
        public virtual void GameMiscCMDExecuted(GameMiscCMDCommand command)
        {
        }
        
        /// <summary>
        /// Parameterless senders like this one build a fresh command on every call, stamp Game as
        /// the Sender and push it with OnNext. So whatever handles StartGame on the model side sees
        /// this view model as the origin.
        /// </summary>
        public virtual void ExecuteStartGame()
        {
            var cmd = this.Game.StartGame;
            // A new command object per call, so repeated calls never share state between sends.
            StartGameCommand command = new StartGameCommand();
            command.Sender = Game;
            // OnNext delivers the command to the model's StartGame stream.
            cmd.OnNext(command);
        }
        
        public virtual void ExecuteWinGame()
        {
            var cmd = this.Game.WinGame;
            WinGameCommand command = new WinGameCommand();
            command.Sender = Game;
            cmd.OnNext(command);
        }
        
        public virtual void ExecuteLoseGame()
        {
            var cmd = this.Game.LoseGame;
            LoseGameCommand command = new LoseGameCommand();
            command.Sender = Game;
            cmd.OnNext(command);
        }
        
        public virtual void ExecutePauseGame()
        {
            var cmd = this.Game.PauseGame;
            PauseGameCommand command = new PauseGameCommand();
            command.Sender = Game;
            cmd.OnNext(command);
        }
        
        public virtual void ExecuteResumeGame()
        {
            var cmd = this.Game.ResumeGame;
            ResumeGameCommand command = new ResumeGameCommand();
            command.Sender = Game;
            cmd.OnNext(command);
        }
        
        public virtual void ExecuteEndGame()
        {
            var cmd = this.Game.EndGame;
            EndGameCommand command = new EndGameCommand();
            command.Sender = Game;
            cmd.OnNext(command);
        }
        
        public virtual void ExecuteCollectOver()
        {
            var cmd = this.Game.CollectOver;
            CollectOverCommand command = new CollectOverCommand();
            command.Sender = Game;
            cmd.OnNext(command);
        }
        
        public virtual void ExecuteBuyStepPauseCommand()
        {
            var cmd = this.Game.BuyStepPauseCommand;
            BuyStepPauseCommandCommand command = new BuyStepPauseCommandCommand();
            command.Sender = Game;
            cmd.OnNext(command);
        }
        
        public virtual void ExecuteCreatePathObject()
        {
            var cmd = this.Game.CreatePathObject;
            CreatePathObjectCommand command = new CreatePathObjectCommand();
            command.Sender = Game;
            cmd.OnNext(command);
        }
        
        /// <summary>
        /// Also reaches RemoveNullObjectExecuted above whenever _BindRemoveNullObject was true when
        /// Bind ran.
        /// </summary>
        public virtual void ExecuteRemoveNullObject()
        {
            var cmd = this.Game.RemoveNullObject;
            RemoveNullObjectCommand command = new RemoveNullObjectCommand();
            command.Sender = Game;
            cmd.OnNext(command);
        }
        
        public virtual void ExecutePlaybackStart()
        {
            var cmd = this.Game.PlaybackStart;
            PlaybackStartCommand command = new PlaybackStartCommand();
            command.Sender = Game;
            cmd.OnNext(command);
        }
        
        public virtual void ExecutePlaybackPause()
        {
            var cmd = this.Game.PlaybackPause;
            PlaybackPauseCommand command = new PlaybackPauseCommand();
            command.Sender = Game;
            cmd.OnNext(command);
        }
        
        public virtual void ExecutePlaybackResume()
        {
            var cmd = this.Game.PlaybackResume;
            PlaybackResumeCommand command = new PlaybackResumeCommand();
            command.Sender = Game;
            cmd.OnNext(command);
        }
        
        public virtual void ExecutePlaybackStop()
        {
            var cmd = this.Game.PlaybackStop;
            PlaybackStopCommand command = new PlaybackStopCommand();
            command.Sender = Game;
            cmd.OnNext(command);
        }
        
        public virtual void ExecutePlayBackSpeedSet()
        {
            var cmd = this.Game.PlayBackSpeedSet;
            PlayBackSpeedSetCommand command = new PlayBackSpeedSetCommand();
            command.Sender = Game;
            cmd.OnNext(command);
        }
        
        public virtual void ExecuteInitGamePara()
        {
            var cmd = this.Game.InitGamePara;
            InitGameParaCommand command = new InitGameParaCommand();
            command.Sender = Game;
            cmd.OnNext(command);
        }
        
        /// <summary>
        /// Sends on the same GameEndLongTap stream that Bind subscribes to, so this view's
        /// GameEndLongTapExecuted also sees the command.
        /// </summary>
        public virtual void ExecuteGameEndLongTap()
        {
            var cmd = this.Game.GameEndLongTap;
            GameEndLongTapCommand command = new GameEndLongTapCommand();
            command.Sender = Game;
            cmd.OnNext(command);
        }
        
        public virtual void ExecuteGetLootKeyList()
        {
            var cmd = this.Game.GetLootKeyList;
            GetLootKeyListCommand command = new GetLootKeyListCommand();
            command.Sender = Game;
            cmd.OnNext(command);
        }
        
        public virtual void ExecuteAddCombo()
        {
            var cmd = this.Game.AddCombo;
            AddComboCommand command = new AddComboCommand();
            command.Sender = Game;
            cmd.OnNext(command);
        }
        
        public virtual void ExecuteStageToNormal()
        {
            var cmd = this.Game.StageToNormal;
            StageToNormalCommand command = new StageToNormalCommand();
            command.Sender = Game;
            cmd.OnNext(command);
        }
        
        public virtual void ExecuteRestartGame()
        {
            var cmd = this.Game.RestartGame;
            RestartGameCommand command = new RestartGameCommand();
            command.Sender = Game;
            cmd.OnNext(command);
        }
        
        public virtual void ExecuteCollectOverToTip()
        {
            var cmd = this.Game.CollectOverToTip;
            CollectOverToTipCommand command = new CollectOverToTipCommand();
            command.Sender = Game;
            cmd.OnNext(command);
        }
        
        public virtual void ExecuteGotoBlackHole()
        {
            var cmd = this.Game.GotoBlackHole;
            GotoBlackHoleCommand command = new GotoBlackHoleCommand();
            command.Sender = Game;
            cmd.OnNext(command);
        }
        
        /// <summary>
        /// Overloads that take a command overwrite its Sender with Game before sending. A caller
        /// can prefill other fields, but any Sender it sets is replaced.
        /// </summary>
        public virtual void ExecuteStartGame(StartGameCommand command)
        {
            command.Sender = Game;
            Game.StartGame.OnNext(command);
        }
        
        public virtual void ExecuteWinGame(WinGameCommand command)
        {
            command.Sender = Game;
            Game.WinGame.OnNext(command);
        }
        
        public virtual void ExecuteLoseGame(LoseGameCommand command)
        {
            command.Sender = Game;
            Game.LoseGame.OnNext(command);
        }
        
        public virtual void ExecutePauseGame(PauseGameCommand command)
        {
            command.Sender = Game;
            Game.PauseGame.OnNext(command);
        }
        
        public virtual void ExecuteResumeGame(ResumeGameCommand command)
        {
            command.Sender = Game;
            Game.ResumeGame.OnNext(command);
        }
        
        public virtual void ExecuteEndGame(EndGameCommand command)
        {
            command.Sender = Game;
            Game.EndGame.OnNext(command);
        }
        
        public virtual void ExecuteCollectOver(CollectOverCommand command)
        {
            command.Sender = Game;
            Game.CollectOver.OnNext(command);
        }
        
        public virtual void ExecuteBuyStepPauseCommand(BuyStepPauseCommandCommand command)
        {
            command.Sender = Game;
            Game.BuyStepPauseCommand.OnNext(command);
        }
        
        public virtual void ExecuteCreatePathObject(CreatePathObjectCommand command)
        {
            command.Sender = Game;
            Game.CreatePathObject.OnNext(command);
        }
        
        public virtual void ExecuteRemoveNullObject(RemoveNullObjectCommand command)
        {
            command.Sender = Game;
            Game.RemoveNullObject.OnNext(command);
        }
        
        public virtual void ExecutePlaybackStart(PlaybackStartCommand command)
        {
            command.Sender = Game;
            Game.PlaybackStart.OnNext(command);
        }
        
        public virtual void ExecutePlaybackPause(PlaybackPauseCommand command)
        {
            command.Sender = Game;
            Game.PlaybackPause.OnNext(command);
        }
        
        public virtual void ExecutePlaybackResume(PlaybackResumeCommand command)
        {
            command.Sender = Game;
            Game.PlaybackResume.OnNext(command);
        }
        
        public virtual void ExecutePlaybackStop(PlaybackStopCommand command)
        {
            command.Sender = Game;
            Game.PlaybackStop.OnNext(command);
        }
        
        public virtual void ExecutePlayBackSpeedSet(PlayBackSpeedSetCommand command)
        {
            command.Sender = Game;
            Game.PlayBackSpeedSet.OnNext(command);
        }
        
        public virtual void ExecuteBreakPathObject(BreakPathObjectCommand command)
        {
            command.Sender = Game;
            Game.BreakPathObject.OnNext(command);
        }
        
        public virtual void ExecuteSwitchMainObjectSkill(SwitchMainObjectSkillCommand command)
        {
            command.Sender = Game;
            Game.SwitchMainObjectSkill.OnNext(command);
        }
        
        public virtual void ExecuteInitGamePara(InitGameParaCommand command)
        {
            command.Sender = Game;
            Game.InitGamePara.OnNext(command);
        }
        
        public virtual void ExecuteBreakSolidPathObject(BreakSolidPathObjectCommand command)
        {
            command.Sender = Game;
            Game.BreakSolidPathObject.OnNext(command);
        }
        
        public virtual void ExecuteGameEndLongTap(GameEndLongTapCommand command)
        {
            command.Sender = Game;
            Game.GameEndLongTap.OnNext(command);
        }
        
        public virtual void ExecuteGameSprayGains(GameSprayGainsCommand command)
        {
            command.Sender = Game;
            Game.GameSprayGains.OnNext(command);
        }
        
        /// <summary>
        /// Sends a caller-built FullLimit command. The bool overload below builds one itself.
        /// </summary>
        public virtual void ExecuteFullLimit(FullLimitCommand command)
        {
            command.Sender = Game;
            Game.FullLimit.OnNext(command);
        }
        
        public virtual void ExecuteGetLootKeyList(GetLootKeyListCommand command)
        {
            command.Sender = Game;
            Game.GetLootKeyList.OnNext(command);
        }
        
        public virtual void ExecuteAddCombo(AddComboCommand command)
        {
            command.Sender = Game;
            Game.AddCombo.OnNext(command);
        }
        
        public virtual void ExecuteStageToNormal(StageToNormalCommand command)
        {
            command.Sender = Game;
            Game.StageToNormal.OnNext(command);
        }
        
        public virtual void ExecuteReplayMode(ReplayModeCommand command)
        {
            command.Sender = Game;
            Game.ReplayMode.OnNext(command);
        }
        
        public virtual void ExecuteRestartGame(RestartGameCommand command)
        {
            command.Sender = Game;
            Game.RestartGame.OnNext(command);
        }
        
        public virtual void ExecuteKineticGains(KineticGainsCommand command)
        {
            command.Sender = Game;
            Game.KineticGains.OnNext(command);
        }
        
        public virtual void ExecuteCollectOverToTip(CollectOverToTipCommand command)
        {
            command.Sender = Game;
            Game.CollectOverToTip.OnNext(command);
        }
        
        public virtual void ExecuteGotoBlackHole(GotoBlackHoleCommand command)
        {
            command.Sender = Game;
            Game.GotoBlackHole.OnNext(command);
        }
        
        public virtual void ExecuteGameMiscCMD(GameMiscCMDCommand command)
        {
            command.Sender = Game;
            Game.GameMiscCMD.OnNext(command);
        }
        
        /// <summary>
        /// Builds a FullLimit command carrying the given bool as its Argument. Example:
        /// ExecuteFullLimit(true) sends a command whose Argument is true and whose Sender is Game.
        /// </summary>
        public virtual void ExecuteFullLimit(bool arg)
        {
            var cmd = this.Game.FullLimit;
            FullLimitCommand command = new FullLimitCommand();
            command.Sender = Game;
            // Argument is set after Sender and before OnNext, so handlers always see both.
            command.Argument = arg;
            cmd.OnNext(command);
        }
        
        /// <summary>
        /// Builds a ReplayMode command with the given bool. It also reaches ReplayModeExecuted when
        /// that binding is on.
        /// </summary>
        public virtual void ExecuteReplayMode(bool arg)
        {
            var cmd = this.Game.ReplayMode;
            ReplayModeCommand command = new ReplayModeCommand();
            command.Sender = Game;
            command.Argument = arg;
            cmd.OnNext(command);
        }
        
        /// <summary>
        /// Builds a KineticGains command with the given bool as its Argument.
        /// </summary>
        public virtual void ExecuteKineticGains(bool arg)
        {
            var cmd = this.Game.KineticGains;
            KineticGainsCommand command = new KineticGainsCommand();
            command.Sender = Game;
            command.Argument = arg;
            cmd.OnNext(command);
        }
        
        /// <summary>
        /// Builds a GameMiscCMD command with the given string as its Argument. The string is passed
        /// through unchecked, so null or empty values reach the model as they are.
        /// </summary>
        public virtual void ExecuteGameMiscCMD(string arg)
        {
            var cmd = this.Game.GameMiscCMD;
            GameMiscCMDCommand command = new GameMiscCMDCommand();
            command.Sender = Game;
            command.Argument = arg;
            cmd.OnNext(command);
        }
    }
}
