/*
 * Controller base for diamond shop items. It makes DiamondGoodsItemViewModel instances and adds
 * each one it initializes to the manager injected under "DiamondGoodsItem". It drops each model
 * from that manager after the base disposal logic runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class DiamondGoodsItemControllerBase : ShopGoodsItemRootController
    {
        private IViewModelManager _DiamondGoodsItemViewModelManager;

        [uFrame.IOC.Inject]
        public DataService dataService;

        public DiamondGoodsItemControllerBase()
        {
        }

        [uFrame.IOC.Inject("DiamondGoodsItem")]
        public IViewModelManager DiamondGoodsItemViewModelManager
        {
            get
            {
                return this._DiamondGoodsItemViewModelManager;
            }
            set
            {
                this._DiamondGoodsItemViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<DiamondGoodsItemViewModel> DiamondGoodsItemViewModels
        {
            get
            {
                // Lazily filters the manager's contents, skipping anything that is not a
                // DiamondGoodsItemViewModel.
                return System.Linq.Enumerable.OfType<DiamondGoodsItemViewModel>(this.DiamondGoodsItemViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // Base initialization runs first. The cast throws if a model of another type is
            // passed.
            this.InitializeDiamondGoodsItem(((DiamondGoodsItemViewModel)(viewModel)));
        }

        public virtual DiamondGoodsItemViewModel CreateDiamondGoodsItem()
        {
            // A fresh GUID string used as the identifier gives each created item a distinct id.
            return ((DiamondGoodsItemViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            // Wires the new model to this controller's EventAggregator.
            return new DiamondGoodsItemViewModel(this.EventAggregator);
        }

        public virtual void InitializeDiamondGoodsItem(DiamondGoodsItemViewModel viewModel)
        {
            this.DiamondGoodsItemViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.DiamondGoodsItemViewModelManager.Remove(viewModel);
        }
    }
}
