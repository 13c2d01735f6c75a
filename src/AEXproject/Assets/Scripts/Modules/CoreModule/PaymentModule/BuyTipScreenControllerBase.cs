/*
 * Base controller for BuyTipScreenViewModel instances: Initialize casts the view model, points its
 * BuyGoldCmd, BuyDiamondCmd and GetTicketCmd at the handlers here and adds it to the injected
 * manager, and DisposingViewModel removes it again. Each handler casts the command's Sender and
 * forwards it to a virtual method that is empty here, so what the three commands do lies in
 * overrides.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class BuyTipScreenControllerBase : MenuCommonScreenController
    {
        private IViewModelManager _BuyTipScreenViewModelManager;

        public BuyTipScreenControllerBase()
        {
        }

        /// <summary>
        /// Set only by injection under the name BuyTipScreen; until then it is null and Initialize
        /// or DisposingViewModel throws at Add or Remove.
        /// </summary>
        [uFrame.IOC.Inject("BuyTipScreen")]
        public IViewModelManager BuyTipScreenViewModelManager
        {
            get
            {
                return this._BuyTipScreenViewModelManager;
            }
            set
            {
                this._BuyTipScreenViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<BuyTipScreenViewModel> BuyTipScreenViewModels
        {
            get
            {
                // Filtered lazily on each enumeration, so it shows the manager's contents at that
                // moment and skips entries of other types.
                return System.Linq.Enumerable.OfType<BuyTipScreenViewModel>(this.BuyTipScreenViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // A direct cast: a view model of any other type throws InvalidCastException here,
            // after base.Initialize has already run.
            this.InitializeBuyTipScreen(((BuyTipScreenViewModel)(viewModel)));
        }

        public virtual BuyTipScreenViewModel CreateBuyTipScreen()
        {
            // A fresh GUID string as the identifier keeps each created screen distinct.
            return ((BuyTipScreenViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new BuyTipScreenViewModel(this.EventAggregator);
        }

        public virtual void InitializeBuyTipScreen(BuyTipScreenViewModel viewModel)
        {
            viewModel.BuyGoldCmd.Action = this.BuyGoldCmdHandler;
            viewModel.BuyDiamondCmd.Action = this.BuyDiamondCmdHandler;
            viewModel.GetTicketCmd.Action = this.GetTicketCmdHandler;
            this.BuyTipScreenViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.BuyTipScreenViewModelManager.Remove(viewModel);
        }

        public virtual void BuyGoldCmd(BuyTipScreenViewModel viewModel)
        {
        }

        public virtual void BuyDiamondCmd(BuyTipScreenViewModel viewModel)
        {
        }

        public virtual void GetTicketCmd(BuyTipScreenViewModel viewModel)
        {
        }

        public virtual void BuyGoldCmdHandler(BuyGoldCmdCommand command)
        {
            // The as-cast passes null when the sender is not a BuyTipScreenViewModel, so overrides
            // must allow a null argument.
            this.BuyGoldCmd((command.Sender as BuyTipScreenViewModel));
        }

        public virtual void BuyDiamondCmdHandler(BuyDiamondCmdCommand command)
        {
            this.BuyDiamondCmd((command.Sender as BuyTipScreenViewModel));
        }

        public virtual void GetTicketCmdHandler(GetTicketCmdCommand command)
        {
            this.GetTicketCmd((command.Sender as BuyTipScreenViewModel));
        }
    }
}
