/*
 * Manages the menu screen view models: it creates each with a fresh GUID, wires its seven command
 * signals to handlers, keeps it in an injected manager and drops it when it is disposed.
 * Initialize casts the incoming view model and hands it to InitializeMenuCommonScreen, which
 * attaches each signal's Action and only then adds the model to the manager. When a command
 * arrives, its handler casts the command's Sender back to MenuCommonScreenViewModel and forwards
 * it to the virtual hook of the same name. Every hook is empty at this level, so the behaviour
 * comes from overrides.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class MenuCommonScreenControllerBase : uFrame.MVVM.Controller
    {
        private IViewModelManager _MenuCommonScreenViewModelManager;

        public MenuCommonScreenControllerBase()
        {
        }

        /// <summary>
        /// Filled by the IOC container from the registration named "MenuCommonScreen".
        /// InitializeMenuCommonScreen, DisposingViewModel and MenuCommonScreenViewModels all use
        /// it, so it has to be injected before any of them runs.
        /// </summary>
        [uFrame.IOC.Inject("MenuCommonScreen")]
        public IViewModelManager MenuCommonScreenViewModelManager
        {
            get
            {
                return this._MenuCommonScreenViewModelManager;
            }
            set
            {
                this._MenuCommonScreenViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<MenuCommonScreenViewModel> MenuCommonScreenViewModels
        {
            get
            {
                // OfType skips manager entries that are not MenuCommonScreenViewModel, and the
                // filter runs lazily each time the sequence is enumerated.
                return System.Linq.Enumerable.OfType<MenuCommonScreenViewModel>(this.MenuCommonScreenViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // This is a hard cast, so a view model of another type throws InvalidCastException
            // instead of being skipped.
            this.InitializeMenuCommonScreen(((MenuCommonScreenViewModel)(viewModel)));
        }

        public virtual MenuCommonScreenViewModel CreateMenuCommonScreen()
        {
            // A new GUID string is used as the identifier, so each call asks for a distinct one.
            return ((MenuCommonScreenViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new MenuCommonScreenViewModel(this.EventAggregator);
        }

        public virtual void InitializeMenuCommonScreen(MenuCommonScreenViewModel viewModel)
        {
            // Every Action is set before the model joins the manager, so the model is already
            // wired to its handlers by the time it is listed.
            viewModel.Close.Action = this.CloseHandler;
            viewModel.RefreshScreenCmd.Action = this.RefreshScreenCmdHandler;
            viewModel.QuitScreenCmd.Action = this.QuitScreenCmdHandler;
            viewModel.InitScreenAfterBindCmd.Action = this.InitScreenAfterBindCmdHandler;
            viewModel.InitScreenBindCmd.Action = this.InitScreenBindCmdHandler;
            viewModel.AddScreenUIContainerCmd.Action = this.AddScreenUIContainerCmdHandler;
            viewModel.GetCurrentScreenSiblingIndex.Action = this.GetCurrentScreenSiblingIndexHandler;
            this.MenuCommonScreenViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            // The base disposal runs first, then the model leaves the manager, which keeps
            // MenuCommonScreenViewModels from listing disposed screens.
            base.DisposingViewModel(viewModel);
            this.MenuCommonScreenViewModelManager.Remove(viewModel);
        }

        public virtual void Close(MenuCommonScreenViewModel viewModel)
        {
        }

        public virtual void RefreshScreenCmd(MenuCommonScreenViewModel viewModel)
        {
        }

        public virtual void QuitScreenCmd(MenuCommonScreenViewModel viewModel)
        {
        }

        public virtual void InitScreenAfterBindCmd(MenuCommonScreenViewModel viewModel)
        {
        }

        public virtual void InitScreenBindCmd(MenuCommonScreenViewModel viewModel)
        {
        }

        public virtual void AddScreenUIContainerCmd(MenuCommonScreenViewModel viewModel)
        {
        }

        public virtual void GetCurrentScreenSiblingIndex(MenuCommonScreenViewModel viewModel)
        {
        }

        /// <summary>
        /// The handler uses as, not a cast, so a Sender of another type reaches Close as null
        /// instead of throwing. The other six handlers below follow the same pattern.
        /// </summary>
        public virtual void CloseHandler(CloseCommand command)
        {
            this.Close((command.Sender as MenuCommonScreenViewModel));
        }

        public virtual void RefreshScreenCmdHandler(RefreshScreenCmdCommand command)
        {
            this.RefreshScreenCmd((command.Sender as MenuCommonScreenViewModel));
        }

        public virtual void QuitScreenCmdHandler(QuitScreenCmdCommand command)
        {
            this.QuitScreenCmd((command.Sender as MenuCommonScreenViewModel));
        }

        public virtual void InitScreenAfterBindCmdHandler(InitScreenAfterBindCmdCommand command)
        {
            this.InitScreenAfterBindCmd((command.Sender as MenuCommonScreenViewModel));
        }

        public virtual void InitScreenBindCmdHandler(InitScreenBindCmdCommand command)
        {
            this.InitScreenBindCmd((command.Sender as MenuCommonScreenViewModel));
        }

        public virtual void AddScreenUIContainerCmdHandler(AddScreenUIContainerCmdCommand command)
        {
            this.AddScreenUIContainerCmd((command.Sender as MenuCommonScreenViewModel));
        }

        public virtual void GetCurrentScreenSiblingIndexHandler(GetCurrentScreenSiblingIndexCommand command)
        {
            this.GetCurrentScreenSiblingIndex((command.Sender as MenuCommonScreenViewModel));
        }
    }
}
