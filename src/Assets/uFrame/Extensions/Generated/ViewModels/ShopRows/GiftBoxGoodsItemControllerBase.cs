/*
 * Controller base for gift box shop items. It creates GiftBoxGoodsItemViewModel instances,
 * registers each initialized one in the manager injected under "GiftBoxGoodsItem", and removes it
 * on disposal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class GiftBoxGoodsItemControllerBase : ShopGoodsItemRootController
    {
        private IViewModelManager _GiftBoxGoodsItemViewModelManager;

        public GiftBoxGoodsItemControllerBase()
        {
        }

        [uFrame.IOC.Inject("GiftBoxGoodsItem")]
        public IViewModelManager GiftBoxGoodsItemViewModelManager
        {
            get
            {
                return this._GiftBoxGoodsItemViewModelManager;
            }
            set
            {
                this._GiftBoxGoodsItemViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<GiftBoxGoodsItemViewModel> GiftBoxGoodsItemViewModels
        {
            get
            {
                // Enumerated lazily; entries of other types are skipped.
                return System.Linq.Enumerable.OfType<GiftBoxGoodsItemViewModel>(this.GiftBoxGoodsItemViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // Throws if the model is not a GiftBoxGoodsItemViewModel.
            this.InitializeGiftBoxGoodsItem(((GiftBoxGoodsItemViewModel)(viewModel)));
        }

        public virtual GiftBoxGoodsItemViewModel CreateGiftBoxGoodsItem()
        {
            // Each call uses a new GUID string, so each created item gets a distinct id.
            return ((GiftBoxGoodsItemViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new GiftBoxGoodsItemViewModel(this.EventAggregator);
        }

        public virtual void InitializeGiftBoxGoodsItem(GiftBoxGoodsItemViewModel viewModel)
        {
            this.GiftBoxGoodsItemViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removal follows the base disposal, so the model stays listed while that runs.
            this.GiftBoxGoodsItemViewModelManager.Remove(viewModel);
        }

        /// <summary>
        /// Empty hook for subclasses; InitializeGiftBoxGoodsItem binds no command to it.
        /// </summary>
        public virtual void RefreshGiftBoxCmd(GiftBoxGoodsItemViewModel viewModel)
        {
        }
    }
}
