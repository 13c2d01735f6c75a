/*
 * Keeps a live set of WorldElementViewModel objects on top of StageElementController. Initialize
 * runs the parent's initialization before InitializeWorldElement registers the view model in the
 * manager injected as "WorldElement". No command is bound here. DisposingViewModel removes the
 * view model after the parent's disposal runs. The manager must be injected before any view model
 * passes through.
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


    public class WorldElementControllerBase : RenleDor.AEX.StageElementController
    {
        
        private uFrame.MVVM.IViewModelManager _WorldElementViewModelManager;
        
        public WorldElementControllerBase()
            : base() {
        }
        
		/// <summary>
		/// This is null until the container injects it, and all three uses below dereference it.
		/// </summary>
		[uFrame.IOC.Inject("WorldElement")]
        public uFrame.MVVM.IViewModelManager WorldElementViewModelManager
        {
            
			get
            {
                return _WorldElementViewModelManager;
            }
            set
            {
                _WorldElementViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<WorldElementViewModel> WorldElementViewModels
        {
            get
            {
                return WorldElementViewModelManager.OfType<WorldElementViewModel>();
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws InvalidCastException for any view model that is not a
            // WorldElementViewModel.
            this.InitializeWorldElement(((WorldElementViewModel)(viewModel)));
        }
        
        public virtual WorldElementViewModel CreateWorldElement()
        {
            return ((WorldElementViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new WorldElementViewModel(this.EventAggregator);
        }
        
        /// <summary>
        /// This only registers the view model, unlike the other element controllers, which also
        /// bind a command.
        /// </summary>
        public virtual void InitializeWorldElement(WorldElementViewModel viewModel)
        {
            // Add the viewModel to the controllers manager to track the view model instance
            this.WorldElementViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // The parent's disposal runs first, then the view model leaves this manager.
            this.WorldElementViewModelManager.Remove(viewModel);
        }
    }
}
