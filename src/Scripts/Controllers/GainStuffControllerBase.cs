/*
 * Keeps GainStuff view models registered in an injected manager, with no commands bound.
 * Initialize runs the base setup, casts the view model and adds it; DisposingViewModel removes it
 * after the base disposal. The manager must be injected before the first view model is
 * initialized, since registration and removal both go through it.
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


    public class GainStuffControllerBase : uFrame.MVVM.Controller
    {
        
        private uFrame.MVVM.IViewModelManager _GainStuffViewModelManager;
        
        public GainStuffControllerBase()
            : base() {
        }
        
		[uFrame.IOC.Inject("GainStuff")]
        public uFrame.MVVM.IViewModelManager GainStuffViewModelManager
        {
            
			get
            {
                return _GainStuffViewModelManager;
            }
            set
            {
                _GainStuffViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<GainStuffViewModel> GainStuffViewModels
        {
            get
            {
                // Lazy: each enumeration re-reads the manager and skips entries of other types.
                return GainStuffViewModelManager.OfType<GainStuffViewModel>();
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws if the view model is not a GainStuffViewModel.
            this.InitializeGainStuff(((GainStuffViewModel)(viewModel)));
        }
        
        public virtual GainStuffViewModel CreateGainStuff()
        {
            // A new GUID string per call gives each created view model its own identifier.
            return ((GainStuffViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new GainStuffViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeGainStuff(GainStuffViewModel viewModel)
        {
            // Add the viewModel to the controllers manager to track the view model instance
            this.GainStuffViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Runs after the base disposal, which still finds the view model registered.
            this.GainStuffViewModelManager.Remove(viewModel);
        }
    }
}
