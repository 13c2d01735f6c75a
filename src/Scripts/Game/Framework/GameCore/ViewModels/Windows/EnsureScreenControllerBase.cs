/*
 * Base controller for the ensure screen. It binds no commands: Initialize casts each view model to
 * EnsureScreenViewModel and adds it to the manager injected as "EnsureScreen". DisposingViewModel
 * removes it after the base disposal. EnsureScreenViewModels filters that manager, and a new view
 * model gets a fresh GUID identifier from CreateEnsureScreen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class EnsureScreenControllerBase : MenuCommonScreenController
    {
        private IViewModelManager _EnsureScreenViewModelManager;

        public EnsureScreenControllerBase()
        {
        }

        /// <summary>
        /// This is null until the container injects it, so every method here needs injection first.
        /// </summary>
        [uFrame.IOC.Inject("EnsureScreen")]
        public IViewModelManager EnsureScreenViewModelManager
        {
            get
            {
                return this._EnsureScreenViewModelManager;
            }
            set
            {
                this._EnsureScreenViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<EnsureScreenViewModel> EnsureScreenViewModels
        {
            get
            {
                return System.Linq.Enumerable.OfType<EnsureScreenViewModel>(this.EnsureScreenViewModelManager);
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
            this.InitializeEnsureScreen(((EnsureScreenViewModel)(viewModel)));
        }

        public virtual EnsureScreenViewModel CreateEnsureScreen()
        {
            // Each call uses a new GUID string as the identifier.
            return ((EnsureScreenViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new EnsureScreenViewModel(this.EventAggregator);
        }

        public virtual void InitializeEnsureScreen(EnsureScreenViewModel viewModel)
        {
            // Registration is the only set-up, since this screen has no commands to bind.
            this.EnsureScreenViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.EnsureScreenViewModelManager.Remove(viewModel);
        }
    }
}
