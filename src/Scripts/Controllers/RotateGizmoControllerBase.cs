/*
 * Creates RotateGizmo view models over GizmoController and keeps a registry of them in an injected
 * manager. Each one is added during Initialize, once the base controller has set it up, and taken
 * out in DisposingViewModel after the base teardown. That way the RotateGizmoViewModels query
 * lists only live gizmos. No commands are bound here.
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


    public class RotateGizmoControllerBase : RenleDor.AEX.GizmoController
    {
        
        private uFrame.MVVM.IViewModelManager _RotateGizmoViewModelManager;
        
        public RotateGizmoControllerBase()
            : base() {
        }
        
		/// <summary>
		/// The IOC container supplies the manager registered as "RotateGizmo"; it must be set
		/// before any gizmo is initialized.
		/// </summary>
		[uFrame.IOC.Inject("RotateGizmo")]
        public uFrame.MVVM.IViewModelManager RotateGizmoViewModelManager
        {
            
			get
            {
                return _RotateGizmoViewModelManager;
            }
            set
            {
                _RotateGizmoViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<RotateGizmoViewModel> RotateGizmoViewModels
        {
            get
            {
                return RotateGizmoViewModelManager.OfType<RotateGizmoViewModel>();
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // A view model of another type makes this cast throw InvalidCastException.
            this.InitializeRotateGizmo(((RotateGizmoViewModel)(viewModel)));
        }
        
        public virtual RotateGizmoViewModel CreateRotateGizmo()
        {
            // The new Guid string from each call becomes the created gizmo's identifier.
            return ((RotateGizmoViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            // The new view model shares this controller's EventAggregator.
            return new RotateGizmoViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeRotateGizmo(RotateGizmoViewModel viewModel)
        {
            // Add the viewModel to the controllers manager to track the view model instance
            this.RotateGizmoViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.RotateGizmoViewModelManager.Remove(viewModel);
        }
    }
}
