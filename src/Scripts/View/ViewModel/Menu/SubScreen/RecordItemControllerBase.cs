/*
 * Connects each RecordItemViewModel to this controller and keeps it in an injected manager. When
 * Initialize receives a view model, InitializeRecordItem points its two command signals at the
 * handler methods and registers it, and DisposingViewModel unregisters it. Each handler takes the
 * command's Sender as a RecordItemViewModel and forwards it to a virtual method, InitRecordItemCmd
 * or ClickRecordItemCmd, which is empty here and is overridden in a subclass to do the real work.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class RecordItemControllerBase : uFrame.MVVM.Controller
    {
        private IViewModelManager _RecordItemViewModelManager;

        public RecordItemControllerBase()
        {
        }

        [uFrame.IOC.Inject("RecordItem")]
        public IViewModelManager RecordItemViewModelManager
        {
            get
            {
                return this._RecordItemViewModelManager;
            }
            set
            {
                this._RecordItemViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<RecordItemViewModel> RecordItemViewModels
        {
            get
            {
                return System.Linq.Enumerable.OfType<RecordItemViewModel>(this.RecordItemViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializeRecordItem(((RecordItemViewModel)(viewModel)));
        }

        public virtual RecordItemViewModel CreateRecordItem()
        {
            return ((RecordItemViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new RecordItemViewModel(this.EventAggregator);
        }

        public virtual void InitializeRecordItem(RecordItemViewModel viewModel)
        {
            // Assigning Action routes each command the view model emits to the matching handler
            // below; the actions are set before the view model joins the manager.
            viewModel.InitRecordItemCmd.Action = this.InitRecordItemCmdHandler;
            viewModel.ClickRecordItemCmd.Action = this.ClickRecordItemCmdHandler;
            this.RecordItemViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.RecordItemViewModelManager.Remove(viewModel);
        }

        public virtual void InitRecordItemCmd(RecordItemViewModel viewModel)
        {
        }

        public virtual void ClickRecordItemCmd(RecordItemViewModel viewModel)
        {
        }

        public virtual void InitRecordItemCmdHandler(InitRecordItemCmdCommand command)
        {
            // Because of the as cast, a Sender that is not a RecordItemViewModel arrives as null,
            // so the override receives null instead of an exception.
            this.InitRecordItemCmd((command.Sender as RecordItemViewModel));
        }

        public virtual void ClickRecordItemCmdHandler(ClickRecordItemCmdCommand command)
        {
            this.ClickRecordItemCmd((command.Sender as RecordItemViewModel));
        }
    }
}
