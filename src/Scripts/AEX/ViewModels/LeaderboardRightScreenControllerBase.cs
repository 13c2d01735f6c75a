/*
 * A controller for leaderboard right-screen view models. Initialize casts the model, wires its
 * ClickScoreToLockSelf command to a handler and registers the model with the injected manager;
 * DisposingViewModel removes it again. The handler unwraps the command's sender and calls the
 * empty virtual ClickScoreToLockSelf for a subclass to fill.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class LeaderboardRightScreenControllerBase : MenuCommonScreenController
    {
        private IViewModelManager _LeaderboardRightScreenViewModelManager;

        public LeaderboardRightScreenControllerBase()
        {
        }

        /// <summary>
        /// The IOC container fills this by the name LeaderboardRightScreen. It must be set before
        /// any view model is initialized or disposed.
        /// </summary>
        [uFrame.IOC.Inject("LeaderboardRightScreen")]
        public IViewModelManager LeaderboardRightScreenViewModelManager
        {
            get
            {
                return this._LeaderboardRightScreenViewModelManager;
            }
            set
            {
                this._LeaderboardRightScreenViewModelManager = value;
            }
        }

        /// <summary>
        /// Filters the manager's contents to this model type, and does so again on each
        /// enumeration.
        /// </summary>
        public System.Collections.Generic.IEnumerable<LeaderboardRightScreenViewModel> LeaderboardRightScreenViewModels
        {
            get
            {
                return System.Linq.Enumerable.OfType<LeaderboardRightScreenViewModel>(this.LeaderboardRightScreenViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializeLeaderboardRightScreen(((LeaderboardRightScreenViewModel)(viewModel)));
        }

        public virtual LeaderboardRightScreenViewModel CreateLeaderboardRightScreen()
        {
            // A fresh Guid string serves as the identifier, so each call yields a new and distinct
            // view model.
            return ((LeaderboardRightScreenViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new LeaderboardRightScreenViewModel(this.EventAggregator);
        }

        public virtual void InitializeLeaderboardRightScreen(LeaderboardRightScreenViewModel viewModel)
        {
            viewModel.ClickScoreToLockSelf.Action = this.ClickScoreToLockSelfHandler;
            this.LeaderboardRightScreenViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.LeaderboardRightScreenViewModelManager.Remove(viewModel);
        }

        public virtual void ClickScoreToLockSelf(LeaderboardRightScreenViewModel viewModel)
        {
        }

        public virtual void ClickScoreToLockSelfHandler(ClickScoreToLockSelfCommand command)
        {
            // `as` gives null when the sender is not this model type, and that null is passed on
            // to the override.
            this.ClickScoreToLockSelf((command.Sender as LeaderboardRightScreenViewModel));
        }
    }
}
