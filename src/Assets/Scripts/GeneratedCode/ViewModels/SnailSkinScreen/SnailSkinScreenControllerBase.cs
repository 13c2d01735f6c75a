/*
 * Tracks each SnailSkinScreenViewModel passed to Initialize in a named view model manager.
 * Initialize adds a view model to it, DisposingViewModel removes it, and SnailSkinScreenViewModels
 * reads the current set back. CreateSnailSkinScreen asks the base Create for an instance under a
 * fresh GUID identifier, and CreateEmpty supplies the concrete type to construct.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class SnailSkinScreenControllerBase : ShopSubScreenController
    {
        private IViewModelManager _SnailSkinScreenViewModelManager;

        public SnailSkinScreenControllerBase()
        {
        }

        /// <summary>
        /// The container fills this with the manager registered under the name "SnailSkinScreen".
        /// Initialize, DisposingViewModel and SnailSkinScreenViewModels all use it, so injection
        /// must happen before any of them is called.
        /// </summary>
        [uFrame.IOC.Inject("SnailSkinScreen")]
        public IViewModelManager SnailSkinScreenViewModelManager
        {
            get
            {
                return this._SnailSkinScreenViewModelManager;
            }
            set
            {
                this._SnailSkinScreenViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<SnailSkinScreenViewModel> SnailSkinScreenViewModels
        {
            get
            {
                // OfType skips entries of other types, so a manager holding mixed view models
                // yields only the skin screens.
                return System.Linq.Enumerable.OfType<SnailSkinScreenViewModel>(this.SnailSkinScreenViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws InvalidCastException if the view model is not a
            // SnailSkinScreenViewModel.
            this.InitializeSnailSkinScreen(((SnailSkinScreenViewModel)(viewModel)));
        }

        public virtual SnailSkinScreenViewModel CreateSnailSkinScreen()
        {
            // Each call gets a new GUID string, so two screens never share an identifier in
            // practice.
            return ((SnailSkinScreenViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new SnailSkinScreenViewModel(this.EventAggregator);
        }

        public virtual void InitializeSnailSkinScreen(SnailSkinScreenViewModel viewModel)
        {
            this.SnailSkinScreenViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.SnailSkinScreenViewModelManager.Remove(viewModel);
        }
    }
}
