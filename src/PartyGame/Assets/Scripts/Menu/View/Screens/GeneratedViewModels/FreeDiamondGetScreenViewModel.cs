/*
 * Base controller for the free diamond screen. Initialize wires three commands on each view model,
 * for taking the free diamonds only, taking double diamonds and opening the screen, then stores
 * the view model in the manager injected under "FreeDiamondGetScreen". DisposingViewModel removes
 * it again. Each handler casts the command's Sender and forwards it to a matching overridable
 * method that does nothing here, so a subclass supplies the behaviour for all three actions.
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
    public class FreeDiamondGetScreenControllerBase : MenuCommonScreenController
    {
        
        private IViewModelManager _FreeDiamondGetScreenViewModelManager;
        
        [Inject("FreeDiamondGetScreen")]
        public IViewModelManager FreeDiamondGetScreenViewModelManager
        {
            get
            {
                return _FreeDiamondGetScreenViewModelManager;
            }
            set
            {
                _FreeDiamondGetScreenViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<FreeDiamondGetScreenViewModel> FreeDiamondGetScreenViewModels
        {
            get
            {
                // Yields only the manager entries of this view model type, re-filtered on every
                // enumeration.
                return System.Linq.Enumerable.OfType<FreeDiamondGetScreenViewModel>(FreeDiamondGetScreenViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // A direct cast, so a view model of another type throws InvalidCastException.
            this.InitializeFreeDiamondGetScreen(((FreeDiamondGetScreenViewModel)(viewModel)));

        }
        
        public virtual FreeDiamondGetScreenViewModel CreateFreeDiamondGetScreen()
        {
            // Each created screen gets a new GUID string as its identifier.
            return ((FreeDiamondGetScreenViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new FreeDiamondGetScreenViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeFreeDiamondGetScreen(FreeDiamondGetScreenViewModel viewModel)
        {
            // All three command actions are set before the view model joins the manager, so a
            // stored screen always has its handlers attached.
            viewModel.OnlyGetFreeDiamondCmd.Action = this.OnlyGetFreeDiamondCmdHandler;
            viewModel.GetDoubleDiamondCmd.Action = this.GetDoubleDiamondCmdHandler;
            viewModel.OpenAndInitCmd.Action = this.OpenAndInitCmdHandler;
            this.FreeDiamondGetScreenViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removes disposed view models so the enumeration above reports only live screens.
            FreeDiamondGetScreenViewModelManager.Remove(viewModel);
        }
        
        public virtual void OnlyGetFreeDiamondCmd(FreeDiamondGetScreenViewModel viewModel)
        {
        }
        
        public virtual void GetDoubleDiamondCmd(FreeDiamondGetScreenViewModel viewModel)
        {
        }
        
        public virtual void OpenAndInitCmd(FreeDiamondGetScreenViewModel viewModel)
        {
        }
        
        public virtual void OnlyGetFreeDiamondCmdHandler(OnlyGetFreeDiamondCmdCommand command)
        {
            // If Sender is not a FreeDiamondGetScreenViewModel, the override receives null.
            this.OnlyGetFreeDiamondCmd(command.Sender as FreeDiamondGetScreenViewModel);
        }
        
        public virtual void GetDoubleDiamondCmdHandler(GetDoubleDiamondCmdCommand command)
        {
            // The double-diamond handler uses the same as-cast, with null for a mismatched Sender.
            this.GetDoubleDiamondCmd(command.Sender as FreeDiamondGetScreenViewModel);
        }
        
        public virtual void OpenAndInitCmdHandler(OpenAndInitCmdCommand command)
        {
            // The opening handler follows the same pattern; the empty base method leaves all
            // opening work to an override.
            this.OpenAndInitCmd(command.Sender as FreeDiamondGetScreenViewModel);
        }
    }
}
