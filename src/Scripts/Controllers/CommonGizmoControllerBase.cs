/*
 * Keeps CommonGizmo view models registered in an injected manager, on top of GizmoController.
 * Initialize runs the base setup, casts the view model and adds it to the manager;
 * DisposingViewModel calls the base disposal first and then removes it. No commands are bound
 * here, so the class only creates, tracks and releases these view models.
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


    public class CommonGizmoControllerBase : RenleDor.AEX.GizmoController
    {
        
        private uFrame.MVVM.IViewModelManager _CommonGizmoViewModelManager;
        
        public CommonGizmoControllerBase()
            : base() {
        }
        
		[uFrame.IOC.Inject("CommonGizmo")]
        public uFrame.MVVM.IViewModelManager CommonGizmoViewModelManager
        {
            
			get
            {
                return _CommonGizmoViewModelManager;
            }
            set
            {
                _CommonGizmoViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<CommonGizmoViewModel> CommonGizmoViewModels
        {
            get
            {
                // Lazy filter that re-reads the manager each time it is enumerated.
                return CommonGizmoViewModelManager.OfType<CommonGizmoViewModel>();
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // Hard cast: a view model of another type throws before it is registered.
            this.InitializeCommonGizmo(((CommonGizmoViewModel)(viewModel)));
        }
        
        public virtual CommonGizmoViewModel CreateCommonGizmo()
        {
            // Create receives a fresh GUID string, which gives each new view model its own
            // identifier.
            return ((CommonGizmoViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new CommonGizmoViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeCommonGizmo(CommonGizmoViewModel viewModel)
        {
            // Add the viewModel to the controllers manager to track the view model instance
            this.CommonGizmoViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // The base disposal runs while the view model is still in the manager.
            this.CommonGizmoViewModelManager.Remove(viewModel);
        }
    }
}
