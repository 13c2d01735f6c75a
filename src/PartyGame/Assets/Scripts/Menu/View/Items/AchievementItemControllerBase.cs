/*
 * Controls achievement item view models. Initialize points each item's three commands at handler
 * methods and adds the item to the manager injected under the "AchievementItem" key, and
 * DisposingViewModel takes it out again. Each handler casts the command's Sender back to
 * AchievementItemViewModel and calls a matching virtual method that is empty here, so any
 * behaviour comes from a subclass override. New items come from Create with a fresh GUID string as
 * identifier, and CreateEmpty builds the instance on this controller's event aggregator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class AchievementItemControllerBase : uFrame.MVVM.Controller
    {
        private IViewModelManager _AchievementItemViewModelManager;

        public AchievementItemControllerBase()
        {
        }

        [uFrame.IOC.Inject("AchievementItem")]
        public IViewModelManager AchievementItemViewModelManager
        {
            get
            {
                return this._AchievementItemViewModelManager;
            }
            set
            {
                this._AchievementItemViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<AchievementItemViewModel> AchievementItemViewModels
        {
            get
            {
                // Filters the manager's contents by type on each enumeration, skipping entries of
                // any other type.
                return System.Linq.Enumerable.OfType<AchievementItemViewModel>(this.AchievementItemViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // Hard cast: a view model of another type throws InvalidCastException before any
            // command is wired.
            this.InitializeAchievementItem(((AchievementItemViewModel)(viewModel)));
        }

        public virtual AchievementItemViewModel CreateAchievementItem()
        {
            // A new GUID per call gives every created item its own identifier.
            return ((AchievementItemViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new AchievementItemViewModel(this.EventAggregator);
        }

        public virtual void InitializeAchievementItem(AchievementItemViewModel viewModel)
        {
            // Assignment replaces any earlier Action, so each command ends up with exactly one
            // handler.
            viewModel.UpdateaAchievementItemDateCmd.Action = this.UpdateaAchievementItemDateCmdHandler;
            viewModel.GetAward.Action = this.GetAwardHandler;
            viewModel.InitAchievementItemCmd.Action = this.InitAchievementItemCmdHandler;
            this.AchievementItemViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.AchievementItemViewModelManager.Remove(viewModel);
        }

        public virtual void UpdateaAchievementItemDateCmd(AchievementItemViewModel viewModel)
        {
        }

        public virtual void GetAward(AchievementItemViewModel viewModel)
        {
        }

        public virtual void InitAchievementItemCmd(AchievementItemViewModel viewModel)
        {
        }

        public virtual void UpdateaAchievementItemDateCmdHandler(UpdateaAchievementItemDateCmdCommand command)
        {
            // The as-cast yields null for a Sender of another type, and the virtual method then
            // receives null.
            this.UpdateaAchievementItemDateCmd((command.Sender as AchievementItemViewModel));
        }

        public virtual void GetAwardHandler(GetAwardCommand command)
        {
            this.GetAward((command.Sender as AchievementItemViewModel));
        }

        public virtual void InitAchievementItemCmdHandler(InitAchievementItemCmdCommand command)
        {
            this.InitAchievementItemCmd((command.Sender as AchievementItemViewModel));
        }
    }
}
