/*
 * Base controller for the diamond purchase tip panel. InitializeDiamondBuyTipPanel binds each
 * DiamondBuyTipPanelViewModel's DiamondBuyCmd to DiamondBuyCmdHandler, which passes the sender to
 * the virtual DiamondBuyCmd. It also tracks the view model in the manager injected as
 * "DiamondBuyTipPanel" until disposal removes it. DiamondBuyTipPanelController overrides
 * DiamondBuyCmd to pay NeedDiamondCount diamonds or, when short, request the BuyDiamond tip
 * screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class DiamondBuyTipPanelControllerBase : MenuCommonScreenController
    {
        private IViewModelManager _DiamondBuyTipPanelViewModelManager;

        public DiamondBuyTipPanelControllerBase()
        {
        }

        /// <summary>
        /// This is null until injected. Add, Remove and the view model list all use it.
        /// </summary>
        [uFrame.IOC.Inject("DiamondBuyTipPanel")]
        public IViewModelManager DiamondBuyTipPanelViewModelManager
        {
            get
            {
                return this._DiamondBuyTipPanelViewModelManager;
            }
            set
            {
                this._DiamondBuyTipPanelViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<DiamondBuyTipPanelViewModel> DiamondBuyTipPanelViewModels
        {
            get
            {
                return System.Linq.Enumerable.OfType<DiamondBuyTipPanelViewModel>(this.DiamondBuyTipPanelViewModelManager);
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
            // DiamondBuyTipPanelViewModel.
            this.InitializeDiamondBuyTipPanel(((DiamondBuyTipPanelViewModel)(viewModel)));
        }

        public virtual DiamondBuyTipPanelViewModel CreateDiamondBuyTipPanel()
        {
            return ((DiamondBuyTipPanelViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new DiamondBuyTipPanelViewModel(this.EventAggregator);
        }

        public virtual void InitializeDiamondBuyTipPanel(DiamondBuyTipPanelViewModel viewModel)
        {
            // Assignment replaces any earlier action on this command.
            viewModel.DiamondBuyCmd.Action = this.DiamondBuyCmdHandler;
            this.DiamondBuyTipPanelViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.DiamondBuyTipPanelViewModelManager.Remove(viewModel);
        }

        public virtual void DiamondBuyCmd(DiamondBuyTipPanelViewModel viewModel)
        {
        }

        public virtual void DiamondBuyCmdHandler(DiamondBuyCmdCommand command)
        {
            // DiamondBuyTipPanelController's override reads NeedDiamondCount from this argument,
            // so the sender must be a DiamondBuyTipPanelViewModel; any other type arrives as null.
            this.DiamondBuyCmd((command.Sender as DiamondBuyTipPanelViewModel));
        }
    }
}
