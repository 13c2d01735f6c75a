/*
 * Keeps a registry of gizmo view models for a controller built on StageElementController.
 * Initialize lets the stage-element base set up the instance first and then adds it to the manager
 * injected as "Gizmo". DisposingViewModel lets the base tear down and then removes the instance.
 * CreateGizmo gives each new instance a fresh GUID string as its identifier.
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


    public class GizmoControllerBase : RenleDor.AEX.StageElementController
    {
        
        private uFrame.MVVM.IViewModelManager _GizmoViewModelManager;
        
        public GizmoControllerBase()
            : base() {
        }
        
		/// <summary>
		/// Resolved from the container by the name "Gizmo". Initialize and DisposingViewModel
		/// dereference it, so injection must happen before either runs.
		/// </summary>
		[uFrame.IOC.Inject("Gizmo")]
        public uFrame.MVVM.IViewModelManager GizmoViewModelManager
        {
            
			get
            {
                return _GizmoViewModelManager;
            }
            set
            {
                _GizmoViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<GizmoViewModel> GizmoViewModels
        {
            get
            {
                // Evaluated lazily on each enumeration. OfType throws ArgumentNullException if the
                // manager is still unset.
                return GizmoViewModelManager.OfType<GizmoViewModel>();
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The downcast throws InvalidCastException for a view model that is not a
            // GizmoViewModel.
            this.InitializeGizmo(((GizmoViewModel)(viewModel)));
        }
        
        public virtual GizmoViewModel CreateGizmo()
        {
            return ((GizmoViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new GizmoViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeGizmo(GizmoViewModel viewModel)
        {
            // Add the viewModel to the controllers manager to track the view model instance
            this.GizmoViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.GizmoViewModelManager.Remove(viewModel);
        }
    }
}
