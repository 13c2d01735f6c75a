/*
 * Base controller for CompoundItemViewModel instances: Initialize casts the view model, assigns
 * its six commands (FreeCreateCmd, UpdateCmd, PayCreateCmd, ClickGetItemCmd, InitAfterBindCmd,
 * ShowGetPropEffect) to the handlers here and adds it to the manager injected as CompoundItem, and
 * DisposingViewModel removes it. Each handler casts the command's Sender with as and forwards it
 * to a virtual method that is empty here, so the commands do nothing until a subclass overrides
 * those methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class CompoundItemControllerBase : uFrame.MVVM.Controller
    {
        private IViewModelManager _CompoundItemViewModelManager;

        public CompoundItemControllerBase()
        {
        }

        /// <summary>
        /// Filled only by injection under the name CompoundItem; while it is null, Initialize and
        /// DisposingViewModel throw NullReferenceException at Add and Remove.
        /// </summary>
        [uFrame.IOC.Inject("CompoundItem")]
        public IViewModelManager CompoundItemViewModelManager
        {
            get
            {
                return this._CompoundItemViewModelManager;
            }
            set
            {
                this._CompoundItemViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<CompoundItemViewModel> CompoundItemViewModels
        {
            get
            {
                // Lazy OfType filter: re-read on each enumeration, skipping any entry that is not
                // a CompoundItemViewModel.
                return System.Linq.Enumerable.OfType<CompoundItemViewModel>(this.CompoundItemViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // Direct cast after base.Initialize: a view model of another type throws
            // InvalidCastException with the base part already done.
            this.InitializeCompoundItem(((CompoundItemViewModel)(viewModel)));
        }

        public virtual CompoundItemViewModel CreateCompoundItem()
        {
            return ((CompoundItemViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new CompoundItemViewModel(this.EventAggregator);
        }

        public virtual void InitializeCompoundItem(CompoundItemViewModel viewModel)
        {
            // Setting Action replaces what was there, so a subclass wanting other handlers must
            // set them after calling this method, or override the handlers, which are virtual.
            viewModel.FreeCreateCmd.Action = this.FreeCreateCmdHandler;
            viewModel.UpdateCmd.Action = this.UpdateCmdHandler;
            viewModel.PayCreateCmd.Action = this.PayCreateCmdHandler;
            viewModel.ClickGetItemCmd.Action = this.ClickGetItemCmdHandler;
            viewModel.InitAfterBindCmd.Action = this.InitAfterBindCmdHandler;
            viewModel.ShowGetPropEffect.Action = this.ShowGetPropEffectHandler;
            this.CompoundItemViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.CompoundItemViewModelManager.Remove(viewModel);
        }

        public virtual void FreeCreateCmd(CompoundItemViewModel viewModel)
        {
        }

        public virtual void UpdateCmd(CompoundItemViewModel viewModel)
        {
        }

        /// <summary>
        /// The System.Action&lt;bool&gt; comes from the command's Argument and reaches overrides
        /// unchanged; this base never invokes it.
        /// </summary>
        public virtual void PayCreateCmd(CompoundItemViewModel viewModel, System.Action<bool> arg)
        {
        }

        public virtual void ClickGetItemCmd(CompoundItemViewModel viewModel)
        {
        }

        public virtual void InitAfterBindCmd(CompoundItemViewModel viewModel)
        {
        }

        public virtual void ShowGetPropEffect(CompoundItemViewModel viewModel)
        {
        }

        public virtual void FreeCreateCmdHandler(FreeCreateCmdCommand command)
        {
            this.FreeCreateCmd((command.Sender as CompoundItemViewModel));
        }

        public virtual void UpdateCmdHandler(UpdateCmdCommand command)
        {
            this.UpdateCmd((command.Sender as CompoundItemViewModel));
        }

        public virtual void PayCreateCmdHandler(PayCreateCmdCommand command)
        {
            // Sender is cast with as, so a sender of another type arrives as null; Argument is
            // passed through even then.
            this.PayCreateCmd((command.Sender as CompoundItemViewModel), command.Argument);
        }

        public virtual void ClickGetItemCmdHandler(ClickGetItemCmdCommand command)
        {
            this.ClickGetItemCmd((command.Sender as CompoundItemViewModel));
        }

        public virtual void InitAfterBindCmdHandler(InitAfterBindCmdCommand command)
        {
            this.InitAfterBindCmd((command.Sender as CompoundItemViewModel));
        }

        public virtual void ShowGetPropEffectHandler(ShowGetPropEffectCommand command)
        {
            this.ShowGetPropEffect((command.Sender as CompoundItemViewModel));
        }
    }
}
