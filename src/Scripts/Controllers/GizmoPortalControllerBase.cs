/*
 * Keeps a registry of gizmo portal view models and routes their two commands to overridable
 * methods. InitializeGizmoPortal binds each command's action to a handler and registers the
 * instance in the injected manager. Executing a command then calls its handler, which passes the
 * sending view model to an empty virtual method that a subclass can fill. DisposingViewModel
 * removes the instance after the base teardown.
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


    public class GizmoPortalControllerBase : RenleDor.AEX.GizmoController
    {
        
        private uFrame.MVVM.IViewModelManager _GizmoPortalViewModelManager;
        
        public GizmoPortalControllerBase()
            : base() {
        }
        
		/// <summary>
		/// Resolved by the name "GizmoPortal". Initialization and disposal both use it, so it must
		/// be injected first.
		/// </summary>
		[uFrame.IOC.Inject("GizmoPortal")]
        public uFrame.MVVM.IViewModelManager GizmoPortalViewModelManager
        {
            
			get
            {
                return _GizmoPortalViewModelManager;
            }
            set
            {
                _GizmoPortalViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<GizmoPortalViewModel> GizmoPortalViewModels
        {
            get
            {
                // This is a lazy filter, and an unset manager makes OfType throw
                // ArgumentNullException.
                return GizmoPortalViewModelManager.OfType<GizmoPortalViewModel>();
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws InvalidCastException for any other view model type.
            this.InitializeGizmoPortal(((GizmoPortalViewModel)(viewModel)));
        }
        
        public virtual GizmoPortalViewModel CreateGizmoPortal()
        {
            return ((GizmoPortalViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new GizmoPortalViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeGizmoPortal(GizmoPortalViewModel viewModel)
        {
            // Plain assignment replaces any action set earlier, so initializing the same view
            // model again rebinds the handlers rather than stacking them.
            viewModel.MainObjectPassed.Action = MainObjectPassedHandler;
            viewModel.GizmoPortalInit.Action = GizmoPortalInitHandler;
            // Add the viewModel to the controllers manager to track the view model instance
            this.GizmoPortalViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.GizmoPortalViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// This is empty here, so executing MainObjectPassed has no effect until a subclass
        /// overrides it.
        /// </summary>
        public virtual void MainObjectPassed(GizmoPortalViewModel viewModel)
        {
        }
        
        public virtual void GizmoPortalInit(GizmoPortalViewModel viewModel)
        {
        }
        
        public virtual void MainObjectPassedHandler(MainObjectPassedCommand command)
        {
            // The as-cast yields null when the sender is not a GizmoPortalViewModel, so overrides
            // may receive null.
            this.MainObjectPassed((command.Sender as GizmoPortalViewModel));
        }
        
        public virtual void GizmoPortalInitHandler(GizmoPortalInitCommand command)
        {
            this.GizmoPortalInit((command.Sender as GizmoPortalViewModel));
        }
    }
}
