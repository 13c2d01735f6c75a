/*
 * Base controller for AchievementRootViewModel instances in uFrame MVVM. Initialize passes each
 * view model to InitializeAchievementRoot, which points every command slot at a handler and then
 * registers the view model with the injected manager; DisposingViewModel removes it again. When a
 * command fires, its handler casts the command's Sender to AchievementRootViewModel and passes it
 * with the command to a matching virtual hook. The hooks here are all empty, so behavior comes
 * from subclasses overriding them, and only the CreateDefaultData handler also republishes its
 * command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UniRx;


namespace RenleDor.AEX
{
    public class AchievementRootControllerBase : Controller
    {
        private uFrame.MVVM.IViewModelManager _AchievementRootViewModelManager;
		private AchievementRootViewModel _AchievementRoot;
        /// <summary>
        /// Both the manager and the root view model are resolved from the container under the same
        /// name, "AchievementRoot".
        /// </summary>
        [Inject("AchievementRoot")]
        public uFrame.MVVM.IViewModelManager AchievementRootViewModelManager
        {
        	get { return _AchievementRootViewModelManager; }
        	set { _AchievementRootViewModelManager = value; }
        }
        [Inject("AchievementRoot")]
        public AchievementRootViewModel AchievementRoot
        {
        	get { return _AchievementRoot; }
        	set { _AchievementRoot = value; }
        }

        public IEnumerable<AchievementRootViewModel> AchievementRootViewModels
        {
            get
            {
                // OfType filters as well as casts, so entries of other types are skipped; being
                // deferred LINQ, it reads the manager each time it is enumerated.
                return AchievementRootViewModelManager.OfType<AchievementRootViewModel>();
            }
        }
        
        public override void Setup()
        {
            base.Setup();
    
        }
        
    
        public override void Initialize(ViewModel viewModel)
        {
    		base.Initialize(viewModel);
            // The as-cast gives null for any other view model type, and InitializeAchievementRoot
            // then dereferences it, so a non-matching view model throws a NullReferenceException
            // there.
            InitializeAchievementRoot(viewModel as AchievementRootViewModel);
        }
        
        public virtual AchievementRootViewModel CreateAchievementRoot()
        {
            // Each call uses a fresh GUID string as the identifier, so repeated calls never share
            // one.
            return (AchievementRootViewModel)Create(System.Guid.NewGuid().ToString());
        }
        
        public override ViewModel CreateEmpty()
        {
            // The new view model receives this controller's EventAggregator.
            return new AchievementRootViewModel(EventAggregator);
        }
    
        public virtual void InitializeAchievementRoot(AchievementRootViewModel viewModel)
        {
            //Auto-bindings
            viewModel.Achievement_CreateDefaultData.Action = Achievement_CreateDefaultDataHandler;
            viewModel.Achievement_StaticInfoLoadFromJson.Action = Achievement_StaticInfoLoadFromJsonHandler;
            viewModel.Achievement_DynamicInfoLoadfromJson.Action = Achievement_DynamicInfoLoadfromJsonHandler;
            viewModel.Achievement_GetItems.Action = Achievement_GetItemsHandler;
            viewModel.Achievement_Upload.Action = Achievement_UploadHandler;
            viewModel.Achievement_SetValue.Action = Achievement_SetValueHandler;
            viewModel.Achievement_GetReward.Action = Achievement_GetRewardHandler;
            viewModel.Achievement_OnNewItemCompleted.Action = Achievement_OnNewItemCompletedHandler;
    		// Adding happens after the bindings, so every view model in the manager already has
    		// its command actions wired.
    		AchievementRootViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(ViewModel viewModel)
        {
    		base.DisposingViewModel(viewModel);
            // Undoes the Add in InitializeAchievementRoot so the manager no longer lists a
            // disposed view model.
            AchievementRootViewModelManager.Remove(viewModel);
        }
        public virtual void Achievement_CreateDefaultDataHandler(Achievement_CreateDefaultDataCommand command)
        {
            Achievement_CreateDefaultData(command.Sender as AchievementRootViewModel, command);
    		// Only this handler republishes: the command goes out after the hook has run, so other
    		// listeners see it only once the override has processed it.
    		Publish(command);
        }
        
        public virtual void Achievement_StaticInfoLoadFromJsonHandler(Achievement_StaticInfoLoadFromJsonCommand command)
        {
            // If the Sender is not an AchievementRootViewModel, the override receives null as
            // viewModel; the remaining handlers behave the same way.
            Achievement_StaticInfoLoadFromJson(command.Sender as AchievementRootViewModel, command);
        }
        
        public virtual void Achievement_DynamicInfoLoadfromJsonHandler(Achievement_DynamicInfoLoadfromJsonCommand command)
        {
            Achievement_DynamicInfoLoadfromJson(command.Sender as AchievementRootViewModel, command);
        }
        
        public virtual void Achievement_GetItemsHandler(Achievement_GetItemsCommand command)
        {
            Achievement_GetItems(command.Sender as AchievementRootViewModel, command);
        }
        
        public virtual void Achievement_UploadHandler(Achievement_UploadCommand command)
        {
            Achievement_Upload(command.Sender as AchievementRootViewModel, command);
        }
        
        public virtual void Achievement_SetValueHandler(Achievement_SetValueCommand command)
        {
            Achievement_SetValue(command.Sender as AchievementRootViewModel, command);
        }
        
        public virtual void Achievement_GetRewardHandler(Achievement_GetRewardCommand command)
        {
            Achievement_GetReward(command.Sender as AchievementRootViewModel, command);
        }
        
        public virtual void Achievement_OnNewItemCompletedHandler(Achievement_OnNewItemCompletedCommand command)
        {
            Achievement_OnNewItemCompleted(command.Sender as AchievementRootViewModel, command);
        }
        
        /// <summary>
        /// Empty hooks for subclasses to override; a hook left unoverridden does nothing when its
        /// command fires.
        /// </summary>
        public virtual void Achievement_CreateDefaultData(AchievementRootViewModel viewModel, Achievement_CreateDefaultDataCommand arg)
        {
        }
        
        public virtual void Achievement_StaticInfoLoadFromJson(AchievementRootViewModel viewModel, Achievement_StaticInfoLoadFromJsonCommand arg)
        {
        }
        
        public virtual void Achievement_DynamicInfoLoadfromJson(AchievementRootViewModel viewModel, Achievement_DynamicInfoLoadfromJsonCommand arg)
        {
        }
        
        public virtual void Achievement_GetItems(AchievementRootViewModel viewModel, Achievement_GetItemsCommand arg)
        {
        }
        
        public virtual void Achievement_Upload(AchievementRootViewModel viewModel, Achievement_UploadCommand arg)
        {
        }
        
        public virtual void Achievement_SetValue(AchievementRootViewModel viewModel, Achievement_SetValueCommand arg)
        {
        }
        
        public virtual void Achievement_GetReward(AchievementRootViewModel viewModel, Achievement_GetRewardCommand arg)
        {
        }
        
        public virtual void Achievement_OnNewItemCompleted(AchievementRootViewModel viewModel, Achievement_OnNewItemCompletedCommand arg)
        {
        }
    }
}
