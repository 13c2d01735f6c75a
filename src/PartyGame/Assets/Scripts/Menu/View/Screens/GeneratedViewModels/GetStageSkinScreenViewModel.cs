/*
 * Base controller for the stage skin reward screen. Each initialised view model has its use-skin
 * and show-effect commands bound to handlers and is stored in the manager injected under
 * "GetStageSkinScreen", then removed again on disposal. The handlers cast the command's Sender and
 * call overridable methods that are empty here, so subclasses decide what using the skin and
 * showing the effect do.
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
    public class GetStageSkinScreenControllerBase : MenuCommonScreenController
    {
        
        private IViewModelManager _GetStageSkinScreenViewModelManager;
        
        [Inject("GetStageSkinScreen")]
        public IViewModelManager GetStageSkinScreenViewModelManager
        {
            get
            {
                return _GetStageSkinScreenViewModelManager;
            }
            set
            {
                _GetStageSkinScreenViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<GetStageSkinScreenViewModel> GetStageSkinScreenViewModels
        {
            get
            {
                // Filters the manager's entries to this view model type on each enumeration.
                return System.Linq.Enumerable.OfType<GetStageSkinScreenViewModel>(GetStageSkinScreenViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // A direct cast, so any other view model type throws here.
            this.InitializeGetStageSkinScreen(((GetStageSkinScreenViewModel)(viewModel)));

        }
        
        public virtual GetStageSkinScreenViewModel CreateGetStageSkinScreen()
        {
            // Identifiers for new screens are fresh GUID strings.
            return ((GetStageSkinScreenViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new GetStageSkinScreenViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeGetStageSkinScreen(GetStageSkinScreenViewModel viewModel)
        {
            // Both commands are bound before the view model is added to the manager.
            viewModel.UseSkinCmd.Action = this.UseSkinCmdHandler;
            viewModel.ShowGetStageSkinScreenEffect.Action = this.ShowGetStageSkinScreenEffectHandler;
            this.GetStageSkinScreenViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removing it here keeps GetStageSkinScreenViewModels to screens that are still live.
            GetStageSkinScreenViewModelManager.Remove(viewModel);
        }
        
        public virtual void UseSkinCmd(GetStageSkinScreenViewModel viewModel)
        {
        }
        
        public virtual void ShowGetStageSkinScreenEffect(GetStageSkinScreenViewModel viewModel)
        {
        }
        
        public virtual void UseSkinCmdHandler(UseSkinCmdCommand command)
        {
            // A Sender of another type becomes null in the override.
            this.UseSkinCmd(command.Sender as GetStageSkinScreenViewModel);
        }
        
        public virtual void ShowGetStageSkinScreenEffectHandler(ShowGetStageSkinScreenEffectCommand command)
        {
            // The effect command follows the same as-cast pattern, with null for a mismatched
            // Sender.
            this.ShowGetStageSkinScreenEffect(command.Sender as GetStageSkinScreenViewModel);
        }
    }
}
