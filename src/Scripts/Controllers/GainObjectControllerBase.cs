/*
 * Tracks GainObject view models in an injected manager and routes their BeGained and Shine
 * commands to overridable hooks. Initialize runs the base setup, casts the view model, binds both
 * commands and registers the view model; DisposingViewModel unregisters it after the base
 * disposal. The handlers only forward the command's Sender to empty virtual methods, so the
 * commands do nothing until a subclass overrides BeGained or Shine.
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


    public class GainObjectControllerBase : uFrame.MVVM.Controller
    {
        
        private uFrame.MVVM.IViewModelManager _GainObjectViewModelManager;
        
        public GainObjectControllerBase()
            : base() {
        }
        
		[uFrame.IOC.Inject("GainObject")]
        public uFrame.MVVM.IViewModelManager GainObjectViewModelManager
        {
            
			get
            {
                return _GainObjectViewModelManager;
            }
            set
            {
                _GainObjectViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<GainObjectViewModel> GainObjectViewModels
        {
            get
            {
                return GainObjectViewModelManager.OfType<GainObjectViewModel>();
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // A view model of another type makes this cast throw, after base.Initialize has run.
            this.InitializeGainObject(((GainObjectViewModel)(viewModel)));
        }
        
        public virtual GainObjectViewModel CreateGainObject()
        {
            // Each call hands Create a new GUID string as the identifier of the view model.
            return ((GainObjectViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new GainObjectViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeGainObject(GainObjectViewModel viewModel)
        {
            viewModel.BeGained.Action = BeGainedHandler;
            // Both bindings are set before registration, so the view model is bound before the
            // manager holds it.
            viewModel.Shine.Action = ShineHandler;
            // Add the viewModel to the controllers manager to track the view model instance
            this.GainObjectViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.GainObjectViewModelManager.Remove(viewModel);
        }
        
        public virtual void BeGained(GainObjectViewModel viewModel)
        {
        }
        
        public virtual void Shine(GainObjectViewModel viewModel)
        {
        }
        
        public virtual void BeGainedHandler(BeGainedCommand command)
        {
            // The as cast gives null for a sender of another type, and BeGained then receives
            // null.
            this.BeGained((command.Sender as GainObjectViewModel));
        }
        
        public virtual void ShineHandler(ShineCommand command)
        {
            this.Shine((command.Sender as GainObjectViewModel));
        }
    }
}
