/*
 * Base controller for CenterCommonScreenViewModel instances: Initialize casts the view model and
 * adds it to the manager injected under the name CenterCommonScreen, and DisposingViewModel
 * removes it after the base disposal runs. No commands are wired to the view model here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class CenterCommonScreenControllerBase : MenuCommonScreenController
    {
        private IViewModelManager _CenterCommonScreenViewModelManager;

        public CenterCommonScreenControllerBase()
        {
        }

        [uFrame.IOC.Inject("CenterCommonScreen")]
        public IViewModelManager CenterCommonScreenViewModelManager
        {
            get
            {
                return this._CenterCommonScreenViewModelManager;
            }
            set
            {
                this._CenterCommonScreenViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<CenterCommonScreenViewModel> CenterCommonScreenViewModels
        {
            get
            {
                // OfType skips entries of other types and is evaluated anew on each enumeration.
                return System.Linq.Enumerable.OfType<CenterCommonScreenViewModel>(this.CenterCommonScreenViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // A direct cast, so another view model type throws InvalidCastException; a manager not
            // yet injected makes the Add in InitializeCenterCommonScreen throw
            // NullReferenceException.
            this.InitializeCenterCommonScreen(((CenterCommonScreenViewModel)(viewModel)));
        }

        public virtual CenterCommonScreenViewModel CreateCenterCommonScreen()
        {
            // Each call gets a fresh GUID string as its identifier.
            return ((CenterCommonScreenViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new CenterCommonScreenViewModel(this.EventAggregator);
        }

        public virtual void InitializeCenterCommonScreen(CenterCommonScreenViewModel viewModel)
        {
            this.CenterCommonScreenViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.CenterCommonScreenViewModelManager.Remove(viewModel);
        }
    }
}
