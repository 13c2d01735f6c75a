/*
 * Controller base for OpenBoxScreenViewModel instances. It keeps every view model it initializes
 * in an injected manager registered under "OpenBoxScreen", and removes it again on disposal.
 * Initialize casts the view model and wires each of its seven commands to a handler. The handler
 * recovers the sending view model and calls a per-command virtual method. Those methods are empty
 * here, so a command has no effect unless a subclass overrides the matching method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class OpenBoxScreenControllerBase : MenuCommonScreenController
    {
        private IViewModelManager _OpenBoxScreenViewModelManager;

        public OpenBoxScreenControllerBase()
        {
        }

        /// <summary>
        /// Injected by key "OpenBoxScreen"; Initialize and DisposingViewModel use it without a null
        /// check, so the injection must have happened first.
        /// </summary>
        [uFrame.IOC.Inject("OpenBoxScreen")]
        public IViewModelManager OpenBoxScreenViewModelManager
        {
            get
            {
                return this._OpenBoxScreenViewModelManager;
            }
            set
            {
                this._OpenBoxScreenViewModelManager = value;
            }
        }

        /// <summary>
        /// Filters the manager's contents with OfType, skipping entries of other types. The result
        /// is re-evaluated each time it is enumerated.
        /// </summary>
        public System.Collections.Generic.IEnumerable<OpenBoxScreenViewModel> OpenBoxScreenViewModels
        {
            get
            {
                return System.Linq.Enumerable.OfType<OpenBoxScreenViewModel>(this.OpenBoxScreenViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The explicit cast throws InvalidCastException if the view model is not an
            // OpenBoxScreenViewModel.
            this.InitializeOpenBoxScreen(((OpenBoxScreenViewModel)(viewModel)));
        }

        public virtual OpenBoxScreenViewModel CreateOpenBoxScreen()
        {
            // Each call passes a fresh Guid string as the identifier, so two calls never share
            // one.
            return ((OpenBoxScreenViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new OpenBoxScreenViewModel(this.EventAggregator);
        }

        /// <summary>
        /// Setting each Action routes a command to the handler with the matching name. The view
        /// model is added to the manager only after all seven are set.
        /// </summary>
        public virtual void InitializeOpenBoxScreen(OpenBoxScreenViewModel viewModel)
        {
            viewModel.ShowGiftCmd.Action = this.ShowGiftCmdHandler;
            viewModel.WatchAdsCmd.Action = this.WatchAdsCmdHandler;
            viewModel.GetDoubleAwardCmd.Action = this.GetDoubleAwardCmdHandler;
            viewModel.ShowGiftOnStepCmd.Action = this.ShowGiftOnStepCmdHandler;
            viewModel.FlyIndexGiftCmd.Action = this.FlyIndexGiftCmdHandler;
            viewModel.ShowButtons.Action = this.ShowButtonsHandler;
            viewModel.ShowSnailCmd.Action = this.ShowSnailCmdHandler;
            this.OpenBoxScreenViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removal follows base.DisposingViewModel, so the base class still sees the view model
            // as managed during its own disposal work.
            this.OpenBoxScreenViewModelManager.Remove(viewModel);
        }

        /// <summary>
        /// These seven methods are deliberately empty; a subclass overrides the ones whose commands
        /// should act.
        /// </summary>
        public virtual void ShowGiftCmd(OpenBoxScreenViewModel viewModel)
        {
        }

        public virtual void WatchAdsCmd(OpenBoxScreenViewModel viewModel)
        {
        }

        public virtual void GetDoubleAwardCmd(OpenBoxScreenViewModel viewModel)
        {
        }

        public virtual void ShowGiftOnStepCmd(OpenBoxScreenViewModel viewModel)
        {
        }

        public virtual void FlyIndexGiftCmd(OpenBoxScreenViewModel viewModel)
        {
        }

        public virtual void ShowButtons(OpenBoxScreenViewModel viewModel)
        {
        }

        public virtual void ShowSnailCmd(OpenBoxScreenViewModel viewModel)
        {
        }

        public virtual void ShowGiftCmdHandler(ShowGiftCmdCommand command)
        {
            // The cast uses as, so a sender of another type reaches ShowGiftCmd as null; the same
            // holds for all seven handlers.
            this.ShowGiftCmd((command.Sender as OpenBoxScreenViewModel));
        }

        public virtual void WatchAdsCmdHandler(WatchAdsCmdCommand command)
        {
            this.WatchAdsCmd((command.Sender as OpenBoxScreenViewModel));
        }

        public virtual void GetDoubleAwardCmdHandler(GetDoubleAwardCmdCommand command)
        {
            this.GetDoubleAwardCmd((command.Sender as OpenBoxScreenViewModel));
        }

        public virtual void ShowGiftOnStepCmdHandler(ShowGiftOnStepCmdCommand command)
        {
            this.ShowGiftOnStepCmd((command.Sender as OpenBoxScreenViewModel));
        }

        public virtual void FlyIndexGiftCmdHandler(FlyIndexGiftCmdCommand command)
        {
            this.FlyIndexGiftCmd((command.Sender as OpenBoxScreenViewModel));
        }

        public virtual void ShowButtonsHandler(ShowButtonsCommand command)
        {
            this.ShowButtons((command.Sender as OpenBoxScreenViewModel));
        }

        public virtual void ShowSnailCmdHandler(ShowSnailCmdCommand command)
        {
            this.ShowSnailCmd((command.Sender as OpenBoxScreenViewModel));
        }
    }
}
