/*
 * Lists the player's own records for one thirty-stage page of the video screen. A refresh finds
 * the last stage with StageStatus 2 and works out how many stages of the current page lie at or
 * below it. It keeps those stages that also have StageStatus 2 and user stats, and binds one
 * record item view model to each. Item view models live in two lists kept across refreshes:
 * usingPool holds the shown items in display order and notUsingPool holds hidden ones for reuse.
 * The page number starts at -1, so nothing is listed until the video screen sets it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UniRx;
using uFrame.IOC;
using Newtonsoft.Json.Linq;

namespace RenleDor.AEX
{
    public class VideoSubScreenController : VideoSubScreenControllerBase
    {
        [Inject]
        public DataService dataService;

        [Inject]
        public MenuService menuService;

        /// <summary>
        /// Items currently bound to a stage, kept in the same order as their ShowIndex.
        /// </summary>
        public List<RecordItemViewModel> usingPool = new List<RecordItemViewModel>();
        /// <summary>
        /// Hidden items kept for reuse instead of creating new view models.
        /// </summary>
        public List<RecordItemViewModel> notUsingPool = new List<RecordItemViewModel>();

        public override void InitializeVideoSubScreen(VideoSubScreenViewModel viewModel)
        {
            base.InitializeVideoSubScreen(viewModel);
            // A negative page number makes UpdateVideoSubScreen return at once, until
            // EnterSubVideoScreenCmd supplies a page.
            viewModel.CureentStageNumber = -1;
        }

        public override void RefreshScreenCmd(MenuCommonScreenViewModel viewModel)
        {
            base.RefreshScreenCmd(viewModel);

            var screenVM = viewModel as VideoSubScreenViewModel;

            UpdateVideoSubScreen(screenVM);
        }

        public void UpdateVideoSubScreen(VideoSubScreenViewModel viewModel)
        {
            if (viewModel.CureentStageNumber < 0)
            {
                return;
            }

            var currentUnLockStage = dataService.StageInfoList.LastOrDefault(a => a.StageStatus == 2);
            var unlockedLastStageID = 0;
            if (currentUnLockStage != null)
            {
                // StageIdx is 0-based, so this holds the count of stages up to and including the
                // last one with StageStatus 2; 0 means there is none.
                unlockedLastStageID = currentUnLockStage.StageIdx + 1;
            }
            //一个页面最多只显示30个record
// 确保这一页是已解锁的
            if (unlockedLastStageID > 0)
            {
                // A fully covered page takes 30 slots, otherwise only the remainder. With 45
                // stages, page 0 gives 30 because 30 <= 45, and page 1 gives 45 % 30 = 15,
                // covering indexes 30 to 44.
                var MaxCount = (viewModel.CureentStageNumber * 30 + 30 <= unlockedLastStageID) ? 30 : unlockedLastStageID % 30;

                var curUserStageInfoList = dataService.StageInfoList.Where(
                                                //funnel中途退出，或者是因为遇到了SOLDIERS闯入游戏时弹出了GameOver
                                                StageInfo => StageInfo.StageIdx >= viewModel.CureentStageNumber * 30 && StageInfo.StageIdx < viewModel.CureentStageNumber * 30 + MaxCount
                                                && StageInfo.StageStatus == 2 && StageInfo.UserStatInfoList.Count > 0
                                            ).ToList();
                if (curUserStageInfoList == null)
                {
                    MaxCount = 0;
                }
                else
                {
                    // From here MaxCount is the number of stages that actually have records, which
                    // may be fewer than the page range allows.
                    MaxCount = curUserStageInfoList.Count;
                }

                // Surplus shown items are taken from the front of usingPool, hidden and moved to
                // notUsingPool; for example, 12 shown and 5 needed moves 7 and keeps the last 5.
                if (usingPool.Count > MaxCount)
                {
                    var needDelete = usingPool.Count - MaxCount;

                    for (var i = 0; i < needDelete; i++)
                    {
                        viewModel.RecordCount -= 1;
                        usingPool[0].IsUsing = false;
                        this.notUsingPool.Add(usingPool[0]);
                        usingPool.RemoveAt(0);
                    }
                }

                for (var i = 0; i < MaxCount; i++)
                {
                    // Items already in usingPool are rebound in place to the stage at the same
                    // position and re-initialized.
                    if (i + 1 <= usingPool.Count)
                    {
                        usingPool[i].StageInfo = curUserStageInfoList[i];
                        usingPool[i].PlayFabID = dataService.UserCommonInfo.PlayFabId;
                        usingPool[i].ExecuteInitRecordItemCmd();
                        usingPool[i].ShowIndex = i;
                    }
                    else
                    {
                        // A missing slot reuses a hidden item first and creates a new view model
                        // only when none is left; only a newly created item is added to
                        // RecordCollectionItem.
                        if (notUsingPool.Count > 0)
                        {
                            var recordVM = notUsingPool[0];
                            recordVM.StageInfo = curUserStageInfoList[i];
                            recordVM.PlayFabID = dataService.UserCommonInfo.PlayFabId;
                            recordVM.ShowIndex = i;
                            usingPool.Add(recordVM);
                            recordVM.ExecuteInitRecordItemCmd();
                            notUsingPool.RemoveAt(0);
                            recordVM.IsUsing = true;
                        }
                        else
                        {
                            var recordVM = this.CreateViewModel<RecordItemViewModel>();
                            recordVM.StageInfo = curUserStageInfoList[i];
                            recordVM.PlayFabID = dataService.UserCommonInfo.PlayFabId;
                            recordVM.ShowIndex = i;
                            viewModel.RecordCollectionItem.Add(recordVM);
                            usingPool.Add(recordVM);
                        }

                        // RecordCount grows only for slots added here and shrinks only in the
                        // removal loop above, so it moves together with usingPool.Count.
                        viewModel.RecordCount += 1;
                    }
                }
            }

            // The page title is set even when no stage qualifies, and it is empty for pages past
            // 7.
            viewModel.StageName = GetStageName(viewModel.CureentStageNumber);
        }

        public string GetStageName(int stageNumber)
        {
            switch (stageNumber)//已读table 这里0-7的数据存储是一致的
            {
                case (0):
                    {
                        return I2.Loc.ScriptLocalization.Get("LOC_StageName_Garage");
                    }
                case (1):
                    {
                        return I2.Loc.ScriptLocalization.Get("LOC_StageName_DollHouse");
                    }
                case (2):
                    {
                        return I2.Loc.ScriptLocalization.Get("LOC_StageName_BathRoom");
                    }
                case (3):
                    {
                        return I2.Loc.ScriptLocalization.Get("LOC_StageName_Kitchen");
                    }
                case (4):
                    {
                        return I2.Loc.ScriptLocalization.Get("LOC_StageName_BedRoom");
                    }
                case (5):
                    {
                        return I2.Loc.ScriptLocalization.Get("LOC_StageName_Backyard");
                    }
                case (6):
                    {
                        return I2.Loc.ScriptLocalization.Get("LOC_StageName_Sewer");
                    }
                case (7):
                    {
                        return I2.Loc.ScriptLocalization.Get("LOC_StageName_Street");
                    }
                default:
                    break;
            }
            return string.Empty;
        }

        public override void BackVideoScreenCmd(VideoSubScreenViewModel viewModel)
        {
            base.BackVideoScreenCmd(viewModel);

            var center = menuService.GetMenuScreenViewModel(typeof(CenterScreenViewModel)) as CenterScreenViewModel;
            // Returning only changes the center screen type; the pooled items and page number stay
            // as they are.
            center.ChangeCurrentScreenType.OnNext(new ChangeCurrentScreenTypeCommand() { Argument = typeof(VideoScreenViewModel) });
        }
    }
}
