/*
 * Routes each command of a PathObject view model to this controller and tracks the view models in
 * an injected manager. Initialize runs the StageElementController setup, binds all 24 commands to
 * their handlers and then registers the view model; DisposingViewModel removes it after the base
 * teardown. Each handler takes its target from command.Sender and calls a virtual method of the
 * same name that is empty here. It passes the whole command when the method needs its fields,
 * command.Argument when the command carries one value, or nothing more. PathObjectController
 * overrides several of these methods to count design steps, split broken paths and set
 * LastPathObjectNeedPay.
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


    public class PathObjectControllerBase : RenleDor.AEX.StageElementController
    {
        
        /// <summary>
        /// Backing store for the manager; it stays null until injection sets it.
        /// </summary>
        private uFrame.MVVM.IViewModelManager _PathObjectViewModelManager;
        
        public PathObjectControllerBase()
            : base() {
        }
        
		/// <summary>
		/// The IOC container sets this to the manager registered as "PathObject"; Initialize and
		/// DisposingViewModel both depend on it.
		/// </summary>
		[uFrame.IOC.Inject("PathObject")]
        public uFrame.MVVM.IViewModelManager PathObjectViewModelManager
        {
            
			get
            {
                return _PathObjectViewModelManager;
            }
            set
            {
                _PathObjectViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<PathObjectViewModel> PathObjectViewModels
        {
            get
            {
                // It runs again on each enumeration, so paths removed on disposal drop out and
                // entries of other types are skipped.
                return PathObjectViewModelManager.OfType<PathObjectViewModel>();
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The base setup runs before the commands are bound; the cast throws
            // InvalidCastException for any view model that is not a PathObjectViewModel.
            this.InitializePathObject(((PathObjectViewModel)(viewModel)));
        }
        
        public virtual PathObjectViewModel CreatePathObject()
        {
            // The identifier is a new Guid string each time, so created paths get distinct
            // identifiers.
            return ((PathObjectViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            // The bare view model shares this controller's EventAggregator.
            return new PathObjectViewModel(this.EventAggregator);
        }
        
        public virtual void InitializePathObject(PathObjectViewModel viewModel)
        {
            // Every path command is bound here. A command left out would execute with no
            // controller method behind it, so a new command needs a line here and a handler below.
            viewModel.StartDesign.Action = StartDesignHandler;
            viewModel.FinishDesign.Action = FinishDesignHandler;
            viewModel.CancelDesign.Action = CancelDesignHandler;
            // PathObjectController's PathObjectBreak executes Disable and then Delete on the same
            // view model, so both of these bindings must be in place for a break to remove the cut
            // path.
            viewModel.Delete.Action = DeleteHandler;
            viewModel.PathObjectBreak.Action = PathObjectBreakHandler;
            viewModel.refreshCurrentPath.Action = refreshCurrentPathHandler;
            viewModel.AutoGenerateSelf.Action = AutoGenerateSelfHandler;
            viewModel.Disable.Action = DisableHandler;
            viewModel.PathObjectOutWorld.Action = PathObjectOutWorldHandler;
            viewModel.OpenClosedShapeHint.Action = OpenClosedShapeHintHandler;
            viewModel.CloseClosedShapeHint.Action = CloseClosedShapeHintHandler;
            viewModel.SolidPathObjectBreak.Action = SolidPathObjectBreakHandler;
            viewModel.SetSolidBreakEnabled.Action = SetSolidBreakEnabledHandler;
            viewModel.StartBreakTrail.Action = StartBreakTrailHandler;
            viewModel.SetBreakTrail.Action = SetBreakTrailHandler;
            viewModel.EndBreakTrail.Action = EndBreakTrailHandler;
            viewModel.RefreshBreakPath.Action = RefreshBreakPathHandler;
            viewModel.ClearBreakPath.Action = ClearBreakPathHandler;
            viewModel.CreateCirclePath.Action = CreateCirclePathHandler;
            viewModel.GeneratePhysics.Action = GeneratePhysicsHandler;
            viewModel.SetPathLengthTipCircle.Action = SetPathLengthTipCircleHandler;
            viewModel.AbortDesign.Action = AbortDesignHandler;
            viewModel.SetSelfToLastNeedPay.Action = SetSelfToLastNeedPayHandler;
            viewModel.CreateRectPath.Action = CreateRectPathHandler;
            // Add the viewModel to the controllers manager to track the view model instance
            this.PathObjectViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // The path is removed after the base teardown, so it is still listed while
            // StageElementController disposes of it.
            this.PathObjectViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// This is an empty hook; PathObjectController's override makes each new stroke a Line in
        /// NormalMode.
        /// </summary>
        public virtual void StartDesign(PathObjectViewModel viewModel)
        {
        }
        
        /// <summary>
        /// This is an empty hook, and the subclass counts a player-made path here. Example: with
        /// RemainStep at 0 and RemainExtraStep at 2, finishing a path leaves RemainExtraStep at 1
        /// and raises CurrentStep by 1. An AutoGenerate path or a missing game changes nothing.
        /// </summary>
        public virtual void FinishDesign(PathObjectViewModel viewModel)
        {
        }
        
        public virtual void CancelDesign(PathObjectViewModel viewModel)
        {
        }
        
        /// <summary>
        /// This is an empty hook. The subclass reads isBreakDelete here, and its PathObjectBreak
        /// sets that flag before executing Delete, so a break's deletion does not advance the
        /// tutorial.
        /// </summary>
        public virtual void Delete(PathObjectViewModel viewModel)
        {
        }
        
        /// <summary>
        /// The method receives the command itself so an override can read RaycastHit, as the
        /// subclass does to split the path at that point.
        /// </summary>
        public virtual void PathObjectBreak(PathObjectViewModel viewModel, PathObjectBreakCommand arg)
        {
        }
        
        public virtual void refreshCurrentPath(PathObjectViewModel viewModel)
        {
        }
        
        public virtual void AutoGenerateSelf(PathObjectViewModel viewModel)
        {
        }
        
        public virtual void Disable(PathObjectViewModel viewModel)
        {
        }
        
        public virtual void PathObjectOutWorld(PathObjectViewModel viewModel)
        {
        }
        
        public virtual void OpenClosedShapeHint(PathObjectViewModel viewModel)
        {
        }
        
        public virtual void CloseClosedShapeHint(PathObjectViewModel viewModel)
        {
        }
        
        public virtual void SolidPathObjectBreak(PathObjectViewModel viewModel, SolidPathObjectBreakCommand arg)
        {
        }
        
        /// <summary>
        /// Gets the bool carried in the command's Argument.
        /// </summary>
        public virtual void SetSolidBreakEnabled(PathObjectViewModel viewModel, bool arg)
        {
        }
        
        /// <summary>
        /// The Vector3 comes from StartBreakTrailCommand.Argument; SetBreakTrail receives its own
        /// command's Argument the same way.
        /// </summary>
        public virtual void StartBreakTrail(PathObjectViewModel viewModel, UnityEngine.Vector3 arg)
        {
        }
        
        public virtual void SetBreakTrail(PathObjectViewModel viewModel, UnityEngine.Vector3 arg)
        {
        }
        
        public virtual void EndBreakTrail(PathObjectViewModel viewModel)
        {
        }
        
        public virtual void RefreshBreakPath(PathObjectViewModel viewModel)
        {
        }
        
        public virtual void ClearBreakPath(PathObjectViewModel viewModel)
        {
        }
        
        /// <summary>
        /// The subclass copies the command's Centre and Radius onto CircleCentre and CircleRadius.
        /// </summary>
        public virtual void CreateCirclePath(PathObjectViewModel viewModel, CreateCirclePathCommand arg)
        {
        }
        
        public virtual void GeneratePhysics(PathObjectViewModel viewModel)
        {
        }
        
        public virtual void SetPathLengthTipCircle(PathObjectViewModel viewModel, SetPathLengthTipCircleCommand arg)
        {
        }
        
        public virtual void AbortDesign(PathObjectViewModel viewModel)
        {
        }
        
        /// <summary>
        /// The subclass stores the view model as the current game's LastPathObjectNeedPay,
        /// replacing any earlier one.
        /// </summary>
        public virtual void SetSelfToLastNeedPay(PathObjectViewModel viewModel)
        {
        }
        
        public virtual void CreateRectPath(PathObjectViewModel viewModel, CreateRectPathCommand arg)
        {
        }
        
        public virtual void StartDesignHandler(StartDesignCommand command)
        {
            // With a Sender that is not a PathObjectViewModel, the as cast passes null to
            // StartDesign, and each handler below behaves the same way.
            this.StartDesign((command.Sender as PathObjectViewModel));
        }
        
        public virtual void FinishDesignHandler(FinishDesignCommand command)
        {
            this.FinishDesign((command.Sender as PathObjectViewModel));
        }
        
        public virtual void CancelDesignHandler(CancelDesignCommand command)
        {
            this.CancelDesign((command.Sender as PathObjectViewModel));
        }
        
        public virtual void DeleteHandler(DeleteCommand command)
        {
            this.Delete((command.Sender as PathObjectViewModel));
        }
        
        public virtual void PathObjectBreakHandler(PathObjectBreakCommand command)
        {
            // The command is passed along with its sender so the break point travels with it.
            this.PathObjectBreak((command.Sender as PathObjectViewModel), command);
        }
        
        public virtual void refreshCurrentPathHandler(refreshCurrentPathCommand command)
        {
            this.refreshCurrentPath((command.Sender as PathObjectViewModel));
        }
        
        public virtual void AutoGenerateSelfHandler(AutoGenerateSelfCommand command)
        {
            this.AutoGenerateSelf((command.Sender as PathObjectViewModel));
        }
        
        public virtual void DisableHandler(DisableCommand command)
        {
            this.Disable((command.Sender as PathObjectViewModel));
        }
        
        public virtual void PathObjectOutWorldHandler(PathObjectOutWorldCommand command)
        {
            this.PathObjectOutWorld((command.Sender as PathObjectViewModel));
        }
        
        public virtual void OpenClosedShapeHintHandler(OpenClosedShapeHintCommand command)
        {
            this.OpenClosedShapeHint((command.Sender as PathObjectViewModel));
        }
        
        public virtual void CloseClosedShapeHintHandler(CloseClosedShapeHintCommand command)
        {
            this.CloseClosedShapeHint((command.Sender as PathObjectViewModel));
        }
        
        public virtual void SolidPathObjectBreakHandler(SolidPathObjectBreakCommand command)
        {
            this.SolidPathObjectBreak((command.Sender as PathObjectViewModel), command);
        }
        
        public virtual void SetSolidBreakEnabledHandler(SetSolidBreakEnabledCommand command)
        {
            // Commands that carry a single value forward only command.Argument.
            this.SetSolidBreakEnabled((command.Sender as PathObjectViewModel), command.Argument);
        }
        
        public virtual void StartBreakTrailHandler(StartBreakTrailCommand command)
        {
            this.StartBreakTrail((command.Sender as PathObjectViewModel), command.Argument);
        }
        
        public virtual void SetBreakTrailHandler(SetBreakTrailCommand command)
        {
            this.SetBreakTrail((command.Sender as PathObjectViewModel), command.Argument);
        }
        
        public virtual void EndBreakTrailHandler(EndBreakTrailCommand command)
        {
            this.EndBreakTrail((command.Sender as PathObjectViewModel));
        }
        
        public virtual void RefreshBreakPathHandler(RefreshBreakPathCommand command)
        {
            this.RefreshBreakPath((command.Sender as PathObjectViewModel));
        }
        
        public virtual void ClearBreakPathHandler(ClearBreakPathCommand command)
        {
            this.ClearBreakPath((command.Sender as PathObjectViewModel));
        }
        
        public virtual void CreateCirclePathHandler(CreateCirclePathCommand command)
        {
            this.CreateCirclePath((command.Sender as PathObjectViewModel), command);
        }
        
        public virtual void GeneratePhysicsHandler(GeneratePhysicsCommand command)
        {
            this.GeneratePhysics((command.Sender as PathObjectViewModel));
        }
        
        public virtual void SetPathLengthTipCircleHandler(SetPathLengthTipCircleCommand command)
        {
            this.SetPathLengthTipCircle((command.Sender as PathObjectViewModel), command);
        }
        
        public virtual void AbortDesignHandler(AbortDesignCommand command)
        {
            this.AbortDesign((command.Sender as PathObjectViewModel));
        }
        
        public virtual void SetSelfToLastNeedPayHandler(SetSelfToLastNeedPayCommand command)
        {
            this.SetSelfToLastNeedPay((command.Sender as PathObjectViewModel));
        }
        
        public virtual void CreateRectPathHandler(CreateRectPathCommand command)
        {
            // CreateRectPath gets the whole command, like CreateCirclePath and
            // SetPathLengthTipCircle do.
            this.CreateRectPath((command.Sender as PathObjectViewModel), command);
        }
    }
}
