/*
 * Wires the tutorial popup view model's three commands to handler methods. Each handler unwraps
 * the command's Sender, plus its Argument where there is one, and calls an empty virtual hook that
 * a subclass overrides. The controller also keeps an injected manager of live popup models.
 * Initialize adds a model to the manager and DisposingViewModel removes it. The manager must
 * therefore be injected before any model is initialized.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class TutorialPopupScreenControllerBase : uFrame.MVVM.Controller
    {
        private IViewModelManager _TutorialPopupScreenViewModelManager;

        public TutorialPopupScreenControllerBase()
        {
        }

        /// <summary>
        /// The container resolves the manager registered under the name "TutorialPopupScreen".
        /// </summary>
        [uFrame.IOC.Inject("TutorialPopupScreen")]
        public IViewModelManager TutorialPopupScreenViewModelManager
        {
            get
            {
                return this._TutorialPopupScreenViewModelManager;
            }
            set
            {
                this._TutorialPopupScreenViewModelManager = value;
            }
        }

        /// <summary>
        /// Filters the manager's contents to popup models lazily, each time it is enumerated.
        /// </summary>
        public System.Collections.Generic.IEnumerable<TutorialPopupScreenViewModel> TutorialPopupScreenViewModels
        {
            get
            {
                return System.Linq.Enumerable.OfType<TutorialPopupScreenViewModel>(this.TutorialPopupScreenViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The direct cast throws if the model is another type.
            this.InitializeTutorialPopupScreen(((TutorialPopupScreenViewModel)(viewModel)));
        }

        public virtual TutorialPopupScreenViewModel CreateTutorialPopupScreen()
        {
            // A fresh Guid string is used as the identifier, so each call is distinct.
            return ((TutorialPopupScreenViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new TutorialPopupScreenViewModel(this.EventAggregator);
        }

        public virtual void InitializeTutorialPopupScreen(TutorialPopupScreenViewModel viewModel)
        {
            // After these assignments, executing a command on the model runs the matching handler
            // below.
            viewModel.BindActionOnClickCmd.Action = this.BindActionOnClickCmdHandler;
            viewModel.InitTutorialCmd.Action = this.InitTutorialCmdHandler;
            viewModel.SetContentPosCmd.Action = this.SetContentPosCmdHandler;
            this.TutorialPopupScreenViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removing the model keeps the manager, and so TutorialPopupScreenViewModels, free of
            // disposed models.
            this.TutorialPopupScreenViewModelManager.Remove(viewModel);
        }

        public virtual void BindActionOnClickCmd(TutorialPopupScreenViewModel viewModel)
        {
        }

        public virtual void InitTutorialCmd(TutorialPopupScreenViewModel viewModel)
        {
        }

        public virtual void SetContentPosCmd(TutorialPopupScreenViewModel viewModel, PopupContentPos arg)
        {
        }

        public virtual void BindActionOnClickCmdHandler(BindActionOnClickCmdCommand command)
        {
            // The as cast hands the hook null when the sender is not a popup model.
            this.BindActionOnClickCmd((command.Sender as TutorialPopupScreenViewModel));
        }

        public virtual void InitTutorialCmdHandler(InitTutorialCmdCommand command)
        {
            this.InitTutorialCmd((command.Sender as TutorialPopupScreenViewModel));
        }

        public virtual void SetContentPosCmdHandler(SetContentPosCmdCommand command)
        {
            this.SetContentPosCmd((command.Sender as TutorialPopupScreenViewModel), command.Argument);
        }
    }
}
