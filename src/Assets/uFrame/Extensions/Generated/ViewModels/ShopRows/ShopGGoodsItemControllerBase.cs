/*
 * Controller base for ShopG shop items. It creates ShopGGoodsItemViewModel instances, registers
 * each initialized one in the manager injected under "ShopGGoodsItem", and removes it after base
 * disposal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class ShopGGoodsItemControllerBase : ShopGoodsItemRootController
    {
        private IViewModelManager _ShopGGoodsItemViewModelManager;

        public ShopGGoodsItemControllerBase()
        {
        }

        [uFrame.IOC.Inject("ShopGGoodsItem")]
        public IViewModelManager ShopGGoodsItemViewModelManager
        {
            get
            {
                return this._ShopGGoodsItemViewModelManager;
            }
            set
            {
                this._ShopGGoodsItemViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<ShopGGoodsItemViewModel> ShopGGoodsItemViewModels
        {
            get
            {
                // Enumerated lazily; entries of other types are skipped.
                return System.Linq.Enumerable.OfType<ShopGGoodsItemViewModel>(this.ShopGGoodsItemViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // Throws if the model is not a ShopGGoodsItemViewModel.
            this.InitializeShopGGoodsItem(((ShopGGoodsItemViewModel)(viewModel)));
        }

        public virtual ShopGGoodsItemViewModel CreateShopGGoodsItem()
        {
            // A new GUID string per call gives each item a distinct id.
            return ((ShopGGoodsItemViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new ShopGGoodsItemViewModel(this.EventAggregator);
        }

        public virtual void InitializeShopGGoodsItem(ShopGGoodsItemViewModel viewModel)
        {
            // Registration happens only after base initialization completes.
            this.ShopGGoodsItemViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.ShopGGoodsItemViewModelManager.Remove(viewModel);
        }
    }
}
