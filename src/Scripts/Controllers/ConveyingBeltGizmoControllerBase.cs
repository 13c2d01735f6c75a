/*
 * Keeps ConveyingBeltGizmo view models in an injected manager, on top of GizmoController, without
 * binding any commands. Initialize runs the base setup, casts the view model and registers it;
 * DisposingViewModel lets the base dispose first and then unregisters it. CreateConveyingBeltGizmo
 * goes through Create with a new GUID string as the identifier, and CreateEmpty supplies a bare
 * view model tied to the controller's event aggregator.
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


    public class ConveyingBeltGizmoControllerBase : RenleDor.AEX.GizmoController
    {
        
        private uFrame.MVVM.IViewModelManager _ConveyingBeltGizmoViewModelManager;
        
        public ConveyingBeltGizmoControllerBase()
            : base() {
        }
        
		[uFrame.IOC.Inject("ConveyingBeltGizmo")]
        public uFrame.MVVM.IViewModelManager ConveyingBeltGizmoViewModelManager
        {
            
			get
            {
                return _ConveyingBeltGizmoViewModelManager;
            }
            set
            {
                _ConveyingBeltGizmoViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<ConveyingBeltGizmoViewModel> ConveyingBeltGizmoViewModels
        {
            get
            {
                // Evaluated lazily over the manager; entries that do not match the type are
                // skipped.
                return ConveyingBeltGizmoViewModelManager.OfType<ConveyingBeltGizmoViewModel>();
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The direct cast throws for a view model of any other type, after the base step has
            // run.
            this.InitializeConveyingBeltGizmo(((ConveyingBeltGizmoViewModel)(viewModel)));
        }
        
        public virtual ConveyingBeltGizmoViewModel CreateConveyingBeltGizmo()
        {
            return ((ConveyingBeltGizmoViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new ConveyingBeltGizmoViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeConveyingBeltGizmo(ConveyingBeltGizmoViewModel viewModel)
        {
            // Add the viewModel to the controllers manager to track the view model instance
            this.ConveyingBeltGizmoViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // The base disposal runs while the view model is still registered in the manager.
            this.ConveyingBeltGizmoViewModelManager.Remove(viewModel);
        }
    }
}
