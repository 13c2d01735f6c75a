/*
 * Keeps a registry of gizmo axis view models for a controller built on GizmoController. Initialize
 * runs the base setup and then adds the instance to an injected manager. DisposingViewModel runs
 * the base teardown and then removes it. CreateGizmoAxis keys each new instance with a fresh GUID
 * string, and CreateEmpty supplies the concrete type bound to the controller's event aggregator.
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


    public class GizmoAxisControllerBase : RenleDor.AEX.GizmoController
    {
        
        private uFrame.MVVM.IViewModelManager _GizmoAxisViewModelManager;
        
        public GizmoAxisControllerBase()
            : base() {
        }
        
		/// <summary>
		/// Filled from the container binding named "GizmoAxis". Initialization and disposal both
		/// call into it, so it must be injected before either runs.
		/// </summary>
		[uFrame.IOC.Inject("GizmoAxis")]
        public uFrame.MVVM.IViewModelManager GizmoAxisViewModelManager
        {
            
			get
            {
                return _GizmoAxisViewModelManager;
            }
            set
            {
                _GizmoAxisViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<GizmoAxisViewModel> GizmoAxisViewModels
        {
            get
            {
                // This is a lazy filter, so each enumeration sees the manager's current contents.
                // If the manager was never injected, OfType throws ArgumentNullException.
                return GizmoAxisViewModelManager.OfType<GizmoAxisViewModel>();
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The downcast throws InvalidCastException if a view model of any other type reaches
            // this controller.
            this.InitializeGizmoAxis(((GizmoAxisViewModel)(viewModel)));
        }
        
        public virtual GizmoAxisViewModel CreateGizmoAxis()
        {
            return ((GizmoAxisViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new GizmoAxisViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeGizmoAxis(GizmoAxisViewModel viewModel)
        {
            // Add the viewModel to the controllers manager to track the view model instance
            this.GizmoAxisViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.GizmoAxisViewModelManager.Remove(viewModel);
        }
    }
}
