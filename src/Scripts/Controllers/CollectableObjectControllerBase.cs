/*
 * Tracks CollectableObject view models in an injected manager and routes their PickUp and
 * FeverTimeEffect commands to overridable hooks, on top of StageElementController. Initialize runs
 * the base setup, casts the view model, binds both commands and registers the view model;
 * DisposingViewModel unregisters it after the base disposal. The handlers forward the Sender to
 * empty virtual methods that subclasses override, and FeverTimeEffect also gets the command's
 * float argument. CreateCollectableObject goes through Create with a new GUID string, so each
 * created view model gets its own identifier.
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


    public class CollectableObjectControllerBase : RenleDor.AEX.StageElementController
    {
        
        private uFrame.MVVM.IViewModelManager _CollectableObjectViewModelManager;
        
        public CollectableObjectControllerBase()
            : base() {
        }
        
		[uFrame.IOC.Inject("CollectableObject")]
        public uFrame.MVVM.IViewModelManager CollectableObjectViewModelManager
        {
            
			get
            {
                return _CollectableObjectViewModelManager;
            }
            set
            {
                _CollectableObjectViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<CollectableObjectViewModel> CollectableObjectViewModels
        {
            get
            {
                // Lazy: reflects the manager's contents at enumeration time, not at the time of
                // the call.
                return CollectableObjectViewModelManager.OfType<CollectableObjectViewModel>();
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // Hard cast: a view model of any other type throws InvalidCastException.
            this.InitializeCollectableObject(((CollectableObjectViewModel)(viewModel)));
        }
        
        public virtual CollectableObjectViewModel CreateCollectableObject()
        {
            return ((CollectableObjectViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new CollectableObjectViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeCollectableObject(CollectableObjectViewModel viewModel)
        {
            // Binding happens before registration, so the commands already have handlers when the
            // manager first holds the view model.
            viewModel.PickUp.Action = PickUpHandler;
            viewModel.FeverTimeEffect.Action = FeverTimeEffectHandler;
            // Add the viewModel to the controllers manager to track the view model instance
            this.CollectableObjectViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.CollectableObjectViewModelManager.Remove(viewModel);
        }
        
        public virtual void PickUp(CollectableObjectViewModel viewModel)
        {
        }
        
        public virtual void FeverTimeEffect(CollectableObjectViewModel viewModel, float arg)
        {
        }
        
        public virtual void PickUpHandler(PickUpCommand command)
        {
            this.PickUp((command.Sender as CollectableObjectViewModel));
        }
        
        public virtual void FeverTimeEffectHandler(FeverTimeEffectCommand command)
        {
            // The float command argument passes through unchanged; a sender of another type
            // arrives as null.
            this.FeverTimeEffect((command.Sender as CollectableObjectViewModel), command.Argument);
        }
    }
}
