/*
 * Controller base for shop goods rows. Each model it initializes gets its InitShopGoodsCmd,
 * BuyShopGoodsCmd and BuyCallBackCmd actions pointed at handler methods, then joins the
 * "ShopGoodsItemRoot" manager. A handler unwraps its command and calls a matching virtual method
 * that is empty here, so subclasses supply the behaviour by overriding it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class ShopGoodsItemRootControllerBase : uFrame.MVVM.Controller
    {
        private IViewModelManager _ShopGoodsItemRootViewModelManager;

        public ShopGoodsItemRootControllerBase()
        {
        }

        [uFrame.IOC.Inject("ShopGoodsItemRoot")]
        public IViewModelManager ShopGoodsItemRootViewModelManager
        {
            get
            {
                return this._ShopGoodsItemRootViewModelManager;
            }
            set
            {
                this._ShopGoodsItemRootViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<ShopGoodsItemRootViewModel> ShopGoodsItemRootViewModels
        {
            get
            {
                // Lazy filter over the manager; other model types are skipped.
                return System.Linq.Enumerable.OfType<ShopGoodsItemRootViewModel>(this.ShopGoodsItemRootViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializeShopGoodsItemRoot(((ShopGoodsItemRootViewModel)(viewModel)));
        }

        public virtual ShopGoodsItemRootViewModel CreateShopGoodsItemRoot()
        {
            return ((ShopGoodsItemRootViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new ShopGoodsItemRootViewModel(this.EventAggregator);
        }

        public virtual void InitializeShopGoodsItemRoot(ShopGoodsItemRootViewModel viewModel)
        {
            // Executing a command on the model now calls these handlers. Any earlier Action is
            // overwritten.
            viewModel.InitShopGoodsCmd.Action = this.InitShopGoodsCmdHandler;
            viewModel.BuyShopGoodsCmd.Action = this.BuyShopGoodsCmdHandler;
            viewModel.BuyCallBackCmd.Action = this.BuyCallBackCmdHandler;
            this.ShopGoodsItemRootViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.ShopGoodsItemRootViewModelManager.Remove(viewModel);
        }

        /// <summary>
        /// Empty here. The handler passes a null model when the sender is not a
        /// ShopGoodsItemRootViewModel.
        /// </summary>
        public virtual void InitShopGoodsCmd(ShopGoodsItemRootViewModel viewModel)
        {
        }

        public virtual void BuyShopGoodsCmd(ShopGoodsItemRootViewModel viewModel, BuyShopGoodsCmdCommand arg)
        {
        }

        public virtual void BuyCallBackCmd(ShopGoodsItemRootViewModel viewModel, bool arg)
        {
        }

        public virtual void InitShopGoodsCmdHandler(InitShopGoodsCmdCommand command)
        {
            // The as cast yields null for a sender of another type instead of throwing.
            this.InitShopGoodsCmd((command.Sender as ShopGoodsItemRootViewModel));
        }

        public virtual void BuyShopGoodsCmdHandler(BuyShopGoodsCmdCommand command)
        {
            // The whole command is passed on, so overrides can read its fields.
            this.BuyShopGoodsCmd((command.Sender as ShopGoodsItemRootViewModel), command);
        }

        public virtual void BuyCallBackCmdHandler(BuyCallBackCmdCommand command)
        {
            // Only the command's bool Argument is passed on.
            this.BuyCallBackCmd((command.Sender as ShopGoodsItemRootViewModel), command.Argument);
        }
    }
}
