/*
 * Routes commands from main-object view models into overridable hooks, layered on
 * StageElementController. Initialize runs the inherited initialization first. Then
 * InitializeMainObject binds each command's Action to a handler and registers the view model in
 * the injected "MainObject" manager, and DisposingViewModel later removes it. Handlers cast Sender
 * to MainObjectViewModel with `as` and forward it to virtual methods that do nothing here, adding
 * the Argument or the whole command where the command carries data. The manager must be injected
 * before any view model is initialized or disposed.
 */
using UnityEngine;
using System.Collections;
using uFrame.Kernel;
using uFrame.MVVM;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM.Services;
using System;

namespace RenleDor.AEX
{


    /// <summary>
    /// Inherits StageElementController, so base.Setup, base.Initialize and base.DisposingViewModel
    /// run that class's logic before the main-object steps here.
    /// </summary>
    public class MainObjectControllerBase : RenleDor.AEX.StageElementController
    {
        
        /// <summary>
        /// Null until the container injects it; InitializeMainObject, DisposingViewModel and
        /// MainObjectViewModels all dereference it.
        /// </summary>
        private uFrame.MVVM.IViewModelManager _MainObjectViewModelManager;
        
        public MainObjectControllerBase()
            : base() {
        }
        
		/// <summary>
		/// Resolved under the name "MainObject", which differs from the "Game" name the game
		/// controller uses, so main-object view models are tracked in their own manager.
		/// </summary>
		[uFrame.IOC.Inject("MainObject")]
        public uFrame.MVVM.IViewModelManager MainObjectViewModelManager
        {
            
			get
            {
                return _MainObjectViewModelManager;
            }
            set
            {
                _MainObjectViewModelManager = value;
            }
        }
        
        /// <summary>
        /// Lazy OfType filter over the manager: the same result enumerated twice can differ if view
        /// models were added or removed between the two passes.
        /// </summary>
        public System.Collections.Generic.IEnumerable<MainObjectViewModel> MainObjectViewModels
        {
            get
            {
                return MainObjectViewModelManager.OfType<MainObjectViewModel>();
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        /// <summary>
        /// Base initialization runs before the main-object wiring. The cast throws
        /// InvalidCastException for any other view model type.
        /// </summary>
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializeMainObject(((MainObjectViewModel)(viewModel)));
        }
        
        /// <summary>
        /// Requests an instance from the framework under a fresh GUID string identifier and casts
        /// the result to MainObjectViewModel.
        /// </summary>
        public virtual MainObjectViewModel CreateMainObject()
        {
            return ((MainObjectViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        /// <summary>
        /// Constructs the view model with this controller's EventAggregator.
        /// </summary>
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new MainObjectViewModel(this.EventAggregator);
        }
        
        /// <summary>
        /// Assigns every command Action first and registers the view model last, so an instance
        /// found via MainObjectViewModels already has its commands routed.
        /// </summary>
        public virtual void InitializeMainObject(MainObjectViewModel viewModel)
        {
            viewModel.MainObjectStatusToNormal.Action = MainObjectStatusToNormalHandler;
            viewModel.MainObjectStatusToSilent.Action = MainObjectStatusToSilentHandler;
            viewModel.PickUpCollectable.Action = PickUpCollectableHandler;
            viewModel.ReachTarget.Action = ReachTargetHandler;
            viewModel.OutOfWorldEdge.Action = OutOfWorldEdgeHandler;
            viewModel.PerformSkill.Action = PerformSkillHandler;
            viewModel.EasyTouchEvent.Action = EasyTouchEventHandler;
            viewModel.TargetArrived.Action = TargetArrivedHandler;
            viewModel.MainObject_BlinkHighlight.Action = MainObject_BlinkHighlightHandler;
            viewModel.Anim_ToBall.Action = Anim_ToBallHandler;
            viewModel.Skeleton_Disappear.Action = Skeleton_DisappearHandler;
            viewModel.MainObject_WinGame.Action = MainObject_WinGameHandler;
            viewModel.Anim_ToFly.Action = Anim_ToFlyHandler;
            viewModel.SnailFaceTo.Action = SnailFaceToHandler;
            viewModel.Anim_ToNormal.Action = Anim_ToNormalHandler;
            viewModel.SpecialInit.Action = SpecialInitHandler;
            viewModel.PassPortal.Action = PassPortalHandler;
            viewModel.RestartMainObject.Action = RestartMainObjectHandler;
            viewModel.SetKinematic.Action = SetKinematicHandler;
            viewModel.MiscCMD.Action = MiscCMDHandler;
            // Add the viewModel to the controllers manager to track the view model instance
            this.MainObjectViewModelManager.Add(viewModel);
        }
        
        /// <summary>
        /// Base disposal runs first, then removal from the manager, so the disposed instance no
        /// longer appears in MainObjectViewModels.
        /// </summary>
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.MainObjectViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// The parameterless hooks are empty in this class; overrides supply the behaviour. Each
        /// override must tolerate a null view model when a command's Sender is not a
        /// MainObjectViewModel.
        /// </summary>
        public virtual void MainObjectStatusToNormal(MainObjectViewModel viewModel)
        {
        }
        
        public virtual void MainObjectStatusToSilent(MainObjectViewModel viewModel)
        {
        }
        
        public virtual void PickUpCollectable(MainObjectViewModel viewModel)
        {
        }
        
        public virtual void ReachTarget(MainObjectViewModel viewModel)
        {
        }
        
        public virtual void OutOfWorldEdge(MainObjectViewModel viewModel)
        {
        }
        
        public virtual void PerformSkill(MainObjectViewModel viewModel)
        {
        }
        
        public virtual void TargetArrived(MainObjectViewModel viewModel)
        {
        }
        
        public virtual void MainObject_BlinkHighlight(MainObjectViewModel viewModel)
        {
        }
        
        public virtual void Anim_ToBall(MainObjectViewModel viewModel)
        {
        }
        
        public virtual void Skeleton_Disappear(MainObjectViewModel viewModel)
        {
        }
        
        public virtual void MainObject_WinGame(MainObjectViewModel viewModel)
        {
        }
        
        public virtual void Anim_ToFly(MainObjectViewModel viewModel)
        {
        }
        
        public virtual void Anim_ToNormal(MainObjectViewModel viewModel)
        {
        }
        
        public virtual void SpecialInit(MainObjectViewModel viewModel)
        {
        }
        
        public virtual void RestartMainObject(MainObjectViewModel viewModel)
        {
        }
        
        /// <summary>
        /// Each handler converts Sender with `as`, so a sender of another type yields null rather
        /// than an exception, then calls the matching hook.
        /// </summary>
        public virtual void MainObjectStatusToNormalHandler(MainObjectStatusToNormalCommand command)
        {
            this.MainObjectStatusToNormal((command.Sender as MainObjectViewModel));
        }
        
        public virtual void MainObjectStatusToSilentHandler(MainObjectStatusToSilentCommand command)
        {
            this.MainObjectStatusToSilent((command.Sender as MainObjectViewModel));
        }
        
        public virtual void PickUpCollectableHandler(PickUpCollectableCommand command)
        {
            this.PickUpCollectable((command.Sender as MainObjectViewModel));
        }
        
        public virtual void ReachTargetHandler(ReachTargetCommand command)
        {
            this.ReachTarget((command.Sender as MainObjectViewModel));
        }
        
        public virtual void OutOfWorldEdgeHandler(OutOfWorldEdgeCommand command)
        {
            this.OutOfWorldEdge((command.Sender as MainObjectViewModel));
        }
        
        public virtual void PerformSkillHandler(PerformSkillCommand command)
        {
            this.PerformSkill((command.Sender as MainObjectViewModel));
        }
        
        /// <summary>
        /// Forwards only the Boolean Argument of EasyTouchEventCommand.
        /// </summary>
        public virtual void EasyTouchEventHandler(EasyTouchEventCommand command)
        {
            this.EasyTouchEvent((command.Sender as MainObjectViewModel), command.Argument);
        }
        
        public virtual void TargetArrivedHandler(TargetArrivedCommand command)
        {
            this.TargetArrived((command.Sender as MainObjectViewModel));
        }
        
        public virtual void MainObject_BlinkHighlightHandler(MainObject_BlinkHighlightCommand command)
        {
            this.MainObject_BlinkHighlight((command.Sender as MainObjectViewModel));
        }
        
        public virtual void Anim_ToBallHandler(Anim_ToBallCommand command)
        {
            this.Anim_ToBall((command.Sender as MainObjectViewModel));
        }
        
        public virtual void Skeleton_DisappearHandler(Skeleton_DisappearCommand command)
        {
            this.Skeleton_Disappear((command.Sender as MainObjectViewModel));
        }
        
        public virtual void MainObject_WinGameHandler(MainObject_WinGameCommand command)
        {
            this.MainObject_WinGame((command.Sender as MainObjectViewModel));
        }
        
        public virtual void Anim_ToFlyHandler(Anim_ToFlyCommand command)
        {
            this.Anim_ToFly((command.Sender as MainObjectViewModel));
        }
        
        /// <summary>
        /// Passes the whole SnailFaceToCommand so the hook can read its FaceTo value.
        /// </summary>
        public virtual void SnailFaceToHandler(SnailFaceToCommand command)
        {
            this.SnailFaceTo((command.Sender as MainObjectViewModel), command);
        }
        
        public virtual void Anim_ToNormalHandler(Anim_ToNormalCommand command)
        {
            this.Anim_ToNormal((command.Sender as MainObjectViewModel));
        }
        
        public virtual void SpecialInitHandler(SpecialInitCommand command)
        {
            this.SpecialInit((command.Sender as MainObjectViewModel));
        }
        
        /// <summary>
        /// The Argument here is a GizmoPortalViewModel, forwarded as is, possibly null.
        /// </summary>
        public virtual void PassPortalHandler(PassPortalCommand command)
        {
            this.PassPortal((command.Sender as MainObjectViewModel), command.Argument);
        }
        
        public virtual void RestartMainObjectHandler(RestartMainObjectCommand command)
        {
            this.RestartMainObject((command.Sender as MainObjectViewModel));
        }
        
        /// <summary>
        /// Forwards SetKinematicCommand's Boolean Argument unchanged.
        /// </summary>
        public virtual void SetKinematicHandler(SetKinematicCommand command)
        {
            this.SetKinematic((command.Sender as MainObjectViewModel), command.Argument);
        }
        
        /// <summary>
        /// MiscCMDCommand is handed over whole; its cmd string is the payload an override would
        /// read.
        /// </summary>
        public virtual void MiscCMDHandler(MiscCMDCommand command)
        {
            this.MiscCMD((command.Sender as MainObjectViewModel), command);
        }
        
        public virtual void EasyTouchEvent(MainObjectViewModel viewModel, System.Boolean arg)
        {
        }
        
        public virtual void SnailFaceTo(MainObjectViewModel viewModel, SnailFaceToCommand arg)
        {
        }
        
        public virtual void PassPortal(MainObjectViewModel viewModel, GizmoPortalViewModel arg)
        {
        }
        
        public virtual void SetKinematic(MainObjectViewModel viewModel, System.Boolean arg)
        {
        }
        
        /// <summary>
        /// Empty here; an override reads arg.cmd, which is null unless the raiser set it.
        /// </summary>
        public virtual void MiscCMD(MainObjectViewModel viewModel, MiscCMDCommand arg)
        {
        }
    }
}
