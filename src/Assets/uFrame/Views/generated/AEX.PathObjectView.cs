/*
 * A base view that connects a path-object view model to a Unity GameObject and is meant to be
 * subclassed. Serialized inspector fields seed the view model in InitializeViewModel. Bind then
 * subscribes overridable handlers to the model's state machines, properties and command streams,
 * each gated by its own toggle, and finally starts a per-frame stream that writes a computed
 * length into the model. The Execute methods push commands back into the model, always stamping
 * the model itself as Sender. Subclasses add behavior by overriding the empty hooks and
 * CalculatePathObjectLength.
 */
namespace RenleDor.AEX {
    using uFrame.MVVM.Bindings;
    using System.Linq;
    using uFrame.Kernel;
    using uFrame.MVVM.Services;
    using System;
    using UniRx;
    using Invert.StateMachine;
    using UnityEngine;
    using UnityEngine.UI;
    using uFrame.Attributes;
    using uFrame.Serialization;
    using uFrame.MVVM;
    


    /// <summary>
    /// Every handler and Execute method is virtual, so derived views change behavior by overriding
    /// them rather than by editing Bind.
    /// </summary>
    public class PathObjectViewBase : StageElementView {
        
        /// <summary>
        /// The fields in the "View Model Properties" group hold inspector-set starting values.
        /// InitializeViewModel copies each one into the matching view model property. They are
        /// serialized but hidden from the default inspector, so the uFrame group attribute is what
        /// exposes them.
        /// </summary>
        [SerializeField()]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public bool _AutoGenerate;
        
        [SerializeField()]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public PathObjectType _PathObjectType;
        
        [SerializeField()]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public PathObjectMode _PathObjectMode;
        
        [SerializeField()]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public float _PathObjectLength;

        /// <summary>
        /// `[SerializeField]` without parentheses is the same attribute as `[SerializeField()]`.
        /// This value is copied to PathObjectDesignTime like the other fields.
        /// </summary>
        [SerializeField]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector]
        public int _PathObjectDesignTime;
                
        [SerializeField()]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public bool _BeStepLimit;
        
        /// <summary>
        /// Holds a view rather than a view model. InitializeViewModel resolves it to that view's
        /// model through ViewService and stores the result as TargetBreakPathObject.
        /// </summary>
        [SerializeField()]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public uFrame.MVVM.ViewBase _TargetBreakPathObject;
                
        [SerializeField()]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public PathObjectType _ForceType;
        
        [SerializeField()]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public bool _ForceCircle;
                
        /// <summary>
        /// Each *OnlyWhenChanged flag is passed unchanged as the last argument of the matching
        /// BindStateProperty or BindProperty call in Bind. FormerlySerializedAs keeps values saved
        /// under the older lowercase "only" field name when a scene or prefab is loaded.
        /// </summary>
        [SerializeField()]
        [UFGroup("State")]
        [HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAs("_StateonlyWhenChanged")]
        protected bool _StateOnlyWhenChanged;

        /// <summary>
        /// Only read in Bind, and only when _BindPathObjectMode is true.
        /// </summary>
        [SerializeField()]
        [UFGroup("PathObjectMode")]
        [HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAs("_PathObjectModeonlyWhenChanged")]
        protected bool _PathObjectModeOnlyWhenChanged;
        
        /// <summary>
        /// Only read in Bind when _BindPathObjectLength is true. It governs how the per-frame
        /// length values started by ResetPathObjectLength reach PathObjectLengthChanged.
        /// </summary>
        [SerializeField()]
        [UFGroup("PathObjectLength")]
        [HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAs("_PathObjectLengthonlyWhenChanged")]
        protected bool _PathObjectLengthOnlyWhenChanged;

        [SerializeField()]
        [UFGroup("ClosedShapeHintState")]
        [HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAs("_ClosedShapeHintStateonlyWhenChanged")]
        protected bool _ClosedShapeHintStateOnlyWhenChanged;

        [SerializeField()]
        [UFGroup("NeedHidePath")]
        [HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAs("_NeedHidePathonlyWhenChanged")]
        protected bool _NeedHidePathOnlyWhenChanged;
                
        /// <summary>
        /// Each _Bind* toggle defaults to true and is read only inside Bind. Changing one after
        /// Bind has run adds or removes no subscription until Bind runs again. Setting one to false
        /// leaves its handler uncalled, but the matching Execute methods still send commands.
        /// </summary>
        [UFToggleGroup("State")]
        [UnityEngine.HideInInspector()]
        public bool _BindState = true;
        
        [UFToggleGroup("PathObjectBreak")]
        [UnityEngine.HideInInspector()]
        public bool _BindPathObjectBreak = true;
        
        [UFToggleGroup("refreshCurrentPath")]
        [UnityEngine.HideInInspector()]
        public bool _BindrefreshCurrentPath = true;
        
        [UFToggleGroup("AutoGenerateSelf")]
        [UnityEngine.HideInInspector()]
        public bool _BindAutoGenerateSelf = true;
        
        [UFToggleGroup("PathObjectMode")]
        [UnityEngine.HideInInspector()]
        public bool _BindPathObjectMode = true;
        
        [UFToggleGroup("Disable")]
        [UnityEngine.HideInInspector()]
        public bool _BindDisable = true;
        
        [UFToggleGroup("PathObjectLength")]
        [UnityEngine.HideInInspector()]
        public bool _BindPathObjectLength = true;

        [UFToggleGroup("ClosedShapeHintState")]
        [UnityEngine.HideInInspector()]
        public bool _BindClosedShapeHintState = true;

        [UFToggleGroup("NeedHidePath")]
        [UnityEngine.HideInInspector()]
        public bool _BindNeedHidePath = true;

        [UFToggleGroup("EndBreakTrail")]
        [UnityEngine.HideInInspector()]
        public bool _BindEndBreakTrail = true;
        
        [UFToggleGroup("StartBreakTrail")]
        [UnityEngine.HideInInspector()]
        public bool _BindStartBreakTrail = true;
        
        [UFToggleGroup("SetBreakTrail")]
        [UnityEngine.HideInInspector()]
        public bool _BindSetBreakTrail = true;
        
        [UFToggleGroup("RefreshBreakPath")]
        [UnityEngine.HideInInspector()]
        public bool _BindRefreshBreakPath = true;
        
        [UFToggleGroup("ClearBreakPath")]
        [UnityEngine.HideInInspector()]
        public bool _BindClearBreakPath = true;
        
        [UFToggleGroup("Delete")]
        [UnityEngine.HideInInspector()]
        public bool _BindDelete = true;
        
        [UFToggleGroup("CreateCirclePath")]
        [UnityEngine.HideInInspector()]
        public bool _BindCreateCirclePath = true;
        
        [UFToggleGroup("GeneratePhysics")]
        [UnityEngine.HideInInspector()]
        public bool _BindGeneratePhysics = true;
        
        [UFToggleGroup("SetPathLengthTipCircle")]
        [UnityEngine.HideInInspector()]
        public bool _BindSetPathLengthTipCircle = true;
        
        [UFToggleGroup("AbortDesign")]
        [UnityEngine.HideInInspector()]
        public bool _BindAbortDesign = true;
        
        [UFToggleGroup("CreateRectPath")]
        [UnityEngine.HideInInspector()]
        public bool _BindCreateRectPath = true;
        
        /// <summary>
        /// Backing field for the lazy property below. It is serialized, so a reference assigned in
        /// the scene is used directly and EnsureComponent is never called for it.
        /// </summary>
        [SerializeField()]
        private PathObjectEasyTouchComponent _PathObjectEasyTouchComponent;

        [SerializeField]
        private CreatedStartPoint _CreatedStartPoint;

        [SerializeField]
        private CreatedEndPoint _CreatedEndPoint;

        /// <summary>
        /// Keeps the current length subscription so ResetPathObjectLength can dispose it before
        /// making a new one.
        /// </summary>
        private IDisposable _PathObjectLengthDisposable;
       
        /// <summary>
        /// Only defers to the base identifier; this exists as an override point for subclasses.
        /// </summary>
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// Reports PathObjectViewModel as the model type this view works with; the cast in
        /// PathObject and InitializeViewModel relies on it.
        /// </summary>
        public override System.Type ViewModelType {
            get {
                return typeof(PathObjectViewModel);
            }
        }
        
        /// <summary>
        /// Direct cast of ViewModelObject. It yields null when no model is set and throws
        /// InvalidCastException when the model is not a PathObjectViewModel. Every Bind
        /// subscription and Execute method goes through it.
        /// </summary>
        public PathObjectViewModel PathObject {
            get {
                return (PathObjectViewModel)this.ViewModelObject;
            }
        }

        /// <summary>
        /// On first access with an empty backing field, EnsureComponent is called on this
        /// GameObject and its result is cached, so later accesses skip the lookup. The
        /// CreatedStartPoint and CreatedEndPoint properties follow the same pattern.
        /// </summary>
        public virtual PathObjectEasyTouchComponent PathObjectEasyTouchComponent {
            get {
                return this._PathObjectEasyTouchComponent ?? (this._PathObjectEasyTouchComponent = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<PathObjectEasyTouchComponent>(this.gameObject));
            }
        }

        public virtual CreatedStartPoint CreatedStartPoint
        {
            get
            {
                return this._CreatedStartPoint ?? (this._CreatedStartPoint = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<CreatedStartPoint>(this.gameObject));
            }
        }

        public virtual CreatedEndPoint CreatedEndPoint
        {
            get
            {
                return this._CreatedEndPoint ?? (this._CreatedEndPoint = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<CreatedEndPoint>(this.gameObject));
            }
        }

        /// <summary>
        /// Disposing the old subscription first means repeated calls, for example from a second
        /// Bind, leave exactly one stream writing the length instead of several. PathObject must
        /// already be set, because the new subscription targets its PathObjectLengthProperty.
        /// </summary>
        public virtual void ResetPathObjectLength()
        {
            if(this._PathObjectLengthDisposable != null)
            {
                this._PathObjectLengthDisposable.Dispose();
            }
    
            // Subscribing the property itself as the observer writes every emitted float straight
            // into the view model. DisposeWith(this) also ties the subscription's lifetime to this
            // view.
            this._PathObjectLengthDisposable = this.GetPathObjectLengthObservable().Subscribe(PathObject.PathObjectLengthProperty).DisposeWith(this);
              
        }

        /// <summary>
        /// The default returns 0. Unless a subclass overrides it, the stream sets PathObjectLength
        /// to 0 on each Update once Bind has run, replacing the value InitializeViewModel copied
        /// from _PathObjectLength.
        /// </summary>
        protected virtual float CalculatePathObjectLength()
        {
            return 0;
        }

        /// <summary>
        /// UpdateAsObservable emits once per Update of this MonoBehaviour, and Select calls
        /// CalculatePathObjectLength on each emission. Override this method to change the source or
        /// the rate, for example by adding a filter.
        /// </summary>
        protected virtual IObservable<float> GetPathObjectLengthObservable()
        {             
            return this.UpdateAsObservable().Select(p => CalculatePathObjectLength());          
        }

        /// <summary>
        /// The base initialization runs first, then the serialized fields overwrite the matching
        /// model properties. The cast throws if the model is not a PathObjectViewModel.
        /// </summary>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model) {
            base.InitializeViewModel(model);
            var concreteModel = ((PathObjectViewModel)(model));
            concreteModel.AutoGenerate = this._AutoGenerate;
            concreteModel.PathObjectType = this._PathObjectType;
            concreteModel.PathObjectMode = this._PathObjectMode;
            concreteModel.PathObjectLength = this._PathObjectLength;
            concreteModel.PathObjectDesignTime = this._PathObjectDesignTime;
            concreteModel.BeStepLimit = this._BeStepLimit;
            // A null field gives a null reference. If the fetched model is not a
            // PathObjectViewModel, the `as` cast also gives null rather than throwing.
            concreteModel.TargetBreakPathObject = this._TargetBreakPathObject == null ? null : uFrame.MVVM.Services.ViewService.FetchViewModel(_TargetBreakPathObject) as PathObjectViewModel;
            concreteModel.ForceType = this._ForceType;
            concreteModel.ForceCircle = this._ForceCircle;
        }

        /// <summary>
        /// The base Bind runs first, then each enabled toggle adds one subscription that routes a
        /// model state, property or command to its virtual handler below.
        /// </summary>
        public override void Bind() {
            base.Bind();
            if (this._BindState == true) {
                // BindStateProperty passes the machine's state to StateChanged, which dispatches
                // on the state's concrete type.
                this.BindStateProperty(PathObject.StateProperty,this.StateChanged,this._StateOnlyWhenChanged);
            }
            if (this._BindPathObjectBreak == true) {
                this.BindCommandExecuted<PathObjectBreakCommand>(PathObject.PathObjectBreak, PathObjectBreakExecuted);
            }
            if (this._BindrefreshCurrentPath == true) {
                this.BindCommandExecuted<refreshCurrentPathCommand>(PathObject.refreshCurrentPath, refreshCurrentPathExecuted);
            }
            if (this._BindAutoGenerateSelf == true) {
                this.BindCommandExecuted<AutoGenerateSelfCommand>(PathObject.AutoGenerateSelf, AutoGenerateSelfExecuted);
            }
            if (this._BindPathObjectMode == true) {
                this.BindProperty(PathObject.PathObjectModeProperty, this.PathObjectModeChanged, this._PathObjectModeOnlyWhenChanged);
            }
            if (this._BindDisable == true) {
                this.BindCommandExecuted<DisableCommand>(PathObject.Disable, DisableExecuted);
            }
            if (this._BindPathObjectLength == true) {
                this.BindProperty(PathObject.PathObjectLengthProperty, this.PathObjectLengthChanged, this._PathObjectLengthOnlyWhenChanged);
            }
            if (this._BindClosedShapeHintState == true) {
                this.BindStateProperty(PathObject.ClosedShapeHintStateProperty,this.ClosedShapeHintStateChanged,this._ClosedShapeHintStateOnlyWhenChanged);
            }
            if (this._BindNeedHidePath == true) {
                this.BindProperty(PathObject.NeedHidePathProperty, this.NeedHidePathChanged, this._NeedHidePathOnlyWhenChanged);
            }
            if (this._BindEndBreakTrail == true) {
                this.BindCommandExecuted<EndBreakTrailCommand>(PathObject.EndBreakTrail, EndBreakTrailExecuted);
            }
            if (this._BindStartBreakTrail == true) {
                this.BindCommandExecuted<StartBreakTrailCommand>(PathObject.StartBreakTrail, StartBreakTrailExecuted);
            }
            if (this._BindSetBreakTrail == true) {
                this.BindCommandExecuted<SetBreakTrailCommand>(PathObject.SetBreakTrail, SetBreakTrailExecuted);
            }
            if (this._BindRefreshBreakPath == true) {
                this.BindCommandExecuted<RefreshBreakPathCommand>(PathObject.RefreshBreakPath, RefreshBreakPathExecuted);
            }
            if (this._BindClearBreakPath == true) {
                this.BindCommandExecuted<ClearBreakPathCommand>(PathObject.ClearBreakPath, ClearBreakPathExecuted);
            }
            if (this._BindDelete == true) {
                this.BindCommandExecuted<DeleteCommand>(PathObject.Delete, DeleteExecuted);
            }
            if (this._BindCreateCirclePath == true) {
                this.BindCommandExecuted<CreateCirclePathCommand>(PathObject.CreateCirclePath, CreateCirclePathExecuted);
            }
            if (this._BindGeneratePhysics == true) {
                this.BindCommandExecuted<GeneratePhysicsCommand>(PathObject.GeneratePhysics, GeneratePhysicsExecuted);
            }
            if (this._BindSetPathLengthTipCircle == true) {
                this.BindCommandExecuted<SetPathLengthTipCircleCommand>(PathObject.SetPathLengthTipCircle, SetPathLengthTipCircleExecuted);
            }
            if (this._BindAbortDesign == true) {
                this.BindCommandExecuted<AbortDesignCommand>(PathObject.AbortDesign, AbortDesignExecuted);
            }
            if (this._BindCreateRectPath == true) {
                this.BindCommandExecuted<CreateRectPathCommand>(PathObject.CreateRectPath, CreateRectPathExecuted);
            }

            // Runs unconditionally and after all the bindings. The per-frame length stream
            // therefore starts even when _BindPathObjectLength is false, and in that case no
            // change handler is attached.
            this.ResetPathObjectLength();
        }

        /// <summary>
        /// Each `as` test checks the state against one type, and only a matching hook is called. A
        /// state of any other type, or a null argument, calls none of the hooks. The three checks
        /// are independent, so an object matching more than one type would fire each matching hook
        /// in order.
        /// </summary>
        public virtual void StateChanged(Invert.StateMachine.State arg1) {
            
            var Dead = arg1 as RenleDor.AEX.Dead;
            if (Dead != null) {
                this.OnDead();
            }
            
            var Design = arg1 as RenleDor.AEX.Design;
            if (Design != null) {
                this.OnDesign();
            }
            
            var Live = arg1 as RenleDor.AEX.Live;
            if (Live != null) {
                this.OnLive();
            }
        }
        
        /// <summary>
        /// The state hooks are empty here, so OnDead, OnDesign and OnLive do nothing unless
        /// overridden.
        /// </summary>
        public virtual void OnDead() {
        }
        
        public virtual void OnDesign() {
        }
        
        public virtual void OnLive() {
        }
        
        /// <summary>
        /// Invoked through the BindCommandExecuted subscription made in Bind when
        /// _BindPathObjectBreak is true. It is empty in this class, like the other *Executed
        /// handlers.
        /// </summary>
        public virtual void PathObjectBreakExecuted(PathObjectBreakCommand command) {
        }
        
        public virtual void refreshCurrentPathExecuted(refreshCurrentPathCommand command) {
        }
        
        public virtual void AutoGenerateSelfExecuted(AutoGenerateSelfCommand command) {
        }
        
        /// <summary>
        /// Receives the new PathObjectMode each time the bound property delivers a value; the base
        /// version ignores it.
        /// </summary>
        public virtual void PathObjectModeChanged(PathObjectMode arg1) {
        }
        
        public virtual void DisableExecuted(DisableCommand command) {
        }
        
        /// <summary>
        /// Fed indirectly by the per-frame stream from ResetPathObjectLength. With the default
        /// CalculatePathObjectLength, it sees 0.
        /// </summary>
        public virtual void PathObjectLengthChanged(float arg1) {
        }

        /// <summary>
        /// Follows the same type-dispatch pattern as StateChanged, but for the closed-shape hint
        /// machine and its two states.
        /// </summary>
        public virtual void ClosedShapeHintStateChanged(Invert.StateMachine.State arg1) {
            
            var ClosedShapeHintState_Opened = arg1 as RenleDor.AEX.ClosedShapeHintState_Opened;
            if (ClosedShapeHintState_Opened != null) {
                this.OnClosedShapeHintState_Opened();
            }
            
            var ClosedShapeHintState_Closed = arg1 as RenleDor.AEX.ClosedShapeHintState_Closed;
            if (ClosedShapeHintState_Closed != null) {
                this.OnClosedShapeHintState_Closed();
            }
        }
        
        public virtual void OnClosedShapeHintState_Opened() {
        }
        
        public virtual void OnClosedShapeHintState_Closed() {
        }

        /// <summary>
        /// Receives NeedHidePath values from the BindProperty call in Bind; empty in this class.
        /// </summary>
        public virtual void NeedHidePathChanged(bool arg1) {
        }

        public virtual void EndBreakTrailExecuted(EndBreakTrailCommand command) {
        }
        
        public virtual void StartBreakTrailExecuted(StartBreakTrailCommand command) {
        }
        
        public virtual void SetBreakTrailExecuted(SetBreakTrailCommand command) {
        }
        
        public virtual void RefreshBreakPathExecuted(RefreshBreakPathCommand command) {
        }
        
        public virtual void ClearBreakPathExecuted(ClearBreakPathCommand command) {
        }
        
        public virtual void DeleteExecuted(DeleteCommand command) {
        }
        
        public virtual void CreateCirclePathExecuted(CreateCirclePathCommand command) {
        }
        
        public virtual void GeneratePhysicsExecuted(GeneratePhysicsCommand command) {
        }
        
        public virtual void SetPathLengthTipCircleExecuted(SetPathLengthTipCircleCommand command) {
        }
        
        public virtual void AbortDesignExecuted(AbortDesignCommand command) {
        }
        
        /// <summary>
        /// This is the last command handler. All of them are no-ops in this class.
        /// </summary>
        public virtual void CreateRectPathExecuted(CreateRectPathCommand command) {
        }
        
        /// <summary>
        /// The parameterless Execute methods build a fresh command with Sender set to the view
        /// model and push it through that command's OnNext. Callers need no model reference of
        /// their own, but PathObject must be set.
        /// </summary>
        public virtual void ExecuteStartDesign() {
            this.PathObject.StartDesign.OnNext(new StartDesignCommand() {
                Sender = this.PathObject,
            });
        }
        
        public virtual void ExecuteFinishDesign() {
            this.PathObject.FinishDesign.OnNext(new FinishDesignCommand() {
                Sender = this.PathObject,
            });
        }
        
        public virtual void ExecuteCancelDesign() {
            this.PathObject.CancelDesign.OnNext(new CancelDesignCommand() {
                Sender = this.PathObject,
            });
        }
        
        public virtual void ExecuteDelete() {
            this.PathObject.Delete.OnNext(new DeleteCommand() {
                Sender = this.PathObject,
            });
        }
        
        public virtual void ExecuterefreshCurrentPath() {
            this.PathObject.refreshCurrentPath.OnNext(new refreshCurrentPathCommand() {
                Sender = this.PathObject,
            });
        }
        
        public virtual void ExecuteAutoGenerateSelf() {
            this.PathObject.AutoGenerateSelf.OnNext(new AutoGenerateSelfCommand() {
                Sender = this.PathObject,
            });
        }
        
        public virtual void ExecuteDisable() {
            this.PathObject.Disable.OnNext(new DisableCommand() {
                Sender = this.PathObject,
            });
        }
        
        public virtual void ExecutePathObjectOutWorld() {
            this.PathObject.PathObjectOutWorld.OnNext(new PathObjectOutWorldCommand() {
                Sender = this.PathObject,
            });
        }
        
        public virtual void ExecuteOpenClosedShapeHint() {
            this.PathObject.OpenClosedShapeHint.OnNext(new OpenClosedShapeHintCommand() {
                Sender = this.PathObject,
            });
        }
        
        public virtual void ExecuteCloseClosedShapeHint() {
            this.PathObject.CloseClosedShapeHint.OnNext(new CloseClosedShapeHintCommand() {
                Sender = this.PathObject,
            });
        }
        
        public virtual void ExecuteEndBreakTrail() {
            this.PathObject.EndBreakTrail.OnNext(new EndBreakTrailCommand() {
                Sender = this.PathObject,
            });
        }
        
        public virtual void ExecuteRefreshBreakPath() {
            this.PathObject.RefreshBreakPath.OnNext(new RefreshBreakPathCommand() {
                Sender = this.PathObject,
            });
        }
        
        public virtual void ExecuteClearBreakPath() {
            this.PathObject.ClearBreakPath.OnNext(new ClearBreakPathCommand() {
                Sender = this.PathObject,
            });
        }
        
        public virtual void ExecuteGeneratePhysics() {
            this.PathObject.GeneratePhysics.OnNext(new GeneratePhysicsCommand() {
                Sender = this.PathObject,
            });
        }
        
        public virtual void ExecuteAbortDesign() {
            this.PathObject.AbortDesign.OnNext(new AbortDesignCommand() {
                Sender = this.PathObject,
            });
        }
        
        public virtual void ExecuteSetSelfToLastNeedPay() {
            this.PathObject.SetSelfToLastNeedPay.OnNext(new SetSelfToLastNeedPayCommand() {
                Sender = this.PathObject,
            });
        }
        
        /// <summary>
        /// Overloads that take a command overwrite any Sender the caller supplied with this view's
        /// model, keep every other field, and push that same instance.
        /// </summary>
        public virtual void ExecuteStartDesign(StartDesignCommand command) {
            command.Sender = this.PathObject;
            this.PathObject.StartDesign.OnNext(command);
        }
        
        public virtual void ExecuteFinishDesign(FinishDesignCommand command) {
            command.Sender = this.PathObject;
            this.PathObject.FinishDesign.OnNext(command);
        }
        
        public virtual void ExecuteCancelDesign(CancelDesignCommand command) {
            command.Sender = this.PathObject;
            this.PathObject.CancelDesign.OnNext(command);
        }
        
        public virtual void ExecuteDelete(DeleteCommand command) {
            command.Sender = this.PathObject;
            this.PathObject.Delete.OnNext(command);
        }
        
        public virtual void ExecutePathObjectBreak(PathObjectBreakCommand command) {
            command.Sender = this.PathObject;
            this.PathObject.PathObjectBreak.OnNext(command);
        }
        
        public virtual void ExecuterefreshCurrentPath(refreshCurrentPathCommand command) {
            command.Sender = this.PathObject;
            this.PathObject.refreshCurrentPath.OnNext(command);
        }
        
        public virtual void ExecuteAutoGenerateSelf(AutoGenerateSelfCommand command) {
            command.Sender = this.PathObject;
            this.PathObject.AutoGenerateSelf.OnNext(command);
        }
        
        public virtual void ExecuteDisable(DisableCommand command) {
            command.Sender = this.PathObject;
            this.PathObject.Disable.OnNext(command);
        }
        
        public virtual void ExecutePathObjectOutWorld(PathObjectOutWorldCommand command) {
            command.Sender = this.PathObject;
            this.PathObject.PathObjectOutWorld.OnNext(command);
        }
        
        public virtual void ExecuteOpenClosedShapeHint(OpenClosedShapeHintCommand command) {
            command.Sender = this.PathObject;
            this.PathObject.OpenClosedShapeHint.OnNext(command);
        }
        
        public virtual void ExecuteCloseClosedShapeHint(CloseClosedShapeHintCommand command) {
            command.Sender = this.PathObject;
            this.PathObject.CloseClosedShapeHint.OnNext(command);
        }
        
        /// <summary>
        /// Unlike most commands here, SolidPathObjectBreak and SetSolidBreakEnabled can be sent
        /// from this view but have no handler bound in Bind.
        /// </summary>
        public virtual void ExecuteSolidPathObjectBreak(SolidPathObjectBreakCommand command) {
            command.Sender = this.PathObject;
            this.PathObject.SolidPathObjectBreak.OnNext(command);
        }
        
        public virtual void ExecuteSetSolidBreakEnabled(SetSolidBreakEnabledCommand command) {
            command.Sender = this.PathObject;
            this.PathObject.SetSolidBreakEnabled.OnNext(command);
        }
        
        public virtual void ExecuteStartBreakTrail(StartBreakTrailCommand command) {
            command.Sender = this.PathObject;
            this.PathObject.StartBreakTrail.OnNext(command);
        }
        
        public virtual void ExecuteSetBreakTrail(SetBreakTrailCommand command) {
            command.Sender = this.PathObject;
            this.PathObject.SetBreakTrail.OnNext(command);
        }
        
        public virtual void ExecuteEndBreakTrail(EndBreakTrailCommand command) {
            command.Sender = this.PathObject;
            this.PathObject.EndBreakTrail.OnNext(command);
        }
        
        public virtual void ExecuteRefreshBreakPath(RefreshBreakPathCommand command) {
            command.Sender = this.PathObject;
            this.PathObject.RefreshBreakPath.OnNext(command);
        }
        
        public virtual void ExecuteClearBreakPath(ClearBreakPathCommand command) {
            command.Sender = this.PathObject;
            this.PathObject.ClearBreakPath.OnNext(command);
        }
        
        public virtual void ExecuteCreateCirclePath(CreateCirclePathCommand command) {
            command.Sender = this.PathObject;
            this.PathObject.CreateCirclePath.OnNext(command);
        }
        
        public virtual void ExecuteGeneratePhysics(GeneratePhysicsCommand command) {
            command.Sender = this.PathObject;
            this.PathObject.GeneratePhysics.OnNext(command);
        }
        
        public virtual void ExecuteSetPathLengthTipCircle(SetPathLengthTipCircleCommand command) {
            command.Sender = this.PathObject;
            this.PathObject.SetPathLengthTipCircle.OnNext(command);
        }
        
        public virtual void ExecuteAbortDesign(AbortDesignCommand command) {
            command.Sender = this.PathObject;
            this.PathObject.AbortDesign.OnNext(command);
        }
        
        public virtual void ExecuteSetSelfToLastNeedPay(SetSelfToLastNeedPayCommand command) {
            command.Sender = this.PathObject;
            this.PathObject.SetSelfToLastNeedPay.OnNext(command);
        }
        
        public virtual void ExecuteCreateRectPath(CreateRectPathCommand command) {
            command.Sender = this.PathObject;
            this.PathObject.CreateRectPath.OnNext(command);
        }
        
        /// <summary>
        /// Wraps the bool in a new command's Argument, so callers can toggle the setting without
        /// building the command themselves.
        /// </summary>
        public virtual void ExecuteSetSolidBreakEnabled(bool arg) {
            this.PathObject.SetSolidBreakEnabled.OnNext(new SetSolidBreakEnabledCommand() {
                Sender = this.PathObject,
                Argument = arg,
            });
        }
        
        /// <summary>
        /// Passes the Vector3 as Argument to StartBreakTrail. The handler bound for that command
        /// receives it in StartBreakTrailExecuted.
        /// </summary>
        public virtual void ExecuteStartBreakTrail(UnityEngine.Vector3 arg) {
            this.PathObject.StartBreakTrail.OnNext(new StartBreakTrailCommand() {
                Sender = this.PathObject,
                Argument = arg,
            });
        }
        
        /// <summary>
        /// Same as the StartBreakTrail overload, but the point goes to SetBreakTrail.
        /// </summary>
        public virtual void ExecuteSetBreakTrail(UnityEngine.Vector3 arg) {
            this.PathObject.SetBreakTrail.OnNext(new SetBreakTrailCommand() {
                Sender = this.PathObject,
                Argument = arg,
            });
        }
    }
}
