/*
 * Registers each LevelUpScreen view model with an injected manager and routes its two commands to
 * overridable hooks. Initialize runs the base setup, casts the view model, binds GetRewardCmd and
 * UpdateLevelUpScreenCmd to their handlers and adds the view model to the manager;
 * DisposingViewModel removes it again. Each handler hands the command's Sender to the matching
 * empty virtual method, so subclasses give the commands their behavior by overriding those. The
 * manager has to be injected before any view model is initialized or disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class LevelUpScreenControllerBase : MenuCommonScreenController
    {
        private IViewModelManager _LevelUpScreenViewModelManager;

        public LevelUpScreenControllerBase()
        {
        }

        [uFrame.IOC.Inject("LevelUpScreen")]
        public IViewModelManager LevelUpScreenViewModelManager
        {
            get
            {
                return this._LevelUpScreenViewModelManager;
            }
            set
            {
                this._LevelUpScreenViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<LevelUpScreenViewModel> LevelUpScreenViewModels
        {
            get
            {
                // Filters the manager lazily and re-runs on each enumeration; entries of other
                // types are skipped.
                return System.Linq.Enumerable.OfType<LevelUpScreenViewModel>(this.LevelUpScreenViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // Direct cast: a view model of another type throws here, after base.Initialize has
            // already run.
            this.InitializeLevelUpScreen(((LevelUpScreenViewModel)(viewModel)));
        }

        public virtual LevelUpScreenViewModel CreateLevelUpScreen()
        {
            return ((LevelUpScreenViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new LevelUpScreenViewModel(this.EventAggregator);
        }

        public virtual void InitializeLevelUpScreen(LevelUpScreenViewModel viewModel)
        {
            viewModel.GetRewardCmd.Action = this.GetRewardCmdHandler;
            viewModel.UpdateLevelUpScreenCmd.Action = this.UpdateLevelUpScreenCmdHandler;
            this.LevelUpScreenViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.LevelUpScreenViewModelManager.Remove(viewModel);
        }

        public virtual void GetRewardCmd(LevelUpScreenViewModel viewModel)
        {
        }

        public virtual void UpdateLevelUpScreenCmd(LevelUpScreenViewModel viewModel)
        {
        }

        public virtual void GetRewardCmdHandler(GetRewardCmdCommand command)
        {
            // The as cast yields null for a sender of another type, and the hook then receives
            // null.
            this.GetRewardCmd((command.Sender as LevelUpScreenViewModel));
        }

        public virtual void UpdateLevelUpScreenCmdHandler(UpdateLevelUpScreenCmdCommand command)
        {
            this.UpdateLevelUpScreenCmd((command.Sender as LevelUpScreenViewModel));
        }
    }
}
