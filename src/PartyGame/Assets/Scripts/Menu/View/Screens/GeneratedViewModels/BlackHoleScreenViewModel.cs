/*
 * Base controller for the black hole screen. It keeps every initialised view model in the manager
 * injected under the name "BlackHoleScreen" and wires the screen's replay command to an
 * overridable method. Initialize casts the incoming view model, attaches the handler and adds it
 * to the manager, and DisposingViewModel removes it again. The handler forwards the command's
 * Sender to ReplayBlackHoleLevelCmd, which does nothing here, so subclasses override it.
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
    public class BlackHoleScreenControllerBase : MenuCommonScreenController
    {
        
        private IViewModelManager _BlackHoleScreenViewModelManager;
        
        [Inject("BlackHoleScreen")]
        public IViewModelManager BlackHoleScreenViewModelManager
        {
            get
            {
                return _BlackHoleScreenViewModelManager;
            }
            set
            {
                _BlackHoleScreenViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<BlackHoleScreenViewModel> BlackHoleScreenViewModels
        {
            get
            {
                // Filters the manager's contents to this view model type each time it is
                // enumerated.
                return System.Linq.Enumerable.OfType<BlackHoleScreenViewModel>(BlackHoleScreenViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // A direct cast, so a view model of another type throws InvalidCastException here.
            this.InitializeBlackHoleScreen(((BlackHoleScreenViewModel)(viewModel)));

        }
        
        public virtual BlackHoleScreenViewModel CreateBlackHoleScreen()
        {
            // Each screen created this way gets a fresh GUID string as its identifier.
            return ((BlackHoleScreenViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new BlackHoleScreenViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeBlackHoleScreen(BlackHoleScreenViewModel viewModel)
        {
            // Binds the command to the handler before the view model is added to the manager.
            viewModel.ReplayBlackHoleLevelCmd.Action = this.ReplayBlackHoleLevelCmdHandler;
            this.BlackHoleScreenViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Keeps the manager in step with live view models, so disposed screens drop out of
            // BlackHoleScreenViewModels.
            BlackHoleScreenViewModelManager.Remove(viewModel);
        }
        
        public virtual void ReplayBlackHoleLevelCmd(BlackHoleScreenViewModel viewModel)
        {
        }
        
        public virtual void ReplayBlackHoleLevelCmdHandler(ReplayBlackHoleLevelCmdCommand command)
        {
            // If Sender is not a BlackHoleScreenViewModel, the override receives null.
            this.ReplayBlackHoleLevelCmd(command.Sender as BlackHoleScreenViewModel);
        }
    }
}
