/*
 * Manages the box item view models. Each one is created with a fresh GUID, gets its seven command
 * signals wired to handlers, and is kept in the injected "OpenBoxItem" manager until disposal
 * removes it. An incoming command reaches a handler that casts the command's Sender to
 * OpenBoxItemViewModel and passes it to the virtual hook of the same name. Every hook is empty at
 * this level, so overrides decide what opening, paying for or collecting a box does.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class OpenBoxItemControllerBase : uFrame.MVVM.Controller
    {
        private IViewModelManager _OpenBoxItemViewModelManager;

        public OpenBoxItemControllerBase()
        {
        }

        /// <summary>
        /// This is injected under the name "OpenBoxItem". InitializeOpenBoxItem, DisposingViewModel
        /// and OpenBoxItemViewModels all read it, so it must be set first.
        /// </summary>
        [uFrame.IOC.Inject("OpenBoxItem")]
        public IViewModelManager OpenBoxItemViewModelManager
        {
            get
            {
                return this._OpenBoxItemViewModelManager;
            }
            set
            {
                this._OpenBoxItemViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<OpenBoxItemViewModel> OpenBoxItemViewModels
        {
            get
            {
                // OfType skips entries of other types and runs lazily, each time the sequence is
                // enumerated.
                return System.Linq.Enumerable.OfType<OpenBoxItemViewModel>(this.OpenBoxItemViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // This is a hard cast, so a view model of another type throws here instead of being
            // ignored.
            this.InitializeOpenBoxItem(((OpenBoxItemViewModel)(viewModel)));
        }

        public virtual OpenBoxItemViewModel CreateOpenBoxItem()
        {
            // Each call uses a new GUID string as its identifier, so each call asks for a distinct
            // one.
            return ((OpenBoxItemViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new OpenBoxItemViewModel(this.EventAggregator);
        }

        public virtual void InitializeOpenBoxItem(OpenBoxItemViewModel viewModel)
        {
            // All seven Actions are set before the model is added to the manager, so a listed item
            // already has a handler for each of its seven commands.
            viewModel.OpenBoxFree.Action = this.OpenBoxFreeHandler;
            viewModel.PayForOpenBox.Action = this.PayForOpenBoxHandler;
            viewModel.CollectBox.Action = this.CollectBoxHandler;
            viewModel.RefreshOpenBoxItem.Action = this.RefreshOpenBoxItemHandler;
            viewModel.GetTemporaryBox.Action = this.GetTemporaryBoxHandler;
            viewModel.CollectBoxAtBoxTipScreen.Action = this.CollectBoxAtBoxTipScreenHandler;
            viewModel.TipScreenPayForOpenBox.Action = this.TipScreenPayForOpenBoxHandler;
            this.OpenBoxItemViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            // The base disposal runs first and the removal follows, so the enumeration stops
            // listing the disposed item.
            base.DisposingViewModel(viewModel);
            this.OpenBoxItemViewModelManager.Remove(viewModel);
        }

        public virtual void OpenBoxFree(OpenBoxItemViewModel viewModel)
        {
        }

        public virtual void PayForOpenBox(OpenBoxItemViewModel viewModel)
        {
        }

        public virtual void CollectBox(OpenBoxItemViewModel viewModel)
        {
        }

        public virtual void RefreshOpenBoxItem(OpenBoxItemViewModel viewModel)
        {
        }

        public virtual void GetTemporaryBox(OpenBoxItemViewModel viewModel)
        {
        }

        public virtual void CollectBoxAtBoxTipScreen(OpenBoxItemViewModel viewModel)
        {
        }

        public virtual void TipScreenPayForOpenBox(OpenBoxItemViewModel viewModel)
        {
        }

        public virtual void OpenBoxFreeHandler(OpenBoxFreeCommand command)
        {
            // With as, a Sender that is not an OpenBoxItemViewModel reaches OpenBoxFree as null
            // rather than throwing. The other six handlers behave the same way.
            this.OpenBoxFree((command.Sender as OpenBoxItemViewModel));
        }

        public virtual void PayForOpenBoxHandler(PayForOpenBoxCommand command)
        {
            this.PayForOpenBox((command.Sender as OpenBoxItemViewModel));
        }

        public virtual void CollectBoxHandler(CollectBoxCommand command)
        {
            this.CollectBox((command.Sender as OpenBoxItemViewModel));
        }

        public virtual void RefreshOpenBoxItemHandler(RefreshOpenBoxItemCommand command)
        {
            this.RefreshOpenBoxItem((command.Sender as OpenBoxItemViewModel));
        }

        public virtual void GetTemporaryBoxHandler(GetTemporaryBoxCommand command)
        {
            this.GetTemporaryBox((command.Sender as OpenBoxItemViewModel));
        }

        public virtual void CollectBoxAtBoxTipScreenHandler(CollectBoxAtBoxTipScreenCommand command)
        {
            this.CollectBoxAtBoxTipScreen((command.Sender as OpenBoxItemViewModel));
        }

        public virtual void TipScreenPayForOpenBoxHandler(TipScreenPayForOpenBoxCommand command)
        {
            this.TipScreenPayForOpenBox((command.Sender as OpenBoxItemViewModel));
        }
    }
}
