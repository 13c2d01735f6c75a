/*
 * Keeps a registry of ShopSkinGoodsItem view models: the container injects a manager, Initialize
 * adds each view model to it and DisposingViewModel removes it, so ShopSkinGoodsItemViewModels
 * lists the live ones. This level binds no commands, and it builds on ShopGoodsItemRootController,
 * whose Initialize and DisposingViewModel run before this class's own steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class ShopSkinGoodsItemControllerBase : ShopGoodsItemRootController
    {
        private IViewModelManager _ShopSkinGoodsItemViewModelManager;

        public ShopSkinGoodsItemControllerBase()
        {
        }

        /// <summary>
        /// The injection container fills this with the manager registered under the name
        /// ShopSkinGoodsItem; Initialize and DisposingViewModel both use it, so it must be set
        /// before either runs.
        /// </summary>
        [uFrame.IOC.Inject("ShopSkinGoodsItem")]
        public IViewModelManager ShopSkinGoodsItemViewModelManager
        {
            get
            {
                return this._ShopSkinGoodsItemViewModelManager;
            }
            set
            {
                this._ShopSkinGoodsItemViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<ShopSkinGoodsItemViewModel> ShopSkinGoodsItemViewModels
        {
            get
            {
                // Filters the manager's contents lazily on each enumeration, skipping anything
                // that is not a ShopSkinGoodsItemViewModel.
                return System.Linq.Enumerable.OfType<ShopSkinGoodsItemViewModel>(this.ShopSkinGoodsItemViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializeShopSkinGoodsItem(((ShopSkinGoodsItemViewModel)(viewModel)));
        }

        public virtual ShopSkinGoodsItemViewModel CreateShopSkinGoodsItem()
        {
            return ((ShopSkinGoodsItemViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new ShopSkinGoodsItemViewModel(this.EventAggregator);
        }

        public virtual void InitializeShopSkinGoodsItem(ShopSkinGoodsItemViewModel viewModel)
        {
            this.ShopSkinGoodsItemViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.ShopSkinGoodsItemViewModelManager.Remove(viewModel);
        }
    }
}
