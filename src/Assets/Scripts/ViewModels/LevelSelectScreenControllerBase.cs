/*
 * Routes fifteen LevelSelectScreen view model commands to empty virtual methods for a subclass to
 * override, and tracks live view models in an injected manager. InitializeLevelSelectScreen binds
 * every command's Action to its handler, then registers the view model. Each handler casts the
 * command's Sender back to LevelSelectScreenViewModel with as and calls the matching method. Four
 * handlers also forward the command's Argument: an int for AddCurrentStage, SetCurrentMap and
 * ShowOpenNewStageEffectCmd, and a LevelPosInfo for UpdateCharacterPosition. The class extends
 * MapCommonScreenController, whose Initialize and DisposingViewModel run before this class's own
 * steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class LevelSelectScreenControllerBase : MapCommonScreenController
    {
        private IViewModelManager _LevelSelectScreenViewModelManager;

        public LevelSelectScreenControllerBase()
        {
        }

        /// <summary>
        /// Injected under the name LevelSelectScreen; Initialize and DisposingViewModel dereference
        /// it, so a missing registration fails there.
        /// </summary>
        [uFrame.IOC.Inject("LevelSelectScreen")]
        public IViewModelManager LevelSelectScreenViewModelManager
        {
            get
            {
                return this._LevelSelectScreenViewModelManager;
            }
            set
            {
                this._LevelSelectScreenViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<LevelSelectScreenViewModel> LevelSelectScreenViewModels
        {
            get
            {
                // Lazy filter: each enumeration walks the manager again and yields only
                // LevelSelectScreenViewModel instances.
                return System.Linq.Enumerable.OfType<LevelSelectScreenViewModel>(this.LevelSelectScreenViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws InvalidCastException for any other view model type, after the base
            // initialization has already run.
            this.InitializeLevelSelectScreen(((LevelSelectScreenViewModel)(viewModel)));
        }

        public virtual LevelSelectScreenViewModel CreateLevelSelectScreen()
        {
            // A new GUID string per call gives each screen view model its own identifier.
            return ((LevelSelectScreenViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new LevelSelectScreenViewModel(this.EventAggregator);
        }

        public virtual void InitializeLevelSelectScreen(LevelSelectScreenViewModel viewModel)
        {
            // All fifteen commands are bound before the view model is registered, so any view
            // model listed by LevelSelectScreenViewModels already routes its commands here.
            viewModel.AddNextStage.Action = this.AddNextStageHandler;
            viewModel.AddPrevStage.Action = this.AddPrevStageHandler;
            viewModel.AddCurrentStage.Action = this.AddCurrentStageHandler;
            viewModel.AddAllStage.Action = this.AddAllStageHandler;
            viewModel.UpdateAllStage.Action = this.UpdateAllStageHandler;
            viewModel.UpdateCharacterPosition.Action = this.UpdateCharacterPositionHandler;
            viewModel.GetCurrentLevelPosition.Action = this.GetCurrentLevelPositionHandler;
            viewModel.ResetLevelSelectScreenCmd.Action = this.ResetLevelSelectScreenCmdHandler;
            viewModel.ShowExploreEffectCmd.Action = this.ShowExploreEffectCmdHandler;
            viewModel.SetCurrentMap.Action = this.SetCurrentMapHandler;
            viewModel.UpdateAllStageSkinItem.Action = this.UpdateAllStageSkinItemHandler;
            viewModel.ShowOpenNewStageEffectCmd.Action = this.ShowOpenNewStageEffectCmdHandler;
            viewModel.ShowStageSkinFlyEffect.Action = this.ShowStageSkinFlyEffectHandler;
            viewModel.EnterStoryCmd.Action = this.EnterStoryCmdHandler;
            viewModel.EnterTutorialCmd.Action = this.EnterTutorialCmdHandler;
            this.LevelSelectScreenViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removal follows the base disposal, so the view model stays listed while the base
            // class disposes it.
            this.LevelSelectScreenViewModelManager.Remove(viewModel);
        }

        /// <summary>
        /// The methods from here to the handlers are empty hooks. Overriding them is how a subclass
        /// gives each command its effect; left as they are, the commands do nothing.
        /// </summary>
        public virtual void AddNextStage(LevelSelectScreenViewModel viewModel)
        {
        }

        public virtual void AddPrevStage(LevelSelectScreenViewModel viewModel)
        {
        }

        /// <summary>
        /// arg is the int carried by AddCurrentStageCommand.Argument.
        /// </summary>
        public virtual void AddCurrentStage(LevelSelectScreenViewModel viewModel, int arg)
        {
        }

        public virtual void AddAllStage(LevelSelectScreenViewModel viewModel)
        {
        }

        public virtual void UpdateAllStage(LevelSelectScreenViewModel viewModel)
        {
        }

        /// <summary>
        /// arg is the LevelPosInfo taken from UpdateCharacterPositionCommand.Argument.
        /// </summary>
        public virtual void UpdateCharacterPosition(LevelSelectScreenViewModel viewModel, LevelPosInfo arg)
        {
        }

        public virtual void GetCurrentLevelPosition(LevelSelectScreenViewModel viewModel)
        {
        }

        public virtual void ResetLevelSelectScreenCmd(LevelSelectScreenViewModel viewModel)
        {
        }

        public virtual void ShowExploreEffectCmd(LevelSelectScreenViewModel viewModel)
        {
        }

        public virtual void SetCurrentMap(LevelSelectScreenViewModel viewModel, int arg)
        {
        }

        public virtual void UpdateAllStageSkinItem(LevelSelectScreenViewModel viewModel)
        {
        }

        public virtual void ShowOpenNewStageEffectCmd(LevelSelectScreenViewModel viewModel, int arg)
        {
        }

        public virtual void ShowStageSkinFlyEffect(LevelSelectScreenViewModel viewModel)
        {
        }

        public virtual void EnterStoryCmd(LevelSelectScreenViewModel viewModel)
        {
        }

        public virtual void EnterTutorialCmd(LevelSelectScreenViewModel viewModel)
        {
        }

        public virtual void AddNextStageHandler(AddNextStageCommand command)
        {
            // as yields null when the Sender is not a LevelSelectScreenViewModel, and that null is
            // what AddNextStage receives; every handler below behaves the same way.
            this.AddNextStage((command.Sender as LevelSelectScreenViewModel));
        }

        public virtual void AddPrevStageHandler(AddPrevStageCommand command)
        {
            this.AddPrevStage((command.Sender as LevelSelectScreenViewModel));
        }

        public virtual void AddCurrentStageHandler(AddCurrentStageCommand command)
        {
            // Forwards the command's int Argument unchanged; SetCurrentMapHandler and
            // ShowOpenNewStageEffectCmdHandler do likewise.
            this.AddCurrentStage((command.Sender as LevelSelectScreenViewModel), command.Argument);
        }

        public virtual void AddAllStageHandler(AddAllStageCommand command)
        {
            this.AddAllStage((command.Sender as LevelSelectScreenViewModel));
        }

        public virtual void UpdateAllStageHandler(UpdateAllStageCommand command)
        {
            this.UpdateAllStage((command.Sender as LevelSelectScreenViewModel));
        }

        public virtual void UpdateCharacterPositionHandler(UpdateCharacterPositionCommand command)
        {
            // The LevelPosInfo Argument is passed along unchecked.
            this.UpdateCharacterPosition((command.Sender as LevelSelectScreenViewModel), command.Argument);
        }

        public virtual void GetCurrentLevelPositionHandler(GetCurrentLevelPositionCommand command)
        {
            this.GetCurrentLevelPosition((command.Sender as LevelSelectScreenViewModel));
        }

        public virtual void ResetLevelSelectScreenCmdHandler(ResetLevelSelectScreenCmdCommand command)
        {
            this.ResetLevelSelectScreenCmd((command.Sender as LevelSelectScreenViewModel));
        }

        public virtual void ShowExploreEffectCmdHandler(ShowExploreEffectCmdCommand command)
        {
            this.ShowExploreEffectCmd((command.Sender as LevelSelectScreenViewModel));
        }

        public virtual void SetCurrentMapHandler(SetCurrentMapCommand command)
        {
            this.SetCurrentMap((command.Sender as LevelSelectScreenViewModel), command.Argument);
        }

        public virtual void UpdateAllStageSkinItemHandler(UpdateAllStageSkinItemCommand command)
        {
            this.UpdateAllStageSkinItem((command.Sender as LevelSelectScreenViewModel));
        }

        public virtual void ShowOpenNewStageEffectCmdHandler(ShowOpenNewStageEffectCmdCommand command)
        {
            this.ShowOpenNewStageEffectCmd((command.Sender as LevelSelectScreenViewModel), command.Argument);
        }

        public virtual void ShowStageSkinFlyEffectHandler(ShowStageSkinFlyEffectCommand command)
        {
            this.ShowStageSkinFlyEffect((command.Sender as LevelSelectScreenViewModel));
        }

        public virtual void EnterStoryCmdHandler(EnterStoryCmdCommand command)
        {
            this.EnterStoryCmd((command.Sender as LevelSelectScreenViewModel));
        }

        /// <summary>
        /// EnterTutorialCmd is the last command bound in InitializeLevelSelectScreen; a new command
        /// needs a handler like this one plus an Action binding there.
        /// </summary>
        public virtual void EnterTutorialCmdHandler(EnterTutorialCmdCommand command)
        {
            this.EnterTutorialCmd((command.Sender as LevelSelectScreenViewModel));
        }
    }
}
