/*
 * Base controller for the restart screen. InitializeRestartScreen points the view model's
 * RestartCmd and PlayTutorialCmd at their handlers, each casting the sender and calling an empty
 * virtual, and registers the view model in the manager injected as "RestartScreen" until
 * DisposingViewModel removes it. RestartScreenController overrides both virtuals. Its restart
 * hides the screen, restarts the game and requests the HUD screen. Its tutorial override hides the
 * screen and runs the HUD's tutorial rerecord command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class RestartScreenControllerBase : MenuCommonScreenController
    {
        private IViewModelManager _RestartScreenViewModelManager;

        public RestartScreenControllerBase()
        {
        }

        /// <summary>
        /// This is null until injected, and registration, removal and RestartScreenViewModels need
        /// it.
        /// </summary>
        [uFrame.IOC.Inject("RestartScreen")]
        public IViewModelManager RestartScreenViewModelManager
        {
            get
            {
                return this._RestartScreenViewModelManager;
            }
            set
            {
                this._RestartScreenViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<RestartScreenViewModel> RestartScreenViewModels
        {
            get
            {
                return System.Linq.Enumerable.OfType<RestartScreenViewModel>(this.RestartScreenViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws InvalidCastException for any view model that is not a
            // RestartScreenViewModel.
            this.InitializeRestartScreen(((RestartScreenViewModel)(viewModel)));
        }

        public virtual RestartScreenViewModel CreateRestartScreen()
        {
            // A fresh GUID string per call is the identifier.
            return ((RestartScreenViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new RestartScreenViewModel(this.EventAggregator);
        }

        public virtual void InitializeRestartScreen(RestartScreenViewModel viewModel)
        {
            // Both assignments replace earlier actions, so each command reaches exactly one
            // handler.
            viewModel.RestartCmd.Action = this.RestartCmdHandler;
            viewModel.PlayTutorialCmd.Action = this.PlayTutorialCmdHandler;
            this.RestartScreenViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.RestartScreenViewModelManager.Remove(viewModel);
        }

        public virtual void RestartCmd(RestartScreenViewModel viewModel)
        {
        }

        public virtual void PlayTutorialCmd(RestartScreenViewModel viewModel)
        {
        }

        public virtual void RestartCmdHandler(RestartCmdCommand command)
        {
            this.RestartCmd((command.Sender as RestartScreenViewModel));
        }

        public virtual void PlayTutorialCmdHandler(PlayTutorialCmdCommand command)
        {
            // The derived overrides set IsActive on this argument, so senders must be
            // RestartScreenViewModel; any other type arrives as null.
            this.PlayTutorialCmd((command.Sender as RestartScreenViewModel));
        }
    }
}
