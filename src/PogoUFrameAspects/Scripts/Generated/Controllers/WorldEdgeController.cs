/*
 * Base controller for WorldEdge view models. It creates them with a fresh GUID identifier and
 * builds empty ones from the event aggregator. On initialization it binds each view model's OutOf
 * command to a handler and registers the view model in an injected manager, and on disposal it
 * removes it again. A fired OutOf command reaches the overridable OutOf method through
 * OutOfHandler.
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


    public class WorldEdgeControllerBase : RenleDor.AEX.StageElementController
    {
        
        /// <summary>
        /// Stays null until injection sets it, so WorldEdgeViewModels, initialization and disposal
        /// need injection to have happened first.
        /// </summary>
        private uFrame.MVVM.IViewModelManager _WorldEdgeViewModelManager;
        
        public WorldEdgeControllerBase()
            : base() {
        }
        
		[uFrame.IOC.Inject("WorldEdge")]
        public uFrame.MVVM.IViewModelManager WorldEdgeViewModelManager
        {
            
			get
            {
                return _WorldEdgeViewModelManager;
            }
            set
            {
                _WorldEdgeViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<WorldEdgeViewModel> WorldEdgeViewModels
        {
            get
            {
                // OfType skips entries of other types and is re-evaluated on every enumeration.
                return WorldEdgeViewModelManager.OfType<WorldEdgeViewModel>();
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The direct cast throws InvalidCastException for any other view model type.
            this.InitializeWorldEdge(((WorldEdgeViewModel)(viewModel)));
        }
        
        public virtual WorldEdgeViewModel CreateWorldEdge()
        {
            // A new GUID string per call gives each created view model its own identifier.
            return ((WorldEdgeViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new WorldEdgeViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeWorldEdge(WorldEdgeViewModel viewModel)
        {
            // Assignment replaces any action already bound to the command.
            viewModel.OutOf.Action = OutOfHandler;
            // Add the viewModel to the controllers manager to track the view model instance
            this.WorldEdgeViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.WorldEdgeViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// Empty by default; subclasses override it to react to OutOf.
        /// </summary>
        public virtual void OutOf(WorldEdgeViewModel viewModel)
        {
        }
        
        public virtual void OutOfHandler(OutOfCommand command)
        {
            // The "as" cast yields null when the sender is not a WorldEdgeViewModel, so overrides
            // may receive null.
            this.OutOf((command.Sender as WorldEdgeViewModel));
        }
    }
}
