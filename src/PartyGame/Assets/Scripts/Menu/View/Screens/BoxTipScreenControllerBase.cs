/*
 * Controls box-tip screen view models on top of MenuCommonScreenController. Initialize points the
 * screen's take-box and give-up-box commands at handlers and adds the screen to the manager
 * injected under the "BoxTipScreen" key, and DisposingViewModel removes it. Each handler casts the
 * Sender back to BoxTipScreenViewModel and calls an empty virtual method that a subclass
 * overrides.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class BoxTipScreenControllerBase : MenuCommonScreenController
    {
        private IViewModelManager _BoxTipScreenViewModelManager;

        public BoxTipScreenControllerBase()
        {
        }

        [uFrame.IOC.Inject("BoxTipScreen")]
        public IViewModelManager BoxTipScreenViewModelManager
        {
            get
            {
                return this._BoxTipScreenViewModelManager;
            }
            set
            {
                this._BoxTipScreenViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<BoxTipScreenViewModel> BoxTipScreenViewModels
        {
            get
            {
                // Enumerates only the BoxTipScreenViewModel entries of the manager, re-filtered
                // each time.
                return System.Linq.Enumerable.OfType<BoxTipScreenViewModel>(this.BoxTipScreenViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // Hard cast: any other view model type throws InvalidCastException here.
            this.InitializeBoxTipScreen(((BoxTipScreenViewModel)(viewModel)));
        }

        public virtual BoxTipScreenViewModel CreateBoxTipScreen()
        {
            return ((BoxTipScreenViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new BoxTipScreenViewModel(this.EventAggregator);
        }

        public virtual void InitializeBoxTipScreen(BoxTipScreenViewModel viewModel)
        {
            // Assigning Action replaces any earlier handler for each command.
            viewModel.GetStoreBox.Action = this.GetStoreBoxHandler;
            viewModel.GiveUpBox.Action = this.GiveUpBoxHandler;
            this.BoxTipScreenViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.BoxTipScreenViewModelManager.Remove(viewModel);
        }

        public virtual void GetStoreBox(BoxTipScreenViewModel viewModel)
        {
        }

        public virtual void GiveUpBox(BoxTipScreenViewModel viewModel)
        {
        }

        public virtual void GetStoreBoxHandler(GetStoreBoxCommand command)
        {
            // A Sender of another type becomes null through the as-cast and is passed on as null.
            this.GetStoreBox((command.Sender as BoxTipScreenViewModel));
        }

        public virtual void GiveUpBoxHandler(GiveUpBoxCommand command)
        {
            this.GiveUpBox((command.Sender as BoxTipScreenViewModel));
        }
    }
}
