/*
 * Controller base for the step screen, which is a MenuCommonScreenController. Initializing a
 * StepScreenViewModel binds its StepToGameHud, BuyStepCmd and BuyStepSuccessCallBackCmd commands
 * to handlers and adds the model to the "StepScreen" manager; disposal removes it. Each handler
 * unwraps its command and calls an empty virtual method for subclasses to override.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class StepScreenControllerBase : MenuCommonScreenController
    {
        private IViewModelManager _StepScreenViewModelManager;

        public StepScreenControllerBase()
        {
        }

        [uFrame.IOC.Inject("StepScreen")]
        public IViewModelManager StepScreenViewModelManager
        {
            get
            {
                return this._StepScreenViewModelManager;
            }
            set
            {
                this._StepScreenViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<StepScreenViewModel> StepScreenViewModels
        {
            get
            {
                // Lazy filter over the manager; other model types are skipped.
                return System.Linq.Enumerable.OfType<StepScreenViewModel>(this.StepScreenViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // Throws if the model is not a StepScreenViewModel.
            this.InitializeStepScreen(((StepScreenViewModel)(viewModel)));
        }

        public virtual StepScreenViewModel CreateStepScreen()
        {
            // A new GUID string per call gives each screen model a distinct id.
            return ((StepScreenViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new StepScreenViewModel(this.EventAggregator);
        }

        public virtual void InitializeStepScreen(StepScreenViewModel viewModel)
        {
            // Setting Action replaces any previous handler. Executing these commands on the model
            // reaches the handlers below.
            viewModel.StepToGameHud.Action = this.StepToGameHudHandler;
            viewModel.BuyStepCmd.Action = this.BuyStepCmdHandler;
            viewModel.BuyStepSuccessCallBackCmd.Action = this.BuyStepSuccessCallBackCmdHandler;
            this.StepScreenViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.StepScreenViewModelManager.Remove(viewModel);
        }

        public virtual void StepToGameHud(StepScreenViewModel viewModel)
        {
        }

        /// <summary>
        /// Receives the command's int Argument. The view model is null if the sender had another
        /// type.
        /// </summary>
        public virtual void BuyStepCmd(StepScreenViewModel viewModel, int arg)
        {
        }

        public virtual void BuyStepSuccessCallBackCmd(StepScreenViewModel viewModel)
        {
        }

        public virtual void StepToGameHudHandler(StepToGameHudCommand command)
        {
            this.StepToGameHud((command.Sender as StepScreenViewModel));
        }

        public virtual void BuyStepCmdHandler(BuyStepCmdCommand command)
        {
            // The as cast yields null rather than throwing when the sender is some other type.
            this.BuyStepCmd((command.Sender as StepScreenViewModel), command.Argument);
        }

        public virtual void BuyStepSuccessCallBackCmdHandler(BuyStepSuccessCallBackCmdCommand command)
        {
            this.BuyStepSuccessCallBackCmd((command.Sender as StepScreenViewModel));
        }
    }
}
