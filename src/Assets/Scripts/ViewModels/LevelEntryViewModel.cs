/*
 * Per-level entry controller for the level select map. It turns a stage record from the data
 * service into the entry's level status, star count and treasure box state, and it handles a
 * player choosing a level. UpdateLevelEntry reads StageInfoIndex, so that index must be set before
 * the update command runs. It calls GetIsBoxLevel before SetBoxState because the box state depends
 * on IsBoxLevel and CanGetBox. SelectLevel publishes a chain of commands that submit the level,
 * prepare the leaderboard screen, move the character and sync local stage data.
 */
namespace RenleDor.AEX
{
    using System.Linq;
    using System;
    using UnityEngine;
    using UnityEngine.Events;
    using uFrame.Kernel;
    using Newtonsoft.Json.Linq;
    using uFrame.Attributes;
    using uFrame.MVVM;
    using uFrame.IOC;
    using UniRx;


    public class LevelEntryController : LevelEntryControllerBase
    {
        [uFrame.IOC.InjectAttribute()]
        public MenuService MenuService;

        [uFrame.IOC.InjectAttribute()]
        public MapService mapService;

        [uFrame.IOC.InjectAttribute()]
        public DataService dataService;

        public LevelEntryController()
        {
        }

        public override void InitializeLevelEntry(LevelEntryViewModel viewModel)
        {
            base.InitializeLevelEntry(viewModel);
        }

        public override void SelectLevel(LevelEntryViewModel viewModel, StageInfo arg)
        {
            base.SelectLevel(viewModel, arg);
            // When the click limit is on, only the entry whose zero-based StageIdx plus one equals
            // the current stage id goes on. For example, StageIdx 4 passes when pCurrentStageId is
            // 5, and every other entry is ignored.
            if (mapService.NotCurrentLevelClickLimit && arg.StageIdx + 1 != dataService.UserCommonInfo.pCurrentStageId)
                return;
            
            SubmitSelectedLevelID submitLeveIDCommand = new SubmitSelectedLevelID();
            // The last three characters of StageId are read as a number and reduced by one, so an
            // id ending in 012 submits 11. Ids shorter than three characters, or not ending in
            // digits, throw.
            submitLeveIDCommand.SelectedLevelID = int.Parse(arg.StageId.Substring(arg.StageId.Length - 3)) - 1;
            submitLeveIDCommand.SelectedLevelType = LevelType.Normal;
            this.Publish(submitLeveIDCommand);

            var leaderboardScreenViewModel = MenuService.GetMenuScreenViewModel(typeof(LeaderboardScreenViewModel)) as LeaderboardScreenViewModel;
            // Both lambdas fetch the leaderboard model again when they run instead of capturing
            // the one read here. This AfterOpen action unfolds the leaderboard only if the player
            // left it unfolded.
            leaderboardScreenViewModel.ScreenEventManager.AddScreenActionEvent(() => {
                var leaderboardViewModel = MenuService.GetMenuScreenViewModel(typeof(LeaderboardScreenViewModel)) as LeaderboardScreenViewModel;
                if (leaderboardViewModel.PlayerSelectUnfold)
                    leaderboardViewModel.ExecuteUnfoldLeaderboardWithAnimCmd ( true );
            }, ScreenActiveEventType.AfterOpen, false);
            // The PreOpen action refreshes the leaderboard data before the screen opens.
            leaderboardScreenViewModel.ScreenEventManager.AddScreenActionEvent(() => {
                var leaderboardViewModel = MenuService.GetMenuScreenViewModel(typeof(LeaderboardScreenViewModel)) as LeaderboardScreenViewModel;
                leaderboardViewModel.ExecuteUpdateLeaderboardData();
            }, ScreenActiveEventType.PreOpen, false);

            this.Publish(new RequestLeaderBoardRightScreenCommand
            {
                ScreenType = typeof(StartScreenViewModel),
                OpenType = 1,
                NeedRefreshLeaderBoard = true
            });

            var FormCharacterInGUICommand = new RequestCharacterInGUICommand();
            FormCharacterInGUICommand.GUIHolderFlag = "MainScreen";
            FormCharacterInGUICommand.AnimationSequenceFlag = "Escape";
            this.Publish(FormCharacterInGUICommand);


            var syncLocalStageInfo = new D_SyncLocalStageInfo();
            syncLocalStageInfo.StageId = arg.StageId;
            syncLocalStageInfo.SuccessCallback = (s) =>
            {
                Debug.Log("D_SyncLocalStageInfo success!");
                // Only a successful sync drops the locally stored score item for this stage. A
                // failure only logs, so the item is kept.
                dataService.remove_stage_info_score_item(arg.StageId);
            };
            syncLocalStageInfo.FailureCallback = (f) =>
            {
                Debug.Log("D_SyncLocalStageInfo fail: " + f);
            };
            this.Publish(syncLocalStageInfo);
            // This compares LevelNumber, not StageIdx + 1, with the current stage id to decide
            // whether the task step applies.
            if (arg.LevelNumber == dataService.UserCommonInfo.pCurrentStageId)
            {
                TaskManager.Instance.TryStepNextAnchorTask("task_013", 1);
            }
        }

        public override void IniitLevelEntry(LevelEntryViewModel viewModel)
        {
            base.IniitLevelEntry(viewModel);
        }

        public void GetIsBoxLevel(LevelEntryViewModel viewModel)
        {
            // A positive TCCount in the stage table marks a box level. stageTCAlreadyHave holds
            // one-based ids, so LevelID 9 is checked as 10.
            if (dataService.GeneralInfo.StageTable[viewModel.LevelID]["TCCount"].Value<int>() > 0)
            {
                if(!viewModel.IsBoxLevel)
                {
                    viewModel.IsBoxLevel = true;
                }
                viewModel.CanGetBox = !TaskManager.Instance.data.stageTCAlreadyHave.Contains(viewModel.LevelID + 1);
            }
            else
            {
                if(viewModel.IsBoxLevel)
                {
                    viewModel.IsBoxLevel = false;
                }
                viewModel.CanGetBox = false;
            }
        }

        /// <summary>
        /// Maps the box flags and LevelStatus to a colour. A box still to get shows Gray on a level
        /// with status 0 and Yellow on status 1 or 2. Every other case shows None, including
        /// statuses 3 and 4.
        /// </summary>
        private void SetBoxState(LevelEntryViewModel viewModel)
        {
            if (viewModel.IsBoxLevel)
            {
                if (viewModel.CanGetBox && viewModel.LevelStatus == 0)
                {
                    if(viewModel.BoxState != LevelEntryBoxState.Gray)
                    {
                        viewModel.BoxState = LevelEntryBoxState.Gray;
                    }
                }
                else if (viewModel.CanGetBox && (viewModel.LevelStatus == 1 || viewModel.LevelStatus == 2))
                {
                    if (viewModel.BoxState != LevelEntryBoxState.Yellow)
                    {
                        viewModel.BoxState = LevelEntryBoxState.Yellow;
                    }
                }
                else
                {
                    if (viewModel.BoxState != LevelEntryBoxState.None)
                    {
                        viewModel.BoxState = LevelEntryBoxState.None;
                    }
                }
            }
            else
            {
                if (viewModel.BoxState != LevelEntryBoxState.None)
                {
                    viewModel.BoxState = LevelEntryBoxState.None;
                }
            }
        }

        public override void UpdateLevelEntry(LevelEntryViewModel viewModel)
        {
            base.UpdateLevelEntry(viewModel);

            viewModel.LevelID = viewModel.StageInfoIndex;

            int i = viewModel.LevelID;
            viewModel.StageInfo = dataService.StageInfoList[i];

            GetIsBoxLevel(viewModel);

            try
            {
                // The stars shown are MaxStar plus MaxSLevel, so 3 and 1 give 4. Any exception
                // here leaves the star count unchanged and resets the status to 0.
                SetStarCount(viewModel, dataService.StageInfoList[i].MaxStar + dataService.StageInfoList[i].MaxSLevel);
            }
            catch (System.Exception)
            {
                SetLevelStatus(viewModel, 0);
            }

            if (dataService.StageInfoList[i].StageStatus == 0)
            {
                // The explorer prop counts as active while time remains from GCStartUseTime within
                // its limit_time.
                viewModel.IsUsingGCProp = DataService.instance.GetRemainSecond(dataService.UserCommonInfo.GCStartUseTime, dataService.GeneralInfo.GamePropsDic["explorer"]["limit_time"].Value<int>()) > 0;
                if(viewModel.IsUsingGCProp)
                {
                    // With the prop active, a level already in GCLevelIdArray gets status 4. A new
                    // level gets 3 while the array is below limit_count, and 0 otherwise. For
                    // example, limit_count 3 with three other ids stored gives 0.
                    if (dataService.UserCommonInfo.GCLevelIdArray.Contains(i))
                    {
                        SetLevelStatus(viewModel, 4);
                    }
                    else if(dataService.UserCommonInfo.GCLevelIdArray.Count >= dataService.GeneralInfo.GamePropsDic["explorer"]["limit_count"].Value<int>())
                    {
                        SetLevelStatus(viewModel, 0);
                    }
                    else
                    {
                        SetLevelStatus(viewModel, 3);
                    }
                    // This return skips SetBoxState, so the box state keeps whatever an earlier
                    // update set.
                    return;
                }
                else
                {
                    SetLevelStatus(viewModel, 0);
                }
            }

            // Statuses 2 and 1 copy the stage status. Any other stage status leaves LevelStatus
            // unchanged.
            if (dataService.StageInfoList[i].StageStatus == 2)
            {
                SetLevelStatus(viewModel, 2);
            }

            if (dataService.StageInfoList[i].StageStatus == 1)
            {
                SetLevelStatus(viewModel, 1);
            }

            SetBoxState(viewModel);
        }

        private void SetStarCount(LevelEntryViewModel viewModel, int starCount)
        {
            if (viewModel.StarCount != starCount)
                viewModel.StarCount = starCount;
        }

        private void SetLevelStatus(LevelEntryViewModel viewModel, int index)
        {
            if (viewModel.LevelStatus != index)
                viewModel.LevelStatus = index;
        }

        public override void PlayEffect(LevelEntryViewModel viewModel)
        {
            base.PlayEffect(viewModel);
        }
    }
}
