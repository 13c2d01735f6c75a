/*
 * Controller plumbing for diamond screen view models. An IViewModelManager injected under the name
 * DiamondScreen tracks each view model this controller initializes: Initialize adds it after the
 * base setup, DisposingViewModel removes it, and DiamondScreenViewModels lists the tracked ones.
 * CreateEmpty supplies a bare DiamondScreenViewModel sharing this controller's EventAggregator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class DiamondScreenControllerBase : ShopSubScreenController
    {
        private IViewModelManager _DiamondScreenViewModelManager;

        public DiamondScreenControllerBase()
        {
        }

        /// <summary>
        /// The uFrame container fills this by the name DiamondScreen. It must be set before any
        /// view model is initialized or disposed.
        /// </summary>
        [uFrame.IOC.Inject("DiamondScreen")]
        public IViewModelManager DiamondScreenViewModelManager
        {
            get
            {
                return this._DiamondScreenViewModelManager;
            }
            set
            {
                this._DiamondScreenViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<DiamondScreenViewModel> DiamondScreenViewModels
        {
            get
            {
                // OfType filters lazily, so each enumeration reflects the manager's contents at
                // that moment and skips entries of other types.
                return System.Linq.Enumerable.OfType<DiamondScreenViewModel>(this.DiamondScreenViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws InvalidCastException if a view model of another type reaches this
            // controller.
            this.InitializeDiamondScreen(((DiamondScreenViewModel)(viewModel)));
        }

        public virtual DiamondScreenViewModel CreateDiamondScreen()
        {
            // A fresh GUID string serves as the identifier, so each call yields a distinct one.
            return ((DiamondScreenViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new DiamondScreenViewModel(this.EventAggregator);
        }

        public virtual void InitializeDiamondScreen(DiamondScreenViewModel viewModel)
        {
            this.DiamondScreenViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.DiamondScreenViewModelManager.Remove(viewModel);
        }
    }
}
