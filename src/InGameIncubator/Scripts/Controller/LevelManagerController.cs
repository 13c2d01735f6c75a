/*
 * Gives the level manager real behavior for two commands. LoadCurrentLevel picks a LevelInfo from
 * the injected LevelLoaderService by the selected id and type and stores it in the view model's
 * CurrentLevel. LoadNextLevel advances the selected id by one. The other overrides only call their
 * empty base methods.
 */
using Newtonsoft.Json;
using System;
using System.Linq;
using UniRx;
using UnityEngine;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Serialization;

namespace RenleDor.AEX
{
    public class LevelManagerController : LevelManagerControllerBase
    {
        [Inject]
        public LevelLoaderService LevelLoaderService;

        /// <summary>
        /// Static and never set in this class, so one value is shared by every controller instance.
        /// </summary>
        public static Vector3 MainObjectStartPosition;

        public override void InitializeLevelManager(LevelManagerViewModel viewModel)
        {
            base.InitializeLevelManager(viewModel);
        }

        public override void FinishCurrentLevel(LevelManagerViewModel viewModel)
        {
            base.FinishCurrentLevel(viewModel);
        }

        public override void LoadCurrentLevel(LevelManagerViewModel viewModel)
        {  
            base.LoadCurrentLevel(viewModel);
            Debug.Log("LevelLoaderService.SelectedLevelID = " + this.LevelLoaderService.SelectedLevelID);

            // Dereferences Levels, so it throws if the service has no level list yet.
            Debug.Log("LevelLoaderService.Levels count = " + this.LevelLoaderService.Levels.Count);

            LevelInfo currentLevel = null;

            // A Standard level comes from the loaded Levels list, and FirstOrDefault gives null
            // when no entry has the selected id. A Tutorial level is built on the spot with only
            // Id and IsTutorial set. Any other type leaves currentLevel null, and that null is
            // still assigned below.
            if (this.LevelLoaderService.SelectedLevelType == LevelType.Standard)
            {
                currentLevel = this.LevelLoaderService.Levels.FirstOrDefault(level => level.Id == this.LevelLoaderService.SelectedLevelID);
            }
            else if (this.LevelLoaderService.SelectedLevelType == LevelType.Tutorial)
            {
                currentLevel = new LevelInfo() { Id = this.LevelLoaderService.SelectedLevelID, IsTutorial = true } ;
            }
            Debug.Log("currentLevel = " + JsonConvert.SerializeObject(currentLevel));
            viewModel.CurrentLevel = currentLevel;
        }

        /// <summary>
        /// Only moves the selection, e.g. id 5 becomes 6. Nothing is loaded here, so
        /// LoadCurrentLevel must run to pick up the new level, and the new id is not checked
        /// against Levels.
        /// </summary>
        public override void LoadNextLevel(LevelManagerViewModel viewModel)
        {
            base.LoadNextLevel(viewModel);
            this.LevelLoaderService.SelectedLevelID++;
        }

        public override void ClearLevelContainer(LevelManagerViewModel viewModel)
        {
            base.ClearLevelContainer(viewModel);
        }

        public override void GenBlackHoleLevel(LevelManagerViewModel viewModel, GenBlackHoleLevelCommand arg)
        {
            base.GenBlackHoleLevel(viewModel, arg);
        }
    }
}
