/*
 * Keeps a registry of gizmo portal collider view models for a controller that derives directly
 * from uFrame's Controller. Initialize lets the library base set up the instance and then adds it
 * to the injected manager. DisposingViewModel tears down through the base first and then removes
 * the instance. New instances are keyed by a fresh GUID string, and CreateEmpty binds them to the
 * controller's event aggregator.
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


    public class GizmoPortalColliderControllerBase : uFrame.MVVM.Controller
    {
        
        private uFrame.MVVM.IViewModelManager _GizmoPortalColliderViewModelManager;
        
        public GizmoPortalColliderControllerBase()
            : base() {
        }
        
		/// <summary>
		/// Filled from the container binding "GizmoPortalCollider". Initialization and disposal
		/// dereference it, so injection must precede both.
		/// </summary>
		[uFrame.IOC.Inject("GizmoPortalCollider")]
        public uFrame.MVVM.IViewModelManager GizmoPortalColliderViewModelManager
        {
            
			get
            {
                return _GizmoPortalColliderViewModelManager;
            }
            set
            {
                _GizmoPortalColliderViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<GizmoPortalColliderViewModel> GizmoPortalColliderViewModels
        {
            get
            {
                // The result is recomputed lazily on each enumeration. OfType throws
                // ArgumentNullException while the manager is unset.
                return GizmoPortalColliderViewModelManager.OfType<GizmoPortalColliderViewModel>();
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The downcast throws InvalidCastException if any other view model type is passed in.
            this.InitializeGizmoPortalCollider(((GizmoPortalColliderViewModel)(viewModel)));
        }
        
        public virtual GizmoPortalColliderViewModel CreateGizmoPortalCollider()
        {
            // Each call makes a new 36-character GUID string, so no two created instances share an
            // identifier.
            return ((GizmoPortalColliderViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new GizmoPortalColliderViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeGizmoPortalCollider(GizmoPortalColliderViewModel viewModel)
        {
            // Add the viewModel to the controllers manager to track the view model instance
            this.GizmoPortalColliderViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.GizmoPortalColliderViewModelManager.Remove(viewModel);
        }
    }
}
