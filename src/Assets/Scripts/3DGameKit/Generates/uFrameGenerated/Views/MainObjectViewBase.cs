using uFrame.Attributes;
using System;
using RenleDor.AEX;
using UniRx;


using System.Linq;

using UnityEngine;

using UnityEngine.Serialization;
using UnityEngine.UI;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.Serialization;
namespace RenleDor.AEX {
    public class MainObjectViewBase : StageElementView {
        
        [SerializeField]
        private EasyTouchTapAnyWhere _EasyTouchTapAnyWhere;
        
        [SerializeField]
        private SnailInGameVC _SnailInGameVC;
        
        private System.IDisposable _PositionDisposable;
        
        private System.IDisposable _VelocityDisposable;
        
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public UnityEngine.Vector3 _Position;
        
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public UnityEngine.Vector3 _Velocity;
        
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public float _FlyingSeconds;
        
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public string _MainObjectPropertiesTest;
        
        [SerializeField]
        [UFGroup("Status")]
        [HideInInspector()]
        [FormerlySerializedAs("_StatusonlyWhenChanged")]
        protected bool _StatusOnlyWhenChanged = false;
        
        [SerializeField]
        [UFGroup("NeedTurnToBall")]
        [HideInInspector()]
        [FormerlySerializedAs("_NeedTurnToBallonlyWhenChanged")]
        protected bool _NeedTurnToBallOnlyWhenChanged = false;
        
        [SerializeField]
        [UFGroup("CountOfDrop")]
        [HideInInspector()]
        [FormerlySerializedAs("_CountOfDroponlyWhenChanged")]
        protected bool _CountOfDropOnlyWhenChanged = false;
        
        [UFToggleGroup("Status")]
        [HideInInspector()]
        public bool _BindStatus = true;


        [UFToggleGroup("EasyTouchEvent")]
        [HideInInspector()]
        public bool _BindEasyTouchEvent = true;

        [UFToggleGroup("TargetArrived")]
        [HideInInspector()]
        public bool _BindTargetArrived = true;

        [UFToggleGroup("MainObject_BlinkHighlight")]
        [HideInInspector()]
        public bool _BindMainObject_BlinkHighlight = true;

        [UFToggleGroup("ReachTarget")]
        [HideInInspector()]
        public bool _BindReachTarget = true;

        [UFToggleGroup("Anim_ToBall")]
        [HideInInspector()]
        public bool _BindAnim_ToBall = true;

        [UFToggleGroup("Skeleton_Disappear")]
        [HideInInspector()]
        public bool _BindSkeleton_Disappear = true;

        [UFToggleGroup("NeedTurnToBall")]
        [HideInInspector()]
        public bool _BindNeedTurnToBall = true;

        [UFToggleGroup("MainObject_WinGame")]
        [HideInInspector()]
        public bool _BindMainObject_WinGame = true;

        [UFToggleGroup("Anim_ToFly")]
        [HideInInspector()]
        public bool _BindAnim_ToFly = true;

        [UFToggleGroup("CountOfDrop")]
        [HideInInspector()]
        public bool _BindCountOfDrop = true;

        [UFToggleGroup("SnailFaceTo")]
        [HideInInspector()]
        public bool _BindSnailFaceTo = true;

        [UFToggleGroup("Anim_ToNormal")]
        [HideInInspector()]
        public bool _BindAnim_ToNormal = true;

        [UFToggleGroup("PassPortal")]
        [HideInInspector()]
        public bool _BindPassPortal = true;

        [UFToggleGroup("Mark4Recording")]
        [HideInInspector()]
        public bool _BindMark4Recording = true;

        [UFToggleGroup("RestartMainObject")]
        [HideInInspector()]
        public bool _BindRestartMainObject = true;

        [UFToggleGroup("SetKinematic")]
        [HideInInspector()]
        public bool _BindSetKinematic = true;

        [UFToggleGroup("MiscCMD")]
        [HideInInspector()]
        public bool _BindMiscCMD = true;
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        public override Type ViewModelType
        {
            get
            {
                return typeof(MainObjectViewModel);
            }
        }
        
        public MainObjectViewModel MainObject
        {
            get
            {
                return ((MainObjectViewModel)(ViewModelObject));
            }
        }
        
        public virtual EasyTouchTapAnyWhere EasyTouchTapAnyWhere
        {
            get
            {
                if ((this._EasyTouchTapAnyWhere == null))
                {
                        this._EasyTouchTapAnyWhere = ViewBindings.EnsureComponent<EasyTouchTapAnyWhere>(this.gameObject);
                }
                return this._EasyTouchTapAnyWhere;
            }
        }
        
        public virtual SnailInGameVC SnailInGameVC
        {
            get
            {
                if ((this._SnailInGameVC == null))
                {
                        this._SnailInGameVC = ViewBindings.EnsureComponent<SnailInGameVC>(this.gameObject);
                }
                return this._SnailInGameVC;
            }
        }
        
        public virtual void ResetPosition()
        {
            if ((_PositionDisposable != null))
            {
                _PositionDisposable.Dispose();
            }
            _PositionDisposable = GetPositionObservable().Subscribe(MainObject.PositionProperty).DisposeWith(this);
        }
        
        public virtual void ResetVelocity()
        {
            if ((_VelocityDisposable != null))
            {
                _VelocityDisposable.Dispose();
            }
            _VelocityDisposable = GetVelocityObservable().Subscribe(MainObject.VelocityProperty).DisposeWith(this);
        }
        
        protected virtual UnityEngine.Vector3 CalculatePosition()
        {
            return  new UnityEngine.Vector3();
        }
        
        protected virtual UnityEngine.Vector3 CalculateVelocity()
        {
            return  new UnityEngine.Vector3();
        }
        
        protected virtual IObservable<UnityEngine.Vector3> GetPositionObservable()
        {
            return  UpdateAsObservable().Select(p=>CalculatePosition());
        }
        
        protected virtual IObservable<UnityEngine.Vector3> GetVelocityObservable()
        {
            return  UpdateAsObservable().Select(p=>CalculateVelocity());
        }
        
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            var vModel = ((MainObjectViewModel)(model));
            vModel.Position = this._Position;
            vModel.Velocity = this._Velocity;
            vModel.FlyingSeconds = this._FlyingSeconds;
            vModel.MainObjectPropertiesTest = this._MainObjectPropertiesTest;
            
        }
        public override void Bind()
        {
            base.Bind();
            // Status template
            if (this._BindStatus)
            {
                ViewBindings.BindStateProperty<Invert.StateMachine.State>(this, this.MainObject.StatusProperty, StatusChanged, this._StatusOnlyWhenChanged);
            }
            
            // EasyTouchEvent command
            if (this._BindEasyTouchEvent)
            {
                        ViewBindings.BindCommandExecuted<EasyTouchEventCommand>(this, this.MainObject.EasyTouchEvent, EasyTouchEventExecuted);
            }
            
            // TargetArrived command
            if (this._BindTargetArrived)
            {
                        ViewBindings.BindCommandExecuted<TargetArrivedCommand>(this, this.MainObject.TargetArrived, TargetArrivedExecuted);
            }
            
            // MainObject_BlinkHighlight command
            if (this._BindMainObject_BlinkHighlight)
            {
                        ViewBindings.BindCommandExecuted<MainObject_BlinkHighlightCommand>(this, this.MainObject.MainObject_BlinkHighlight, MainObject_BlinkHighlightExecuted);
            }
            
            // ReachTarget command
            if (this._BindReachTarget)
            {
                        ViewBindings.BindCommandExecuted<ReachTargetCommand>(this, this.MainObject.ReachTarget, ReachTargetExecuted);
            }
            
            // Anim_ToBall command
            if (this._BindAnim_ToBall)
            {
                        ViewBindings.BindCommandExecuted<Anim_ToBallCommand>(this, this.MainObject.Anim_ToBall, Anim_ToBallExecuted);
            }
            
            // Skeleton_Disappear command
            if (this._BindSkeleton_Disappear)
            {
                        ViewBindings.BindCommandExecuted<Skeleton_DisappearCommand>(this, this.MainObject.Skeleton_Disappear, Skeleton_DisappearExecuted);
            }
            
            // NeedTurnToBall template
            if (this._BindNeedTurnToBall)
            {
                ViewBindings.BindProperty(this, this.MainObject.NeedTurnToBallProperty, NeedTurnToBallChanged, this._NeedTurnToBallOnlyWhenChanged);
            }
            
            // MainObject_WinGame command
            if (this._BindMainObject_WinGame)
            {
                        ViewBindings.BindCommandExecuted<MainObject_WinGameCommand>(this, this.MainObject.MainObject_WinGame, MainObject_WinGameExecuted);
            }
            
            // Anim_ToFly command
            if (this._BindAnim_ToFly)
            {
                        ViewBindings.BindCommandExecuted<Anim_ToFlyCommand>(this, this.MainObject.Anim_ToFly, Anim_ToFlyExecuted);
            }
            
            // CountOfDrop template
            if (this._BindCountOfDrop)
            {
                ViewBindings.BindProperty(this, this.MainObject.CountOfDropProperty, CountOfDropChanged, this._CountOfDropOnlyWhenChanged);
            }
            
            // SnailFaceTo command
            if (this._BindSnailFaceTo)
            {
                        ViewBindings.BindCommandExecuted<SnailFaceToCommand>(this, this.MainObject.SnailFaceTo, SnailFaceToExecuted);
            }
            
            // Anim_ToNormal command
            if (this._BindAnim_ToNormal)
            {
                        ViewBindings.BindCommandExecuted<Anim_ToNormalCommand>(this, this.MainObject.Anim_ToNormal, Anim_ToNormalExecuted);
            }
            
            // PassPortal command
            if (this._BindPassPortal)
            {
                        ViewBindings.BindCommandExecuted<PassPortalCommand>(this, this.MainObject.PassPortal, PassPortalExecuted);
            }
            
            // Mark4Recording command
            if (this._BindMark4Recording)
            {
                        ViewBindings.BindCommandExecuted<Mark4RecordingCommand>(this, this.MainObject.Mark4Recording, Mark4RecordingExecuted);
            }
            
            // RestartMainObject command
            if (this._BindRestartMainObject)
            {
                        ViewBindings.BindCommandExecuted<RestartMainObjectCommand>(this, this.MainObject.RestartMainObject, RestartMainObjectExecuted);
            }
            
            // SetKinematic command
            if (this._BindSetKinematic)
            {
                        ViewBindings.BindCommandExecuted<SetKinematicCommand>(this, this.MainObject.SetKinematic, SetKinematicExecuted);
            }
            
            // MiscCMD command
            if (this._BindMiscCMD)
            {
                        ViewBindings.BindCommandExecuted<MiscCMDCommand>(this, this.MainObject.MiscCMD, MiscCMDExecuted);
            }
            this.ResetPosition();
            this.ResetVelocity();
        }
        
        // Status template
        public virtual void StatusChanged(Invert.StateMachine.State arg1)
        {
            if ((arg1 is MainObject_Silent))
            {
                this.OnMainObject_Silent();
            }
            if ((arg1 is MainObject_Normal))
            {
                this.OnMainObject_Normal();
            }
        }

        // Status template default impl override with your custom state
        public virtual void OnMainObject_Silent()
        {
        }

        // Status template default impl override with your custom state
        public virtual void OnMainObject_Normal()
        {
        }

        // EasyTouchEvent command
        public virtual void EasyTouchEventExecuted(EasyTouchEventCommand command)
        {

        }

        // TargetArrived command
        public virtual void TargetArrivedExecuted(TargetArrivedCommand command)
        {

        }

        // MainObject_BlinkHighlight command
        public virtual void MainObject_BlinkHighlightExecuted(MainObject_BlinkHighlightCommand command)
        {

        }

        // ReachTarget command
        public virtual void ReachTargetExecuted(ReachTargetCommand command)
        {

        }

        // Anim_ToBall command
        public virtual void Anim_ToBallExecuted(Anim_ToBallCommand command)
        {

        }

        // Skeleton_Disappear command
        public virtual void Skeleton_DisappearExecuted(Skeleton_DisappearCommand command)
        {

        }

        // NeedTurnToBall template
        public virtual void NeedTurnToBallChanged(bool arg1)
        {
            
        }

        // MainObject_WinGame command
        public virtual void MainObject_WinGameExecuted(MainObject_WinGameCommand command)
        {

        }

        // Anim_ToFly command
        public virtual void Anim_ToFlyExecuted(Anim_ToFlyCommand command)
        {

        }

        // CountOfDrop template
        public virtual void CountOfDropChanged(int arg1)
        {
            
        }

        // SnailFaceTo command
        public virtual void SnailFaceToExecuted(SnailFaceToCommand command)
        {

        }

        // Anim_ToNormal command
        public virtual void Anim_ToNormalExecuted(Anim_ToNormalCommand command)
        {

        }

        // PassPortal command
        public virtual void PassPortalExecuted(PassPortalCommand command)
        {

        }

        // Mark4Recording command
        public virtual void Mark4RecordingExecuted(Mark4RecordingCommand command)
        {

        }

        // RestartMainObject command
        public virtual void RestartMainObjectExecuted(RestartMainObjectCommand command)
        {

        }

        // SetKinematic command
        public virtual void SetKinematicExecuted(SetKinematicCommand command)
        {

        }

        // MiscCMD command
        public virtual void MiscCMDExecuted(MiscCMDCommand command)
        {

        }
        
        /// <summary>
        /// This will execute the MainObjectStatusToNormal signal on the view model.
        /// </summary>
        public virtual void ExecuteMainObjectStatusToNormal()
        {
            var command = new MainObjectStatusToNormalCommand();
            command.Sender = MainObject;
            MainObject.MainObjectStatusToNormal.OnNext(command);
        }
        
        /// <summary>
        /// This will execute the MainObjectStatusToSilent signal on the view model.
        /// </summary>
        public virtual void ExecuteMainObjectStatusToSilent()
        {
            var command = new MainObjectStatusToSilentCommand();
            command.Sender = MainObject;
            MainObject.MainObjectStatusToSilent.OnNext(command);
        }
        
        /// <summary>
        /// This will execute the PickUpCollectable signal on the view model.
        /// </summary>
        public virtual void ExecutePickUpCollectable()
        {
            var command = new PickUpCollectableCommand();
            command.Sender = MainObject;
            MainObject.PickUpCollectable.OnNext(command);
        }
        
        /// <summary>
        /// This will execute the ReachTarget signal on the view model.
        /// </summary>
        public virtual void ExecuteReachTarget()
        {
            var command = new ReachTargetCommand();
            command.Sender = MainObject;
            MainObject.ReachTarget.OnNext(command);
        }
        
        /// <summary>
        /// This will execute the OutOfWorldEdge signal on the view model.
        /// </summary>
        public virtual void ExecuteOutOfWorldEdge()
        {
            var command = new OutOfWorldEdgeCommand();
            command.Sender = MainObject;
            MainObject.OutOfWorldEdge.OnNext(command);
        }
        
        /// <summary>
        /// This will execute the PerformSkill signal on the view model.
        /// </summary>
        public virtual void ExecutePerformSkill()
        {
            var command = new PerformSkillCommand();
            command.Sender = MainObject;
            MainObject.PerformSkill.OnNext(command);
        }
        
        /// <summary>
        /// This will execute the TargetArrived signal on the view model.
        /// </summary>
        public virtual void ExecuteTargetArrived()
        {
            var command = new TargetArrivedCommand();
            command.Sender = MainObject;
            MainObject.TargetArrived.OnNext(command);
        }
        
        /// <summary>
        /// This will execute the MainObject_BlinkHighlight signal on the view model.
        /// </summary>
        public virtual void ExecuteMainObject_BlinkHighlight()
        {
            var command = new MainObject_BlinkHighlightCommand();
            command.Sender = MainObject;
            MainObject.MainObject_BlinkHighlight.OnNext(command);
        }
        
        /// <summary>
        /// This will execute the Anim_ToBall signal on the view model.
        /// </summary>
        public virtual void ExecuteAnim_ToBall()
        {
            var command = new Anim_ToBallCommand();
            command.Sender = MainObject;
            MainObject.Anim_ToBall.OnNext(command);
        }
        
        /// <summary>
        /// This will execute the Skeleton_Disappear signal on the view model.
        /// </summary>
        public virtual void ExecuteSkeleton_Disappear()
        {
            var command = new Skeleton_DisappearCommand();
            command.Sender = MainObject;
            MainObject.Skeleton_Disappear.OnNext(command);
        }
        
        /// <summary>
        /// This will execute the MainObject_WinGame signal on the view model.
        /// </summary>
        public virtual void ExecuteMainObject_WinGame()
        {
            var command = new MainObject_WinGameCommand();
            command.Sender = MainObject;
            MainObject.MainObject_WinGame.OnNext(command);
        }
        
        /// <summary>
        /// This will execute the Anim_ToFly signal on the view model.
        /// </summary>
        public virtual void ExecuteAnim_ToFly()
        {
            var command = new Anim_ToFlyCommand();
            command.Sender = MainObject;
            MainObject.Anim_ToFly.OnNext(command);
        }
        
        /// <summary>
        /// This will execute the Anim_ToNormal signal on the view model.
        /// </summary>
        public virtual void ExecuteAnim_ToNormal()
        {
            var command = new Anim_ToNormalCommand();
            command.Sender = MainObject;
            MainObject.Anim_ToNormal.OnNext(command);
        }
        
        /// <summary>
        /// This will execute the SpecialInit signal on the view model.
        /// </summary>
        public virtual void ExecuteSpecialInit()
        {
            var command = new SpecialInitCommand();
            command.Sender = MainObject;
            MainObject.SpecialInit.OnNext(command);
        }
        
        /// <summary>
        /// This will execute the RestartMainObject signal on the view model.
        /// </summary>
        public virtual void ExecuteRestartMainObject()
        {
            var command = new RestartMainObjectCommand();
            command.Sender = MainObject;
            MainObject.RestartMainObject.OnNext(command);
        }
        
        /// <summary>
        /// This will execute the MainObjectStatusToNormal signal on the view model with a custom command setup before hand.
        /// </summary>
        public virtual void ExecuteMainObjectStatusToNormal(MainObjectStatusToNormalCommand command)
        {
            command.Sender = MainObject;
            MainObject.MainObjectStatusToNormal.OnNext(command);
        }
        
        /// <summary>
        /// This will execute the MainObjectStatusToSilent signal on the view model with a custom command setup before hand.
        /// </summary>
        public virtual void ExecuteMainObjectStatusToSilent(MainObjectStatusToSilentCommand command)
        {
            command.Sender = MainObject;
            MainObject.MainObjectStatusToSilent.OnNext(command);
        }
        
        /// <summary>
        /// This will execute the PickUpCollectable signal on the view model with a custom command setup before hand.
        /// </summary>
        public virtual void ExecutePickUpCollectable(PickUpCollectableCommand command)
        {
            command.Sender = MainObject;
            MainObject.PickUpCollectable.OnNext(command);
        }
        
        /// <summary>
        /// This will execute the ReachTarget signal on the view model with a custom command setup before hand.
        /// </summary>
        public virtual void ExecuteReachTarget(ReachTargetCommand command)
        {
            command.Sender = MainObject;
            MainObject.ReachTarget.OnNext(command);
        }
        
        /// <summary>
        /// This will execute the OutOfWorldEdge signal on the view model with a custom command setup before hand.
        /// </summary>
        public virtual void ExecuteOutOfWorldEdge(OutOfWorldEdgeCommand command)
        {
            command.Sender = MainObject;
            MainObject.OutOfWorldEdge.OnNext(command);
        }
        
        /// <summary>
        /// This will execute the PerformSkill signal on the view model with a custom command setup before hand.
        /// </summary>
        public virtual void ExecutePerformSkill(PerformSkillCommand command)
        {
            command.Sender = MainObject;
            MainObject.PerformSkill.OnNext(command);
        }
        
        /// <summary>
        /// This will execute the EasyTouchEvent signal on the view model with a custom command setup before hand.
        /// </summary>
        public virtual void ExecuteEasyTouchEvent(EasyTouchEventCommand command)
        {
            command.Sender = MainObject;
            MainObject.EasyTouchEvent.OnNext(command);
        }
        
        /// <summary>
        /// This will execute the TargetArrived signal on the view model with a custom command setup before hand.
        /// </summary>
        public virtual void ExecuteTargetArrived(TargetArrivedCommand command)
        {
            command.Sender = MainObject;
            MainObject.TargetArrived.OnNext(command);
        }
        
        /// <summary>
        /// This will execute the MainObject_BlinkHighlight signal on the view model with a custom command setup before hand.
        /// </summary>
        public virtual void ExecuteMainObject_BlinkHighlight(MainObject_BlinkHighlightCommand command)
        {
            command.Sender = MainObject;
            MainObject.MainObject_BlinkHighlight.OnNext(command);
        }
        
        /// <summary>
        /// This will execute the Anim_ToBall signal on the view model with a custom command setup before hand.
        /// </summary>
        public virtual void ExecuteAnim_ToBall(Anim_ToBallCommand command)
        {
            command.Sender = MainObject;
            MainObject.Anim_ToBall.OnNext(command);
        }
        
        /// <summary>
        /// This will execute the Skeleton_Disappear signal on the view model with a custom command setup before hand.
        /// </summary>
        public virtual void ExecuteSkeleton_Disappear(Skeleton_DisappearCommand command)
        {
            command.Sender = MainObject;
            MainObject.Skeleton_Disappear.OnNext(command);
        }
        
        /// <summary>
        /// This will execute the MainObject_WinGame signal on the view model with a custom command setup before hand.
        /// </summary>
        public virtual void ExecuteMainObject_WinGame(MainObject_WinGameCommand command)
        {
            command.Sender = MainObject;
            MainObject.MainObject_WinGame.OnNext(command);
        }
        
        /// <summary>
        /// This will execute the Anim_ToFly signal on the view model with a custom command setup before hand.
        /// </summary>
        public virtual void ExecuteAnim_ToFly(Anim_ToFlyCommand command)
        {
            command.Sender = MainObject;
            MainObject.Anim_ToFly.OnNext(command);
        }
        
        /// <summary>
        /// This will execute the SnailFaceTo signal on the view model with a custom command setup before hand.
        /// </summary>
        public virtual void ExecuteSnailFaceTo(SnailFaceToCommand command)
        {
            command.Sender = MainObject;
            MainObject.SnailFaceTo.OnNext(command);
        }
        
        /// <summary>
        /// This will execute the Anim_ToNormal signal on the view model with a custom command setup before hand.
        /// </summary>
        public virtual void ExecuteAnim_ToNormal(Anim_ToNormalCommand command)
        {
            command.Sender = MainObject;
            MainObject.Anim_ToNormal.OnNext(command);
        }
        
        /// <summary>
        /// This will execute the SpecialInit signal on the view model with a custom command setup before hand.
        /// </summary>
        public virtual void ExecuteSpecialInit(SpecialInitCommand command)
        {
            command.Sender = MainObject;
            MainObject.SpecialInit.OnNext(command);
        }
        
        /// <summary>
        /// This will execute the PassPortal signal on the view model with a custom command setup before hand.
        /// </summary>
        public virtual void ExecutePassPortal(PassPortalCommand command)
        {
            command.Sender = MainObject;
            MainObject.PassPortal.OnNext(command);
        }
        
        /// <summary>
        /// This will execute the RestartMainObject signal on the view model with a custom command setup before hand.
        /// </summary>
        public virtual void ExecuteRestartMainObject(RestartMainObjectCommand command)
        {
            command.Sender = MainObject;
            MainObject.RestartMainObject.OnNext(command);
        }
        
        /// <summary>
        /// This will execute the SetKinematic signal on the view model with a custom command setup before hand.
        /// </summary>
        public virtual void ExecuteSetKinematic(SetKinematicCommand command)
        {
            command.Sender = MainObject;
            MainObject.SetKinematic.OnNext(command);
        }
        
        /// <summary>
        /// This will execute the MiscCMD signal on the view model with a custom command setup before hand.
        /// </summary>
        public virtual void ExecuteMiscCMD(MiscCMDCommand command)
        {
            command.Sender = MainObject;
            MainObject.MiscCMD.OnNext(command);
        }
        
        /// <summary>
        /// This will execute the EasyTouchEvent signal on the view model with the given argument.
        /// </summary>
        public virtual void ExecuteEasyTouchEvent(bool arg)
        {
            var command = new EasyTouchEventCommand();
            command.Sender = MainObject;
            command.Argument = arg;
            MainObject.EasyTouchEvent.OnNext(command);
        }
        
        /// <summary>
        /// This will execute the PassPortal signal on the view model with the given argument.
        /// </summary>
        public virtual void ExecutePassPortal(GizmoPortalViewModel arg)
        {
            var command = new PassPortalCommand();
            command.Sender = MainObject;
            command.Argument = arg;
            MainObject.PassPortal.OnNext(command);
        }
        
        /// <summary>
        /// This will execute the SetKinematic signal on the view model with the given argument.
        /// </summary>
        public virtual void ExecuteSetKinematic(bool arg)
        {
            var command = new SetKinematicCommand();
            command.Sender = MainObject;
            command.Argument = arg;
            MainObject.SetKinematic.OnNext(command);
        }
    }
}
