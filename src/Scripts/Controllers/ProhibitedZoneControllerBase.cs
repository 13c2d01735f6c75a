/*
 * Creates ProhibitedZone view models over StageElementController and tracks them in an injected
 * manager. Initialize sets up the stage-element part first and then registers the view model;
 * DisposingViewModel runs the base teardown and then unregisters it. The manager backs the
 * ProhibitedZoneViewModels query, and no commands are bound here.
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


    public class ProhibitedZoneControllerBase : RenleDor.AEX.StageElementController
    {
        
        private uFrame.MVVM.IViewModelManager _ProhibitedZoneViewModelManager;
        
        public ProhibitedZoneControllerBase()
            : base() {
        }
        
		/// <summary>
		/// The IOC container fills this with the manager named "ProhibitedZone"; Initialize and
		/// DisposingViewModel throw while it is null.
		/// </summary>
		[uFrame.IOC.Inject("ProhibitedZone")]
        public uFrame.MVVM.IViewModelManager ProhibitedZoneViewModelManager
        {
            
			get
            {
                return _ProhibitedZoneViewModelManager;
            }
            set
            {
                _ProhibitedZoneViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<ProhibitedZoneViewModel> ProhibitedZoneViewModels
        {
            get
            {
                // The filter runs again on every enumeration, so it sees the manager as it is at
                // that moment.
                return ProhibitedZoneViewModelManager.OfType<ProhibitedZoneViewModel>();
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws InvalidCastException for any other view model type.
            this.InitializeProhibitedZone(((ProhibitedZoneViewModel)(viewModel)));
        }
        
        public virtual ProhibitedZoneViewModel CreateProhibitedZone()
        {
            // Create gets a fresh Guid string as the new zone's identifier.
            return ((ProhibitedZoneViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new ProhibitedZoneViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeProhibitedZone(ProhibitedZoneViewModel viewModel)
        {
            // Add the viewModel to the controllers manager to track the view model instance
            this.ProhibitedZoneViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.ProhibitedZoneViewModelManager.Remove(viewModel);
        }
    }
}
