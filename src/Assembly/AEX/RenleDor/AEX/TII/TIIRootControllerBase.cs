/*
 * A uFrame controller base for the TII root view model that creates view models, registers them
 * and wires their eight commands. A command raised on a view model reaches its Handler method,
 * which casts the command's Sender back to TIIRootViewModel. The handler then calls a matching
 * virtual hook, which is empty here and meant for a subclass to fill. A view model's commands do
 * nothing until InitializeTIIRoot has run for it, because that is where the Actions are bound and
 * the view model is added to the injected manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class TIIRootControllerBase : uFrame.MVVM.Controller
    {
        private IViewModelManager _TIIRootViewModelManager;

        public TIIRootControllerBase()
        {
        }

        /// <summary>
        /// Injected under the name "TIIRoot". InitializeTIIRoot adds to it and DisposingViewModel
        /// removes from it.
        /// </summary>
        [uFrame.IOC.Inject("TIIRoot")]
        public IViewModelManager TIIRootViewModelManager
        {
            get
            {
                return this._TIIRootViewModelManager;
            }
            set
            {
                this._TIIRootViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<TIIRootViewModel> TIIRootViewModels
        {
            get
            {
                // Filters the manager's contents to TIIRootViewModel, re-evaluated each time the
                // result is enumerated.
                return System.Linq.Enumerable.OfType<TIIRootViewModel>(this.TIIRootViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws if the view model is not a TIIRootViewModel.
            this.InitializeTIIRoot(((TIIRootViewModel)(viewModel)));
        }

        public virtual TIIRootViewModel CreateTIIRoot()
        {
            // A fresh GUID string is passed to Create, so no two calls share an identifier.
            return ((TIIRootViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            // The new view model gets this controller's EventAggregator.
            return new TIIRootViewModel(this.EventAggregator);
        }

        public virtual void InitializeTIIRoot(TIIRootViewModel viewModel)
        {
            // Every Action is bound here, so an override must call base first, as
            // TIIRootController does, or its commands stay unwired.
            viewModel.TIIAddDialogBox.Action = this.TIIAddDialogBoxHandler;
            viewModel.TIIClearDialogBox.Action = this.TIIClearDialogBoxHandler;
            viewModel.TIIAddBlackMask.Action = this.TIIAddBlackMaskHandler;
            viewModel.TIIClearBlackMask.Action = this.TIIClearBlackMaskHandler;
            viewModel.TIIAddStage.Action = this.TIIAddStageHandler;
            viewModel.TIIClearStage.Action = this.TIIClearStageHandler;
            viewModel.TiiAddDemo.Action = this.TiiAddDemoHandler;
            viewModel.TiiClearDemo.Action = this.TiiClearDemoHandler;
            // Registration comes last, after all eight Actions are bound.
            this.TIIRootViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Pairs with the Add in InitializeTIIRoot, so disposed view models do not stay in the
            // manager.
            this.TIIRootViewModelManager.Remove(viewModel);
        }

        /// <summary>
        /// Empty hooks, one per command, meant to be overridden to act on it.
        /// </summary>
        public virtual void TIIAddDialogBox(TIIRootViewModel viewModel)
        {
        }

        public virtual void TIIClearDialogBox(TIIRootViewModel viewModel)
        {
        }

        public virtual void TIIAddBlackMask(TIIRootViewModel viewModel)
        {
        }

        public virtual void TIIClearBlackMask(TIIRootViewModel viewModel)
        {
        }

        public virtual void TIIAddStage(TIIRootViewModel viewModel)
        {
        }

        public virtual void TIIClearStage(TIIRootViewModel viewModel)
        {
        }

        public virtual void TiiAddDemo(TIIRootViewModel viewModel)
        {
        }

        public virtual void TiiClearDemo(TIIRootViewModel viewModel)
        {
        }

        public virtual void TIIAddDialogBoxHandler(TIIAddDialogBoxCommand command)
        {
            // The as-cast gives null when Sender is missing or of another type, and that null is
            // passed to the hook.
            this.TIIAddDialogBox((command.Sender as TIIRootViewModel));
        }

        public virtual void TIIClearDialogBoxHandler(TIIClearDialogBoxCommand command)
        {
            this.TIIClearDialogBox((command.Sender as TIIRootViewModel));
        }

        public virtual void TIIAddBlackMaskHandler(TIIAddBlackMaskCommand command)
        {
            this.TIIAddBlackMask((command.Sender as TIIRootViewModel));
        }

        public virtual void TIIClearBlackMaskHandler(TIIClearBlackMaskCommand command)
        {
            this.TIIClearBlackMask((command.Sender as TIIRootViewModel));
        }

        public virtual void TIIAddStageHandler(TIIAddStageCommand command)
        {
            this.TIIAddStage((command.Sender as TIIRootViewModel));
        }

        public virtual void TIIClearStageHandler(TIIClearStageCommand command)
        {
            this.TIIClearStage((command.Sender as TIIRootViewModel));
        }

        public virtual void TiiAddDemoHandler(TiiAddDemoCommand command)
        {
            this.TiiAddDemo((command.Sender as TIIRootViewModel));
        }

        public virtual void TiiClearDemoHandler(TiiClearDemoCommand command)
        {
            this.TiiClearDemo((command.Sender as TIIRootViewModel));
        }
    }
}
