/*
 * Keeps a registry of gizmo part view models for a controller that derives directly from uFrame's
 * Controller, so every base call goes to the library class. Initialize runs the base setup and
 * then adds the instance to the injected manager. DisposingViewModel runs the base teardown and
 * then removes it. CreateGizmoPart keys each new instance with a fresh GUID string.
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


    public class GizmoPartControllerBase : uFrame.MVVM.Controller
    {
        
        private uFrame.MVVM.IViewModelManager _GizmoPartViewModelManager;
        
        public GizmoPartControllerBase()
            : base() {
        }
        
		/// <summary>
		/// Resolved by the name "GizmoPart". Initialization and disposal both call into it, so it
		/// must be injected first.
		/// </summary>
		[uFrame.IOC.Inject("GizmoPart")]
        public uFrame.MVVM.IViewModelManager GizmoPartViewModelManager
        {
            
			get
            {
                return _GizmoPartViewModelManager;
            }
            set
            {
                _GizmoPartViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<GizmoPartViewModel> GizmoPartViewModels
        {
            get
            {
                // The filter is lazy, and an uninjected manager makes OfType throw
                // ArgumentNullException.
                return GizmoPartViewModelManager.OfType<GizmoPartViewModel>();
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializeGizmoPart(((GizmoPartViewModel)(viewModel)));
        }
        
        public virtual GizmoPartViewModel CreateGizmoPart()
        {
            // A GUID string has 36 characters (32 hex digits and 4 hyphens), so identifiers differ
            // per call. The cast works only if Create returns a GizmoPartViewModel.
            return ((GizmoPartViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new GizmoPartViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeGizmoPart(GizmoPartViewModel viewModel)
        {
            // Add the viewModel to the controllers manager to track the view model instance
            this.GizmoPartViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.GizmoPartViewModelManager.Remove(viewModel);
        }
    }
}
