/*
 * Keeps a live set of TargetObjectViewModel objects on top of StageElementController. Initialize
 * hands each view model to the parent controller first. InitializeTargetObject then points its
 * Reach command at ReachHandler, which forwards the sender to the virtual Reach, and records the
 * view model in the manager injected as "TargetObject". DisposingViewModel lets the parent run
 * before removing the view model, so the manager stays in step with live view models.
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


    public class TargetObjectControllerBase : RenleDor.AEX.StageElementController
    {
        
        private uFrame.MVVM.IViewModelManager _TargetObjectViewModelManager;
        
        public TargetObjectControllerBase()
            : base() {
        }
        
		/// <summary>
		/// This is null until injected under "TargetObject". Add, Remove and TargetObjectViewModels
		/// rely on it.
		/// </summary>
		[uFrame.IOC.Inject("TargetObject")]
        public uFrame.MVVM.IViewModelManager TargetObjectViewModelManager
        {
            
			get
            {
                return _TargetObjectViewModelManager;
            }
            set
            {
                _TargetObjectViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<TargetObjectViewModel> TargetObjectViewModels
        {
            get
            {
                return TargetObjectViewModelManager.OfType<TargetObjectViewModel>();
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The parent's Initialize runs first. The cast then throws InvalidCastException for
            // any view model that is not a TargetObjectViewModel.
            this.InitializeTargetObject(((TargetObjectViewModel)(viewModel)));
        }
        
        public virtual TargetObjectViewModel CreateTargetObject()
        {
            // A new GUID string per call serves as the identifier.
            return ((TargetObjectViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            // This makes the controller's empty view models TargetObjectViewModel, the type its
            // casts require.
            return new TargetObjectViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeTargetObject(TargetObjectViewModel viewModel)
        {
            viewModel.Reach.Action = ReachHandler;
            // Add the viewModel to the controllers manager to track the view model instance
            this.TargetObjectViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.TargetObjectViewModelManager.Remove(viewModel);
        }
        
        public virtual void Reach(TargetObjectViewModel viewModel)
        {
        }
        
        public virtual void ReachHandler(ReachCommand command)
        {
            // A sender of any other type arrives at Reach as null.
            this.Reach((command.Sender as TargetObjectViewModel));
        }
    }
}
