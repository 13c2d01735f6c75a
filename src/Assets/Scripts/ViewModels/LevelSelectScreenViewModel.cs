/*
 * Level select screen controller. It pages level entries in blocks of 30, places the character on
 * the last entered level, refreshes entries and stage skin items from the data service, and starts
 * the story or the tutorial. SetCurrentMap builds or recycles the entry view models for a page,
 * and UpdateAllStage later asks each of them to refresh itself. GetCurrentLevelPosition must run
 * SetLastCanPlayLevel first, because a changed current stage resets the last entered level that it
 * then reads. EnterTutorialCmd publishes its commands in a fixed order: tutorial start, level
 * submission, screen switch, level load, then HUD setup.
 */
namespace RenleDor.AEX
{
    using System.Linq;
    using System.Collections.Generic;
    using System;
    using UnityEngine;
    using UnityEngine.Events;
    using uFrame.Kernel;
    using uFrame.Attributes;
    using uFrame.MVVM;
    using uFrame.IOC;
    using UniRx;
    using Newtonsoft.Json.Linq;


    public class LevelSelectScreenController : LevelSelectScreenControllerBase
    {
        [uFrame.IOC.InjectAttribute()]
        public LevelLoaderService LevelLoaderService;

        [uFrame.IOC.InjectAttribute()]
        public DataService dataService;

        /// <summary>
        /// Holds entries being recycled during a page switch. Only the first-build branch of
        /// SetCurrentMap creates this list, and each recycle empties it at the end.
        /// </summary>
        private List<LevelEntryViewModel> levelEntryPool;

        /// <summary>
        /// Number of entries per page. GetCurrentLevelPosition and SetCurrentMap do their paging
        /// arithmetic with it, while UpdateAllStage uses a literal 30.
        /// </summary>
        private int StageLevelCount = 30;

        public LevelSelectScreenController()
        {
        }

        public override void InitializeLevelSelectScreen(LevelSelectScreenViewModel viewModel)
        {
            base.InitializeLevelSelectScreen(viewModel);
        }

        public override void AddNextStage(LevelSelectScreenViewModel viewModel)
        {
            base.AddNextStage(viewModel);
        }

        public override void AddPrevStage(LevelSelectScreenViewModel viewModel)
        {
            base.AddPrevStage(viewModel);

            StageContentViewModel stageContentViewModel = this.CreateViewModel<StageContentViewModel>();
        }

        public override void AddCurrentStage(LevelSelectScreenViewModel viewModel, int arg)
        {
            base.AddCurrentStage(viewModel, arg);
        }

        public override void AddAllStage(LevelSelectScreenViewModel viewModel)
        {
            base.AddAllStage(viewModel);
        }

        /// <summary>
        /// Keeps LastCanPlayLevelId at pCurrentStageId minus one, so 31 gives 30. The first call
        /// only creates the property; a later change also resets the saved last entered level.
        /// </summary>
        private void SetLastCanPlayLevel(LevelSelectScreenViewModel viewModel)
        {
            Debug.Log(" dataService.UserCommonInfo.pCurrentStageId" + dataService.UserCommonInfo.pCurrentStageId);
            Debug.Log("viewModel.LastCanPlayLevelId" + viewModel.LastCanPlayLevelId);
            if (viewModel.LastCanPlayLevelId == null)
            {
                viewModel.LastCanPlayLevelId = new ReactiveProperty<int>();
                viewModel.LastCanPlayLevelId.Value = dataService.UserCommonInfo.pCurrentStageId - 1;
                Debug.Log("pCurrentStageId=" + dataService.UserCommonInfo.pCurrentStageId);
            }
            else if (viewModel.LastCanPlayLevelId.Value != dataService.UserCommonInfo.pCurrentStageId - 1)
            {
                viewModel.LastCanPlayLevelId.Value = dataService.UserCommonInfo.pCurrentStageId - 1;
                MenuService.Instance.localSaveVariable.ResetLastEnterLevel();
            }
        }

        public override void UpdateAllStage(LevelSelectScreenViewModel viewModel)
        {
            base.UpdateAllStage(viewModel);

            // Same explorer prop test that the level entries use, computed once for the whole
            // screen.
            viewModel.IsUsingGCProp = DataService.instance.GetRemainSecond(dataService.UserCommonInfo.GCStartUseTime, dataService.GeneralInfo.GamePropsDic["explorer"]["limit_time"].Value<int>()) > 0;

            //更新显示的关卡
            for (int i = 0; i < viewModel.CurrentUseLevelEntryArray.Count; i++)
            {
                viewModel.CurrentUseLevelEntryArray[i].ExecuteUpdateLevelEntry();
            }

            //更新character
            viewModel.CharacterSkinId = dataService.UserCommonInfo.SnailSkin;

            //更新index
            int cur = 1;
            // Takes the last stage in list order whose status is 1 or 2 and parses the part after
            // its first underscore. StageId must contain an underscore, or the index throws.
            var stageinfoList = from a in dataService.StageInfoList where a.StageStatus == 1 || a.StageStatus == 2 select a;
            var stageinfo = stageinfoList.LastOrDefault();
            if(stageinfo != null)
            {
                int.TryParse(stageinfo.StageId.Split('_')[1], out cur);
            }

            // Turns the one-based stage number into a page: 30 gives 0 and 31 gives 1. If parsing
            // fails, cur becomes 0, and (0 - 1) / 30 truncates to page 0.
            int si = (cur - 1) / 30;
            viewModel.CurrentStageId = si;
        }

        public override void UpdateCharacterPosition(LevelSelectScreenViewModel viewModel, LevelPosInfo arg)
        {
            base.UpdateCharacterPosition(viewModel, arg);
        }

        public override void GetCurrentLevelPosition(LevelSelectScreenViewModel viewModel)
        {
            base.GetCurrentLevelPosition(viewModel);

            SetLastCanPlayLevel(viewModel);
            viewModel.CurrentLevelId = MenuService.Instance.localSaveVariable.LastEnterLevelID;
            int cur = 0;
            int si = 0;
               
            // A saved id of -1 yields page 0 and slot -1. Otherwise the id splits into page and
            // slot, so 45 gives page 1 and slot 15.
            if(MenuService.Instance.localSaveVariable.LastEnterLevelID == -1)
            {
                si = -1;
            }
            else
            {
                cur = MenuService.Instance.localSaveVariable.LastEnterLevelID / StageLevelCount;
                si = MenuService.Instance.localSaveVariable.LastEnterLevelID % StageLevelCount;
            }

            Debug.Log("输出角色当前关卡" + cur);
            viewModel.UpdateCharacterPosition.OnNext(new UpdateCharacterPositionCommand() { Argument = new LevelPosInfo(cur, si) });
        }

        public override void ResetLevelSelectScreenCmd(LevelSelectScreenViewModel viewModel)
        {
            base.ResetLevelSelectScreenCmd(viewModel);
        }

        public override void ShowExploreEffectCmd(LevelSelectScreenViewModel viewModel)
        {
            base.ShowExploreEffectCmd(viewModel);
        }

        public override void SetCurrentMap(LevelSelectScreenViewModel viewModel, int arg)
        {
            base.SetCurrentMap(viewModel, arg);
            viewModel.CurrentMapIndex = arg;
            // arg is the first StageInfoIndex of the page. The first call, with no entries yet,
            // creates 30 entries numbered arg to arg + 29 and updates each one.
            if (viewModel.CurrentUseLevelEntryArray == null || viewModel.CurrentUseLevelEntryArray.Count == 0)
            {
                levelEntryPool = new List<LevelEntryViewModel>();
                for (int i = 0; i < StageLevelCount; i++)
                {
                    LevelEntryViewModel levelEntryViewModel = this.CreateViewModel<LevelEntryViewModel>();
                    levelEntryViewModel.StageInfoIndex = arg + i;
                    viewModel.CurrentUseLevelEntryArray.Add(levelEntryViewModel);
                    levelEntryViewModel.ExecuteUpdateLevelEntry();
                }
            }
            else
            {
                // Recycling keeps entries already inside arg to arg + 29 and uses them to set the
                // lowest and highest kept index; the rest go to the pool. For example, entries 0
                // to 29 with arg 15 keep 15 to 29 and pool 0 to 14.
                int minLevelId = int.MaxValue;
                int maxLevelId = -1;
                List<LevelEntryViewModel> ids = new List<LevelEntryViewModel>();
                for (int i = 0; i < StageLevelCount; i++)
                {
                    if (i >= viewModel.CurrentUseLevelEntryArray.Count)
                        break;
                    if (viewModel.CurrentUseLevelEntryArray[i].StageInfoIndex >= arg && viewModel.CurrentUseLevelEntryArray[i].StageInfoIndex <= arg + (StageLevelCount - 1))
                    {
                        if (viewModel.CurrentUseLevelEntryArray[i].StageInfoIndex < minLevelId)
                            minLevelId = viewModel.CurrentUseLevelEntryArray[i].StageInfoIndex;
                        if (viewModel.CurrentUseLevelEntryArray[i].StageInfoIndex > maxLevelId)
                            maxLevelId = viewModel.CurrentUseLevelEntryArray[i].StageInfoIndex;
                    }
                    else
                    {
                        levelEntryPool.Add(viewModel.CurrentUseLevelEntryArray[i]);
                    }
                }
                for (int i = 0; i < StageLevelCount; i++)
                {
                    if (levelEntryPool.Count == 0)
                        break;

                    // Only targets below the kept minimum or above the kept maximum are filled, so
                    // the kept entries are treated as one unbroken run. In the example, targets 30
                    // to 44 take the pooled entries in order. With nothing kept, min stays
                    // int.MaxValue and max stays -1, so every target is refilled.
                    if (arg + i < minLevelId || arg + i > maxLevelId)
                    {
                        levelEntryPool[0].StageInfoIndex = arg + i;
                        levelEntryPool[0].ExecuteUpdateLevelEntry();
                        levelEntryPool.RemoveAt(0);
                    }
                }
                // Leftover pooled entries stay in CurrentUseLevelEntryArray with their old index;
                // only the pool list is emptied.
                levelEntryPool.Clear();
            }
        }

        public override void UpdateAllStageSkinItem(LevelSelectScreenViewModel viewModel)
        {
            base.UpdateAllStageSkinItem(viewModel);
            // The first call builds the items, and later calls only refresh existing ones.
            if(viewModel.StageSkinItemCollection.Count == 0)
            {
                //添加进关解锁的皮肤
                for (int i = 0; i < dataService.GeneralInfo.SkinDic.Count; i++)
                {
                    // Skins are looked up by the string keys 0 to Count - 1. Only those with a
                    // world value from 1 to 3 get an item.
                    int num = dataService.GeneralInfo.SkinDic[i.ToString()]["world"].Value<int>();
                    if (num > 0 && num < 4)
                    {
                        StageSkinItemViewModel stageSkinItemViewModel = this.CreateViewModel<StageSkinItemViewModel>();
                        stageSkinItemViewModel.SkinID = i.ToString();
                        stageSkinItemViewModel.StageNum = num;
                        viewModel.StageSkinItemCollection.Add(stageSkinItemViewModel);
                    }
                }
            }
            else
            {
                for (int i = 0; i < viewModel.StageSkinItemCollection.Count; i++)
                {
                    viewModel.StageSkinItemCollection[i].ExecuteUpdateStageSkinItem();
                }
            }
        }

        public override void ShowOpenNewStageEffectCmd(LevelSelectScreenViewModel viewModel, int arg)
        {
            base.ShowOpenNewStageEffectCmd(viewModel, arg);
        }

        public override void ShowStageSkinFlyEffect(LevelSelectScreenViewModel viewModel)
        {
            base.ShowStageSkinFlyEffect(viewModel);
            // Each item's UpdateStageSkinItem fills SkinIdNum, so items must have been updated for
            // this match to find the unlocked skin. Every matching item plays the effect.
            int skinIDNum = MenuService.Instance.GetStageSkinIdFromStageIndex(dataService.UserCommonInfo.UnLockStageIndex);
            for (int i = 0; i < viewModel.StageSkinItemCollection.Count; i++)
            {
                if(viewModel.StageSkinItemCollection[i].SkinIdNum == skinIDNum)
                {
                    viewModel.StageSkinItemCollection[i].ExecuteShowGetStageSkinEffect();
                }
            }
        }

        public override void EnterStoryCmd(LevelSelectScreenViewModel viewModel)
        {
            base.EnterStoryCmd(viewModel);
            // Sets the two receive flags to false and true before the story scene load is
            // requested.
            MenuService.Instance.SetMainScreenAndLevelSelectScreenReceiveEvent(false, true);
            this.Publish(new LoadSceneCommand() { SceneName = "StoryScene" });
        }

        public override void EnterTutorialCmd(LevelSelectScreenViewModel viewModel)
        {
            base.EnterTutorialCmd(viewModel);
            // The tutorial start step and the popup container are set up only while the tutorial
            // reward has not been taken.
            if (!TutorialTC.My.IsAlreadyGet())
            {
                TutorialStepCommand cmd2 = new TutorialStepCommand {
                    itemToTutorialStep = TutorialStepItem.Start
                };
                base.Publish(cmd2);

                TutorialPopupService.Instance.TryAddUIContainer();
            }
            TaskManager.Instance.TryStepNextAnchorTask("task_016", 1);
            
            // Level 0 of type Tutorial is submitted before the level load is requested.
            SubmitSelectedLevelID submitLeveIDCommand = new SubmitSelectedLevelID();
            submitLeveIDCommand.SelectedLevelID = 0;
            submitLeveIDCommand.SelectedLevelType = LevelType.Tutorial;
            this.Publish(submitLeveIDCommand);
            // the play screen shows first, as the start panel's play does: the level is built into a shown world
            this.Publish(new RequestMapScreenCommand
            {
                ScreenType = typeof(GamePlayScreenViewModel)
            });
            this.Publish(new RequestLoadCurrentLevelCommand());
            MainScreenViewModel mainScreenViewModel = MenuService.Instance.GetMenuScreenViewModel(typeof(MainScreenViewModel)) as MainScreenViewModel;
            mainScreenViewModel.IsFixed = false;
            this.Publish(new RequestMenuScreenCommand() { ScreenType = null });

            var FormCharacterInGUICommand = new RequestCharacterInGUICommand();
            FormCharacterInGUICommand.GUIHolderFlag = "Hide";
            FormCharacterInGUICommand.AnimationSequenceFlag = "Hide";
            this.Publish(FormCharacterInGUICommand);

            // 刷新GameHudScreen的ViewModel
            GameHudScreenViewModel gameHudScreenViewModel = MenuService.Instance.GetMenuScreenViewModel(typeof(GameHudScreenViewModel)) as GameHudScreenViewModel;
            // LimitActive blocks showing the HUD, but its init command runs either way.
            if(!gameHudScreenViewModel.LimitActive)
            {
                gameHudScreenViewModel.IsActive = true;
            }
            gameHudScreenViewModel.ExecuteInitFromGameControllerCmd();
        }
    }
}
