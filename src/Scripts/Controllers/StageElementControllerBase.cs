/*
 * Keeps a live set of StageElementViewModel objects in the uFrame MVVM layer. A manager injected
 * under the name "StageElement" holds each view model from Initialize until DisposingViewModel.
 * InitializeStageElement points the view model's Mark4Recording command at Mark4RecordingHandler,
 * which casts the sender and calls the virtual Mark4Recording. The manager must be injected before
 * any view model is initialized, listed or disposed.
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


    public class StageElementControllerBase : uFrame.MVVM.Controller
    {
        
        private uFrame.MVVM.IViewModelManager _StageElementViewModelManager;
        
        public StageElementControllerBase()
            : base() {
        }
        
		/// <summary>
		/// This stays null until the container injects it. Add, Remove and StageElementViewModels
		/// all dereference it.
		/// </summary>
		[uFrame.IOC.Inject("StageElement")]
        public uFrame.MVVM.IViewModelManager StageElementViewModelManager
        {
            
			get
            {
                return _StageElementViewModelManager;
            }
            set
            {
                _StageElementViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<StageElementViewModel> StageElementViewModels
        {
            get
            {
                // OfType re-reads the manager on each enumeration and skips entries of any other
                // type.
                return StageElementViewModelManager.OfType<StageElementViewModel>();
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The base set-up runs first. The explicit cast throws InvalidCastException for any
            // view model that is not a StageElementViewModel.
            this.InitializeStageElement(((StageElementViewModel)(viewModel)));
        }
        
        public virtual StageElementViewModel CreateStageElement()
        {
            // Each call passes a fresh GUID string as the identifier, so no two calls share one.
            return ((StageElementViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new StageElementViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeStageElement(StageElementViewModel viewModel)
        {
            viewModel.Mark4Recording.Action = Mark4RecordingHandler;
            // Add the viewModel to the controllers manager to track the view model instance
            this.StageElementViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.StageElementViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// This is empty here, and overrides supply the behaviour.
        /// </summary>
        public virtual void Mark4Recording(StageElementViewModel viewModel)
        {
        }
        
        public virtual void Mark4RecordingHandler(Mark4RecordingCommand command)
        {
            // The as cast gives null when the sender is not a StageElementViewModel, and that null
            // reaches Mark4Recording.
            this.Mark4Recording((command.Sender as StageElementViewModel));
        }
    }
}
