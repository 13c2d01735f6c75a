/*
 * Creates MovingGizmo view models on top of GizmoController and keeps them in an injected manager.
 * Initialize finishes the base setup and then adds the view model, and DisposingViewModel removes
 * it after the base teardown. The manager must be injected before either runs, and no commands are
 * bound here.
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


    public class MovingGizmoControllerBase : RenleDor.AEX.GizmoController
    {
        
        private uFrame.MVVM.IViewModelManager _MovingGizmoViewModelManager;
        
        public MovingGizmoControllerBase()
            : base() {
        }
        
		/// <summary>
		/// The IOC container resolves this under the name "MovingGizmo".
		/// </summary>
		[uFrame.IOC.Inject("MovingGizmo")]
        public uFrame.MVVM.IViewModelManager MovingGizmoViewModelManager
        {
            
			get
            {
                return _MovingGizmoViewModelManager;
            }
            set
            {
                _MovingGizmoViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<MovingGizmoViewModel> MovingGizmoViewModels
        {
            get
            {
                // Lazily filters the manager on each enumeration, skipping entries of other types.
                return MovingGizmoViewModelManager.OfType<MovingGizmoViewModel>();
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializeMovingGizmo(((MovingGizmoViewModel)(viewModel)));
        }
        
        public virtual MovingGizmoViewModel CreateMovingGizmo()
        {
            // A new Guid string on each call gives every created gizmo its own identifier.
            return ((MovingGizmoViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new MovingGizmoViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeMovingGizmo(MovingGizmoViewModel viewModel)
        {
            // Add the viewModel to the controllers manager to track the view model instance
            this.MovingGizmoViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removing it after the base call keeps the view model listed while GizmoController
            // tears it down.
            this.MovingGizmoViewModelManager.Remove(viewModel);
        }
    }
}
