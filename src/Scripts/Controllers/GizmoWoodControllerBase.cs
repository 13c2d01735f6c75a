/*
 * Keeps a registry of gizmo wood view models for a controller built on GizmoController. Initialize
 * lets the base chain set up the instance first and then adds it to the manager injected under
 * "GizmoWood". DisposingViewModel runs the base teardown and then removes it. CreateGizmoWood keys
 * each new instance with a fresh GUID string, and CreateEmpty supplies the concrete type.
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


    public class GizmoWoodControllerBase : RenleDor.AEX.GizmoController
    {
        
        private uFrame.MVVM.IViewModelManager _GizmoWoodViewModelManager;
        
        public GizmoWoodControllerBase()
            : base() {
        }
        
		/// <summary>
		/// Initialization and disposal both call into this, so the container must inject it before
		/// either runs.
		/// </summary>
		[uFrame.IOC.Inject("GizmoWood")]
        public uFrame.MVVM.IViewModelManager GizmoWoodViewModelManager
        {
            
			get
            {
                return _GizmoWoodViewModelManager;
            }
            set
            {
                _GizmoWoodViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<GizmoWoodViewModel> GizmoWoodViewModels
        {
            get
            {
                // Evaluated lazily each time it is enumerated. An uninjected manager makes OfType
                // throw ArgumentNullException.
                return GizmoWoodViewModelManager.OfType<GizmoWoodViewModel>();
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializeGizmoWood(((GizmoWoodViewModel)(viewModel)));
        }
        
        public virtual GizmoWoodViewModel CreateGizmoWood()
        {
            // The GUID string is 36 characters (32 hex digits and 4 hyphens), so each call yields
            // a distinct identifier. The cast succeeds only if Create returns a
            // GizmoWoodViewModel.
            return ((GizmoWoodViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new GizmoWoodViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeGizmoWood(GizmoWoodViewModel viewModel)
        {
            // Add the viewModel to the controllers manager to track the view model instance
            this.GizmoWoodViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.GizmoWoodViewModelManager.Remove(viewModel);
        }
    }
}
