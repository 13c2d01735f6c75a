/*
 * Fills a level-up screen's view model from the experience data and pays out the reward for the
 * new level. UpdateLevelUpScreenCmd compares the GradeInfos entry for the current grade with the
 * entry for the grade below it. It stores the line lengths, the growth of three limits, and the
 * diamond and heart rewards on the view model. GetRewardCmd later pays out DiamondAdd and
 * HeartAdd, so it depends on UpdateLevelUpScreenCmd having run first.
 */
namespace RenleDor.AEX
{
    using RenleDor.AEX;
    using System.Linq;
    using UniRx;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using DarkTonic.MasterAudio;

    public class LevelUpScreenController : LevelUpScreenControllerBase
    {
        [uFrame.IOC.Inject]
        public DataService dataService;
        [uFrame.IOC.Inject]
        public MenuService menuService;

        #region User defined methods
        /// <summary>
        /// Called when a new LevelUpScreenViewModel is initialized
        /// </summary>
        /// <param name="viewModel"></param>
        public override void InitializeLevelUpScreen(LevelUpScreenViewModel  viewModel)
        {
            base.InitializeLevelUpScreen(viewModel);
        }

        public override void GetRewardCmd (LevelUpScreenViewModel viewModel)
        {
            base.GetRewardCmd (viewModel);
            // Diamonds are added straight to the user data, while hearts change only through a
            // published command.
            dataService.UserCommonInfo.Diamond += viewModel.DiamondAdd;
			Publish (new RequestCpCountChangeCommand (){ Count = viewModel.HeartAdd });
            // The save request is published after both reward changes have been made or requested.
            Publish(new D_Save() );
        }
        #endregion
        /// <summary>
        /// Called when the LevelUpScreenViewModel is updated.
        /// </summary>
        /// <param name="viewModel"></param>
        public override void UpdateLevelUpScreenCmd(LevelUpScreenViewModel  viewModel)
        {
            base.UpdateLevelUpScreenCmd(viewModel);
            // Keeps the screen's UI container from being added more than once.
            if (!viewModel.HaveScreenUIContent ) 
            {
                viewModel.ExecuteAddScreenUIContainerCmd ();
            }

            viewModel.CurrentLevel  = dataService.ExperienceData.Grade;
            viewModel.LineLength = dataService.ExperienceData.GradeInfos [dataService.ExperienceData.Grade].LineLength;
            // GradeInfos is indexed by grade, so the previous entry needs Grade of at least 1; at
            // grade 5, entries 5 and 4 are compared.
            viewModel.OldLineLenth  = dataService.ExperienceData.GradeInfos [dataService.ExperienceData.Grade - 1].LineLength;

            viewModel.OldGrad = dataService.ExperienceData.Grade - 1;
            // Each limit increase is new minus old; for example, p_infinite of 7 at the new grade
            // and 5 at the old gives HeartLimitAdd 2.
            viewModel.HeartLimitAdd = dataService.ExperienceData.GradeInfos [viewModel.CurrentLevel].p_infinite - dataService.ExperienceData.GradeInfos [viewModel.OldGrad].p_infinite;
            viewModel.TicketLimitAdd = dataService.ExperienceData.GradeInfos [viewModel.CurrentLevel].p_ticket - dataService.ExperienceData.GradeInfos [viewModel.OldGrad].p_ticket;    
            viewModel.TowerLimitAdd = dataService.ExperienceData.GradeInfos [viewModel.CurrentLevel].p_explorer - dataService.ExperienceData.GradeInfos [viewModel.OldGrad].p_explorer;
            viewModel.DiamondAdd = dataService.ExperienceData.GradeInfos [viewModel.CurrentLevel].RewardDiamond;    
            viewModel.HeartAdd = dataService.ExperienceData.GradeInfos [viewModel.CurrentLevel].RewardPhysical;

            // After the values are filled in, every menu screen is set to receive events again.
            menuService.MenuRoot.Screens.ToList().ForEach(screen=>screen.ReceiveEventLock = false);
        }
    }
}
