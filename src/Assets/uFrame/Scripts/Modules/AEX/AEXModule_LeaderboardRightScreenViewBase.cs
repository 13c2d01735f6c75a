/*
 * Ties the leaderboard right screen view to a LeaderboardRightScreenViewModel and adds no bindings
 * beyond the base class. Its only action publishes a ClickScoreToLockSelfCommand, with the view
 * model as Sender, through the view model's ClickScoreToLockSelf signal.
 */
namespace RenleDor.AEX
{
    using System;
    using uFrame.Attributes;
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using UnityEngine;
    using UnityEngine.UI;
    using uFrame.MVVM.Services;
    using UnityEngine.Serialization;
    using Object = UnityEngine.Object;

    public class LeaderboardRightScreenViewBase : MenuCommonScreenView
    {
        
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        public override Type ViewModelType
        {
            get
            {
                return typeof(LeaderboardRightScreenViewModel);
            }
        }
        
        /// <summary>
        /// Casts ViewModelObject on each read. Both Execute overloads go through it, so they need a
        /// LeaderboardRightScreenViewModel to be bound.
        /// </summary>
        public LeaderboardRightScreenViewModel LeaderboardRightScreen
        {
            get
            {
                return ((LeaderboardRightScreenViewModel)(this.ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }
        
        public override void Bind()
        {
            base.Bind();
        }
        
        public virtual void ExecuteClickScoreToLockSelf()
        {
            ClickScoreToLockSelfCommand command = new ClickScoreToLockSelfCommand();
            command.Sender = LeaderboardRightScreen;
            LeaderboardRightScreen.ClickScoreToLockSelf.OnNext(command);
        }
        
        /// <summary>
        /// Reuses the caller's command but replaces its Sender with the current view model before
        /// publishing.
        /// </summary>
        public virtual void ExecuteClickScoreToLockSelf(ClickScoreToLockSelfCommand command)
        {
            command.Sender = LeaderboardRightScreen;
            LeaderboardRightScreen.ClickScoreToLockSelf.OnNext(command);
        }
    }
}
