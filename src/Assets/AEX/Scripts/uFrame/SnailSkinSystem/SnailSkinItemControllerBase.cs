/*
 * Controller for skin list items. When an item is initialized, it points the item's three signals
 * at this class's handlers and adds the item to the injected manager. When the item is disposed,
 * it removes it from that manager. Each handler casts the command's Sender to
 * SnailSkinItemViewModel and passes it to an empty virtual method, which SnailSkinItemController
 * overrides for skin changes and font refresh. CreateSnailSkinItem asks Create for an item under a
 * fresh GUID string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class SnailSkinItemControllerBase : uFrame.MVVM.Controller
    {
        private IViewModelManager _SnailSkinItemViewModelManager;

        public SnailSkinItemControllerBase()
        {
        }

        /// <summary>
        /// uFrame's container fills this with the manager registered as "SnailSkinItem". It must be
        /// set before any item is initialized or disposed, since both use it.
        /// </summary>
        [uFrame.IOC.Inject("SnailSkinItem")]
        public IViewModelManager SnailSkinItemViewModelManager
        {
            get
            {
                return this._SnailSkinItemViewModelManager;
            }
            set
            {
                this._SnailSkinItemViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<SnailSkinItemViewModel> SnailSkinItemViewModels
        {
            get
            {
                // Lazily filtered, so each enumeration sees the manager's current contents,
                // including items added or removed since.
                return System.Linq.Enumerable.OfType<SnailSkinItemViewModel>(this.SnailSkinItemViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast expects a SnailSkinItemViewModel; any other view model type throws
            // InvalidCastException here.
            this.InitializeSnailSkinItem(((SnailSkinItemViewModel)(viewModel)));
        }

        public virtual SnailSkinItemViewModel CreateSnailSkinItem()
        {
            return ((SnailSkinItemViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new SnailSkinItemViewModel(this.EventAggregator);
        }

        public virtual void InitializeSnailSkinItem(SnailSkinItemViewModel viewModel)
        {
            viewModel.ChangeCurrentSkinCmd.Action = this.ChangeCurrentSkinCmdHandler;
            viewModel.RefreshItem.Action = this.RefreshItemHandler;
            viewModel.RefreshItemFont.Action = this.RefreshItemFontHandler;
            // The item joins the manager only after its signals are routed here, so any item found
            // through SnailSkinItemViewModels already has its handlers set.
            this.SnailSkinItemViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.SnailSkinItemViewModelManager.Remove(viewModel);
        }

        public virtual void ChangeCurrentSkinCmd(SnailSkinItemViewModel viewModel)
        {
        }

        public virtual void RefreshItem(SnailSkinItemViewModel viewModel)
        {
        }

        public virtual void RefreshItemFont(SnailSkinItemViewModel viewModel)
        {
        }

        public virtual void ChangeCurrentSkinCmdHandler(ChangeCurrentSkinCmdCommand command)
        {
            // If the Sender is not a SnailSkinItemViewModel, "as" yields null and the override
            // gets null.
            this.ChangeCurrentSkinCmd((command.Sender as SnailSkinItemViewModel));
        }

        public virtual void RefreshItemHandler(RefreshItemCommand command)
        {
            this.RefreshItem((command.Sender as SnailSkinItemViewModel));
        }

        public virtual void RefreshItemFontHandler(RefreshItemFontCommand command)
        {
            this.RefreshItemFont((command.Sender as SnailSkinItemViewModel));
        }
    }
}
