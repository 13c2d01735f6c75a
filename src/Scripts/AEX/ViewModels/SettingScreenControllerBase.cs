/*
 * The base controller for the settings screen view model. Initialize casts the model, points each
 * of its thirteen commands at a Handler method and registers the model with the injected manager;
 * DisposingViewModel removes it. Each handler takes the command's sender, cast to the settings
 * model, and for the switch commands also the bool argument. It then calls the matching virtual
 * method, which is empty here, so a subclass decides what each command does.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class SettingScreenControllerBase : MenuCommonScreenController
    {
        /// <summary>
        /// The backing field for the injected manager that tracks the live settings view models.
        /// </summary>
        private IViewModelManager _SettingScreenViewModelManager;

        public SettingScreenControllerBase()
        {
        }

        /// <summary>
        /// The IOC container fills this under the name SettingScreen. Initialize and
        /// DisposingViewModel both use it, so it must be set before either runs.
        /// </summary>
        [uFrame.IOC.Inject("SettingScreen")]
        public IViewModelManager SettingScreenViewModelManager
        {
            get
            {
                return this._SettingScreenViewModelManager;
            }
            set
            {
                this._SettingScreenViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<SettingScreenViewModel> SettingScreenViewModels
        {
            get
            {
                // OfType skips anything in the manager that is not a settings view model, and
                // filters again on each enumeration.
                return System.Linq.Enumerable.OfType<SettingScreenViewModel>(this.SettingScreenViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        /// <summary>
        /// base.Initialize runs before the commands are wired. The cast throws InvalidCastException
        /// for a model of another type.
        /// </summary>
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializeSettingScreen(((SettingScreenViewModel)(viewModel)));
        }

        public virtual SettingScreenViewModel CreateSettingScreen()
        {
            // A new Guid string as the identifier makes each created model distinct.
            return ((SettingScreenViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            // Builds a model that shares the controller's event aggregator. The model joins the
            // manager only when InitializeSettingScreen runs.
            return new SettingScreenViewModel(this.EventAggregator);
        }

        public virtual void InitializeSettingScreen(SettingScreenViewModel viewModel)
        {
            // Each assignment routes a command to its Handler below. A command added to the model
            // needs a line here, plus its Handler and virtual method, before it can reach a
            // subclass.
            viewModel.LinkFaceBook.Action = this.LinkFaceBookHandler;
            viewModel.SoundSwitchCmd.Action = this.SoundSwitchCmdHandler;
            viewModel.EffectSwitchCmd.Action = this.EffectSwitchCmdHandler;
            viewModel.FriendReceiveSwitchCmd.Action = this.FriendReceiveSwitchCmdHandler;
            viewModel.PowerReceiveSwitchCmd.Action = this.PowerReceiveSwitchCmdHandler;
            viewModel.AllSoundSwitchCmd.Action = this.AllSoundSwitchCmdHandler;
            viewModel.AllMessageSwitchCmd.Action = this.AllMessageSwitchCmdHandler;
            viewModel.InitSettingScreenCmd.Action = this.InitSettingScreenCmdHandler;
            viewModel.BackToMain.Action = this.BackToMainHandler;
            viewModel.DiamondSwitchCmd.Action = this.DiamondSwitchCmdHandler;
            viewModel.StartTutorialCmd.Action = this.StartTutorialCmdHandler;
            viewModel.LinkOutFaceBookCmd.Action = this.LinkOutFaceBookCmdHandler;
            viewModel.LogInOutGooglePlayCmd.Action = this.LogInOutGooglePlayCmdHandler;
            // The model is registered only after all of its commands are wired.
            this.SettingScreenViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // After disposal the model no longer appears in SettingScreenViewModels.
            this.SettingScreenViewModelManager.Remove(viewModel);
        }

        public virtual void LinkFaceBook(SettingScreenViewModel viewModel)
        {
        }

        /// <summary>
        /// The switch methods receive the new toggle value as arg, taken from the command's
        /// Argument.
        /// </summary>
        public virtual void SoundSwitchCmd(SettingScreenViewModel viewModel, bool arg)
        {
        }

        public virtual void EffectSwitchCmd(SettingScreenViewModel viewModel, bool arg)
        {
        }

        public virtual void FriendReceiveSwitchCmd(SettingScreenViewModel viewModel, bool arg)
        {
        }

        public virtual void PowerReceiveSwitchCmd(SettingScreenViewModel viewModel, bool arg)
        {
        }

        public virtual void AllSoundSwitchCmd(SettingScreenViewModel viewModel, bool arg)
        {
        }

        public virtual void AllMessageSwitchCmd(SettingScreenViewModel viewModel, bool arg)
        {
        }

        /// <summary>
        /// This is empty in the base; SettingScreenController overrides it to copy the account
        /// details into the model.
        /// </summary>
        public virtual void InitSettingScreenCmd(SettingScreenViewModel viewModel)
        {
        }

        public virtual void BackToMain(SettingScreenViewModel viewModel)
        {
        }

        public virtual void DiamondSwitchCmd(SettingScreenViewModel viewModel, bool arg)
        {
        }

        public virtual void StartTutorialCmd(SettingScreenViewModel viewModel)
        {
        }

        public virtual void LinkOutFaceBookCmd(SettingScreenViewModel viewModel)
        {
        }

        public virtual void LogInOutGooglePlayCmd(SettingScreenViewModel viewModel)
        {
        }

        /// <summary>
        /// If the sender is not a settings view model, `as` yields null and the virtual method
        /// receives null.
        /// </summary>
        public virtual void LinkFaceBookHandler(LinkFaceBookCommand command)
        {
            this.LinkFaceBook((command.Sender as SettingScreenViewModel));
        }

        public virtual void SoundSwitchCmdHandler(SoundSwitchCmdCommand command)
        {
            // For example, a SoundSwitchCmd executed with Argument false calls
            // SoundSwitchCmd(model, false).
            this.SoundSwitchCmd((command.Sender as SettingScreenViewModel), command.Argument);
        }

        public virtual void EffectSwitchCmdHandler(EffectSwitchCmdCommand command)
        {
            this.EffectSwitchCmd((command.Sender as SettingScreenViewModel), command.Argument);
        }

        public virtual void FriendReceiveSwitchCmdHandler(FriendReceiveSwitchCmdCommand command)
        {
            this.FriendReceiveSwitchCmd((command.Sender as SettingScreenViewModel), command.Argument);
        }

        public virtual void PowerReceiveSwitchCmdHandler(PowerReceiveSwitchCmdCommand command)
        {
            this.PowerReceiveSwitchCmd((command.Sender as SettingScreenViewModel), command.Argument);
        }

        public virtual void AllSoundSwitchCmdHandler(AllSoundSwitchCmdCommand command)
        {
            this.AllSoundSwitchCmd((command.Sender as SettingScreenViewModel), command.Argument);
        }

        public virtual void AllMessageSwitchCmdHandler(AllMessageSwitchCmdCommand command)
        {
            this.AllMessageSwitchCmd((command.Sender as SettingScreenViewModel), command.Argument);
        }

        public virtual void InitSettingScreenCmdHandler(InitSettingScreenCmdCommand command)
        {
            this.InitSettingScreenCmd((command.Sender as SettingScreenViewModel));
        }

        public virtual void BackToMainHandler(BackToMainCommand command)
        {
            this.BackToMain((command.Sender as SettingScreenViewModel));
        }

        public virtual void DiamondSwitchCmdHandler(DiamondSwitchCmdCommand command)
        {
            this.DiamondSwitchCmd((command.Sender as SettingScreenViewModel), command.Argument);
        }

        public virtual void StartTutorialCmdHandler(StartTutorialCmdCommand command)
        {
            this.StartTutorialCmd((command.Sender as SettingScreenViewModel));
        }

        public virtual void LinkOutFaceBookCmdHandler(LinkOutFaceBookCmdCommand command)
        {
            this.LinkOutFaceBookCmd((command.Sender as SettingScreenViewModel));
        }

        public virtual void LogInOutGooglePlayCmdHandler(LogInOutGooglePlayCmdCommand command)
        {
            // Like the other commands that carry no argument, this one passes only the sender.
            this.LogInOutGooglePlayCmd((command.Sender as SettingScreenViewModel));
        }
    }
}
