/*
 * Controls achievement screen view models on top of MenuCommonScreenController. Initialize points
 * the screen's list-update and lock-first-complete commands at handlers and adds the screen to the
 * manager injected under the "AchievementScreen" key, and DisposingViewModel removes it. Each
 * handler casts the command's Sender back to AchievementScreenViewModel and forwards to a virtual
 * method that is empty here, for a subclass to override.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class AchievementScreenControllerBase : MenuCommonScreenController
    {
        private IViewModelManager _AchievementScreenViewModelManager;

        public AchievementScreenControllerBase()
        {
        }

        [uFrame.IOC.Inject("AchievementScreen")]
        public IViewModelManager AchievementScreenViewModelManager
        {
            get
            {
                return this._AchievementScreenViewModelManager;
            }
            set
            {
                this._AchievementScreenViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<AchievementScreenViewModel> AchievementScreenViewModels
        {
            get
            {
                // Filters the manager's contents by type on each enumeration; other view model
                // types are skipped.
                return System.Linq.Enumerable.OfType<AchievementScreenViewModel>(this.AchievementScreenViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // Hard cast: a view model of another type throws InvalidCastException before anything
            // is wired.
            this.InitializeAchievementScreen(((AchievementScreenViewModel)(viewModel)));
        }

        public virtual AchievementScreenViewModel CreateAchievementScreen()
        {
            // A fresh GUID per call keeps the identifiers of created screens distinct.
            return ((AchievementScreenViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new AchievementScreenViewModel(this.EventAggregator);
        }

        public virtual void InitializeAchievementScreen(AchievementScreenViewModel viewModel)
        {
            viewModel.UpdateAchievementList.Action = this.UpdateAchievementListHandler;
            viewModel.LockFirstCompleteAchievementCmd.Action = this.LockFirstCompleteAchievementCmdHandler;
            // The screen joins the manager only after both commands are wired.
            this.AchievementScreenViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.AchievementScreenViewModelManager.Remove(viewModel);
        }

        public virtual void UpdateAchievementList(AchievementScreenViewModel viewModel)
        {
        }

        public virtual void LockFirstCompleteAchievementCmd(AchievementScreenViewModel viewModel)
        {
        }

        public virtual void UpdateAchievementListHandler(UpdateAchievementListCommand command)
        {
            // The as-cast gives null for a Sender of another type, and that null is passed on.
            this.UpdateAchievementList((command.Sender as AchievementScreenViewModel));
        }

        public virtual void LockFirstCompleteAchievementCmdHandler(LockFirstCompleteAchievementCmdCommand command)
        {
            this.LockFirstCompleteAchievementCmd((command.Sender as AchievementScreenViewModel));
        }
    }
}
