/*
 * Base controller for the payment screen. Initialised view models are attached to two commands,
 * pay and cancel, and stored in the manager injected under "CNPayScreen", from which
 * DisposingViewModel removes them. Each command handler casts the command's Sender and calls an
 * empty overridable method; the pay handler also passes along the command's PayPlatform argument,
 * so an override learns which platform was chosen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine.EventSystems;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Services;
namespace RenleDor.AEX
{
    public class CNPayScreenControllerBase : MenuCommonScreenController
    {
        
        private IViewModelManager _CNPayScreenViewModelManager;
        
        [Inject("CNPayScreen")]
        public IViewModelManager CNPayScreenViewModelManager
        {
            get
            {
                return _CNPayScreenViewModelManager;
            }
            set
            {
                _CNPayScreenViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<CNPayScreenViewModel> CNPayScreenViewModels
        {
            get
            {
                // Enumerates only the manager entries that are CNPayScreenViewModel instances.
                return System.Linq.Enumerable.OfType<CNPayScreenViewModel>(CNPayScreenViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // A direct cast: a view model of another type throws here before any command is wired.
            this.InitializeCNPayScreen(((CNPayScreenViewModel)(viewModel)));

        }
        
        public virtual CNPayScreenViewModel CreateCNPayScreen()
        {
            // New screens are keyed by a fresh GUID string.
            return ((CNPayScreenViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new CNPayScreenViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeCNPayScreen(CNPayScreenViewModel viewModel)
        {
            // Both commands are wired before the view model joins the manager.
            viewModel.CNPayCmd.Action = this.CNPayCmdHandler;
            viewModel.CancelPayCmd.Action = this.CancelPayCmdHandler;
            this.CNPayScreenViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removing here keeps CNPayScreenViewModels limited to live screens.
            CNPayScreenViewModelManager.Remove(viewModel);
        }
        
        public virtual void CancelPayCmd(CNPayScreenViewModel viewModel)
        {
        }
        
        public virtual void CNPayCmd(CNPayScreenViewModel viewModel, PayPlatform arg)
        {
        }
        
        public virtual void CNPayCmdHandler(CNPayCmdCommand command)
        {
            // Passes the command's Argument through unchanged; a Sender of another type arrives as
            // null.
            this.CNPayCmd(command.Sender as CNPayScreenViewModel, command.Argument);
        }
        
        public virtual void CancelPayCmdHandler(CancelPayCmdCommand command)
        {
            // Same cast pattern as the pay handler; a wrong Sender type gives null.
            this.CancelPayCmd(command.Sender as CNPayScreenViewModel);
        }
    }
}
