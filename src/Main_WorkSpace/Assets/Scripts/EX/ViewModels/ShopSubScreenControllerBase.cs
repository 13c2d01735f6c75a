/*
 * Base controller for ShopSubScreen view models. Initialization binds InitShopSubScreenCmd to its
 * handler and adds the view model to an injected manager; disposal removes it. The handler casts
 * the sender and calls InitShopSubScreenCmd, which is empty here so that a subclass can supply the
 * behaviour.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class ShopSubScreenControllerBase : CenterCommonScreenController
    {
        private IViewModelManager _ShopSubScreenViewModelManager;

        public ShopSubScreenControllerBase()
        {
        }

        /// <summary>
        /// Injected by the container under "ShopSubScreen". Initialize and DisposingViewModel
        /// dereference it, so it must be set first.
        /// </summary>
        [uFrame.IOC.Inject("ShopSubScreen")]
        public IViewModelManager ShopSubScreenViewModelManager
        {
            get
            {
                return this._ShopSubScreenViewModelManager;
            }
            set
            {
                this._ShopSubScreenViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<ShopSubScreenViewModel> ShopSubScreenViewModels
        {
            get
            {
                // Enumerates lazily, yielding only ShopSubScreenViewModel entries present at that
                // moment.
                return System.Linq.Enumerable.OfType<ShopSubScreenViewModel>(this.ShopSubScreenViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws if another view model type is passed.
            this.InitializeShopSubScreen(((ShopSubScreenViewModel)(viewModel)));
        }

        public virtual ShopSubScreenViewModel CreateShopSubScreen()
        {
            // Every created view model gets a fresh GUID string as its identifier.
            return ((ShopSubScreenViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new ShopSubScreenViewModel(this.EventAggregator);
        }

        public virtual void InitializeShopSubScreen(ShopSubScreenViewModel viewModel)
        {
            // Assigning Action replaces any earlier handler for this command.
            viewModel.InitShopSubScreenCmd.Action = this.InitShopSubScreenCmdHandler;
            this.ShopSubScreenViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // After base disposal, removal from the manager hides the view model from
            // ShopSubScreenViewModels.
            this.ShopSubScreenViewModelManager.Remove(viewModel);
        }

        public virtual void InitShopSubScreenCmd(ShopSubScreenViewModel viewModel)
        {
        }

        public virtual void InitShopSubScreenCmdHandler(InitShopSubScreenCmdCommand command)
        {
            // A sender of another type becomes null through the as cast and is passed on as null.
            this.InitShopSubScreenCmd((command.Sender as ShopSubScreenViewModel));
        }
    }
}
