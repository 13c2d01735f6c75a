/*
 * Keeps a registry of gizmo belt view models for a controller built on GizmoController. Initialize
 * lets the base chain set up the instance first and then adds it to the injected manager.
 * DisposingViewModel tears down through the base first and then removes it, so the manager holds
 * instances between initialization and disposal. New instances get a fresh GUID string as
 * identifier.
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


    public class GizmoBeltControllerBase : RenleDor.AEX.GizmoController
    {
        
        private uFrame.MVVM.IViewModelManager _GizmoBeltViewModelManager;
        
        public GizmoBeltControllerBase()
            : base() {
        }
        
		/// <summary>
		/// Resolved by the name "GizmoBelt". Both initialization and disposal dereference it, so
		/// injection has to come first.
		/// </summary>
		[uFrame.IOC.Inject("GizmoBelt")]
        public uFrame.MVVM.IViewModelManager GizmoBeltViewModelManager
        {
            
			get
            {
                return _GizmoBeltViewModelManager;
            }
            set
            {
                _GizmoBeltViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<GizmoBeltViewModel> GizmoBeltViewModels
        {
            get
            {
                // OfType evaluates lazily on each enumeration, and it throws ArgumentNullException
                // while the manager is unset.
                return GizmoBeltViewModelManager.OfType<GizmoBeltViewModel>();
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializeGizmoBelt(((GizmoBeltViewModel)(viewModel)));
        }
        
        public virtual GizmoBeltViewModel CreateGizmoBelt()
        {
            // Guid.ToString() yields 36 characters (32 hex digits and 4 hyphens), so every call
            // gets its own identifier. The cast succeeds only if Create returns a
            // GizmoBeltViewModel.
            return ((GizmoBeltViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new GizmoBeltViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeGizmoBelt(GizmoBeltViewModel viewModel)
        {
            // Add the viewModel to the controllers manager to track the view model instance
            this.GizmoBeltViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.GizmoBeltViewModelManager.Remove(viewModel);
        }
    }
}
