/*
 * Keeps a registry of gizmo blob view models for a controller built on GizmoController. Each
 * instance is set up by the base chain and then added to a manager injected under "GizmoBlob".
 * DisposingViewModel runs the base teardown and then removes the instance. CreateGizmoBlob keys
 * new instances with a fresh GUID string, and CreateEmpty builds the concrete type with the shared
 * event aggregator.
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


    public class GizmoBlobControllerBase : RenleDor.AEX.GizmoController
    {
        
        private uFrame.MVVM.IViewModelManager _GizmoBlobViewModelManager;
        
        public GizmoBlobControllerBase()
            : base() {
        }
        
		/// <summary>
		/// Both initialization and disposal depend on this being injected beforehand.
		/// </summary>
		[uFrame.IOC.Inject("GizmoBlob")]
        public uFrame.MVVM.IViewModelManager GizmoBlobViewModelManager
        {
            
			get
            {
                return _GizmoBlobViewModelManager;
            }
            set
            {
                _GizmoBlobViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<GizmoBlobViewModel> GizmoBlobViewModels
        {
            get
            {
                // The filter is lazy, so it reflects the manager's contents at the time of
                // enumeration. An unset manager makes OfType throw ArgumentNullException.
                return GizmoBlobViewModelManager.OfType<GizmoBlobViewModel>();
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws InvalidCastException for a view model that is not a
            // GizmoBlobViewModel.
            this.InitializeGizmoBlob(((GizmoBlobViewModel)(viewModel)));
        }
        
        public virtual GizmoBlobViewModel CreateGizmoBlob()
        {
            return ((GizmoBlobViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new GizmoBlobViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeGizmoBlob(GizmoBlobViewModel viewModel)
        {
            // Add the viewModel to the controllers manager to track the view model instance
            this.GizmoBlobViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removal follows the base teardown, so the instance is still listed while the base
            // disposes it.
            this.GizmoBlobViewModelManager.Remove(viewModel);
        }
    }
}
