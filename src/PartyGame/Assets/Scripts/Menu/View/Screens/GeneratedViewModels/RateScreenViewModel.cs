/*
 * Base controller for the rating screen, which wires no commands: it only tracks view models in
 * the manager injected under "RateScreen", adding each one on Initialize and removing it on
 * disposal. Creation goes through Create with a fresh GUID string, and CreateEmpty builds a view
 * model bound to this controller's EventAggregator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine.EventSystems;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Services;
namespace RenleDor.AEX
{
    public class RateScreenControllerBase : MenuCommonScreenController
    {
        
        private IViewModelManager _RateScreenViewModelManager;
        
        [Inject("RateScreen")]
        public IViewModelManager RateScreenViewModelManager
        {
            get
            {
                return _RateScreenViewModelManager;
            }
            set
            {
                _RateScreenViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<RateScreenViewModel> RateScreenViewModels
        {
            get
            {
                // Yields only manager entries that are RateScreenViewModel instances.
                return System.Linq.Enumerable.OfType<RateScreenViewModel>(RateScreenViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // A direct cast, so a view model of another type throws InvalidCastException.
            this.InitializeRateScreen(((RateScreenViewModel)(viewModel)));

        }
        
        public virtual RateScreenViewModel CreateRateScreen()
        {
            return ((RateScreenViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new RateScreenViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeRateScreen(RateScreenViewModel viewModel)
        {
            // Adding to the manager is the only setup step for this screen.
            this.RateScreenViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            RateScreenViewModelManager.Remove(viewModel);
        }
    }
}
