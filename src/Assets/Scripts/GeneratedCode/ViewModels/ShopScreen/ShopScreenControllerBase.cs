/*
 * Tracks shop screen view models for this controller. Initialize runs the
 * MenuCommonScreenController setup, then adds the view model to the manager injected as
 * ShopScreen. DisposingViewModel removes it after the base teardown, and ShopScreenViewModels
 * enumerates what remains. CreateEmpty decides that new instances are ShopScreenViewModel objects
 * sharing this controller's EventAggregator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class ShopScreenControllerBase : MenuCommonScreenController
    {
        private IViewModelManager _ShopScreenViewModelManager;

        public ShopScreenControllerBase()
        {
        }

        /// <summary>
        /// Filled by name from the uFrame container. Initialize and DisposingViewModel both
        /// dereference it.
        /// </summary>
        [uFrame.IOC.Inject("ShopScreen")]
        public IViewModelManager ShopScreenViewModelManager
        {
            get
            {
                return this._ShopScreenViewModelManager;
            }
            set
            {
                this._ShopScreenViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<ShopScreenViewModel> ShopScreenViewModels
        {
            get
            {
                // Lazy OfType, so each enumeration reflects the manager's current contents and
                // skips other types.
                return System.Linq.Enumerable.OfType<ShopScreenViewModel>(this.ShopScreenViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The explicit cast throws InvalidCastException for any view model that is not a
            // ShopScreenViewModel.
            this.InitializeShopScreen(((ShopScreenViewModel)(viewModel)));
        }

        public virtual ShopScreenViewModel CreateShopScreen()
        {
            // A new GUID string gives each created screen a distinct identifier.
            return ((ShopScreenViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new ShopScreenViewModel(this.EventAggregator);
        }

        public virtual void InitializeShopScreen(ShopScreenViewModel viewModel)
        {
            this.ShopScreenViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.ShopScreenViewModelManager.Remove(viewModel);
        }
    }
}
