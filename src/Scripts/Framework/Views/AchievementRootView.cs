/*
 * Unity view for the achievement root. Three serialized fields supply starting values for Json,
 * AchievementID and Value, which are copied into the bound view model when it is initialized. Each
 * ExecuteAchievement method sets the bound view model as the command's Sender and publishes the
 * command on the matching signal, so whatever handles the signal can tell which view model issued
 * it. AchievementRootView adds no behaviour of its own and only calls the base members.
 */
using System;
using UnityEngine;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Serialization;

namespace RenleDor.AEX
{
    public class AchievementRootViewBase : ViewBase
    {
        /// <summary>
        /// Serialized with the scene while hidden from the default inspector; these values reach
        /// the view model only through InitializeViewModel.
        /// </summary>
        [SerializeField][HideInInspector][UFGroup("View Model Properties")]
        public string _Json;

        [SerializeField][HideInInspector][UFGroup("View Model Properties")]
        public string _AchievementID;

        [SerializeField][HideInInspector][UFGroup("View Model Properties")]
        public int _Value;
        
        public override string DefaultIdentifier  
        {
            get
            {
                return "AchievementRoot";
            }
        }

        public override Type ViewModelType
        {
            get
            {
                return typeof(AchievementRootViewModel);
            }
        }

        public AchievementRootViewModel AchievementRoot
        {
            get
            {
                // Null when no view model is bound or the bound one is of another type; every
                // Execute method below then throws on its Sender line.
                return ViewModelObject as AchievementRootViewModel;
            }
        }

        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
        {
            base.InitializeViewModel(model);
            // A model of any other type makes viewModel null, and the first assignment throws.
            var viewModel = model as AchievementRootViewModel;
            viewModel.Json = _Json;
            viewModel.AchievementID = _AchievementID;
            // All three values are copied after the base initialization, so an empty string or 0
            // in the fields overwrites whatever the model held.
            viewModel.Value = _Value;
        }
        
        public override void Bind()
        {
            base.Bind();
        }
        public virtual void ExecuteAchievement_CreateDefaultData(Achievement_CreateDefaultDataCommand command)
        {
            // Overwrites any Sender the caller set; the other seven methods follow the same two
            // steps.
            command.Sender = AchievementRoot;
            AchievementRoot.Achievement_CreateDefaultData.OnNext(command);
        }

        public virtual void ExecuteAchievement_StaticInfoLoadFromJson(Achievement_StaticInfoLoadFromJsonCommand command)
        {
            command.Sender = AchievementRoot;
            AchievementRoot.Achievement_StaticInfoLoadFromJson.OnNext(command);
        }

        public virtual void ExecuteAchievement_DynamicInfoLoadfromJson(Achievement_DynamicInfoLoadfromJsonCommand command)
        {
            command.Sender = AchievementRoot;
            AchievementRoot.Achievement_DynamicInfoLoadfromJson.OnNext(command);
        }

        public virtual void ExecuteAchievement_GetItems(Achievement_GetItemsCommand command)
        {
            command.Sender = AchievementRoot;
            AchievementRoot.Achievement_GetItems.OnNext(command);
        }

        public virtual void ExecuteAchievement_Upload(Achievement_UploadCommand command)
        {
            command.Sender = AchievementRoot;
            AchievementRoot.Achievement_Upload.OnNext(command);
        }

        public virtual void ExecuteAchievement_SetValue(Achievement_SetValueCommand command)
        {
            command.Sender = AchievementRoot;
            AchievementRoot.Achievement_SetValue.OnNext(command);
        }

        public virtual void ExecuteAchievement_GetReward(Achievement_GetRewardCommand command)
        {
            command.Sender = AchievementRoot;
            AchievementRoot.Achievement_GetReward.OnNext(command);
        }

        public virtual void ExecuteAchievement_OnNewItemCompleted(Achievement_OnNewItemCompletedCommand command)
        {
            command.Sender = AchievementRoot;
            AchievementRoot.Achievement_OnNewItemCompleted.OnNext(command);
        }
    }

    public class AchievementRootView : AchievementRootViewBase
    {

        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
        {
            base.InitializeViewModel(model);
        }
        
        public override void Bind()
        {
            base.Bind();
        }
    }
}
