/*
 * Base controller for the gift box shop screen, built on ShopSubScreenController. It binds no
 * commands of its own. Initialize lets the parent run, then casts the view model to
 * GiftBoxScreenViewModel and adds it to the manager injected as "GiftBoxScreen".
 * DisposingViewModel removes it after the parent's disposal. The derived controller fills the
 * goods list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class GiftBoxScreenControllerBase : ShopSubScreenController
    {
        private IViewModelManager _GiftBoxScreenViewModelManager;

        public GiftBoxScreenControllerBase()
        {
        }

        /// <summary>
        /// This is null until injected, and Add, Remove and the listing all depend on it.
        /// </summary>
        [uFrame.IOC.Inject("GiftBoxScreen")]
        public IViewModelManager GiftBoxScreenViewModelManager
        {
            get
            {
                return this._GiftBoxScreenViewModelManager;
            }
            set
            {
                this._GiftBoxScreenViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<GiftBoxScreenViewModel> GiftBoxScreenViewModels
        {
            get
            {
                return System.Linq.Enumerable.OfType<GiftBoxScreenViewModel>(this.GiftBoxScreenViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws InvalidCastException unless the view model is a
            // GiftBoxScreenViewModel.
            this.InitializeGiftBoxScreen(((GiftBoxScreenViewModel)(viewModel)));
        }

        public virtual GiftBoxScreenViewModel CreateGiftBoxScreen()
        {
            return ((GiftBoxScreenViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            // This gives empty view models the type the casts here expect.
            return new GiftBoxScreenViewModel(this.EventAggregator);
        }

        public virtual void InitializeGiftBoxScreen(GiftBoxScreenViewModel viewModel)
        {
            // Registration is the only step, because no command is bound here.
            this.GiftBoxScreenViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.GiftBoxScreenViewModelManager.Remove(viewModel);
        }
    }
}
