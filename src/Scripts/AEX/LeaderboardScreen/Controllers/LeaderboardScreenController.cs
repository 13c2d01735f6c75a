/*
 * Drives the leaderboard screen for the selected stage. It fills two lists: one of friends, and
 * one global list that shows either the entries around the player or the top of the board. Pages
 * are fetched by publishing request objects, and each stage's results are cached in dictionaries
 * on the view model. UpdateLeaderboardData is the entry point: it clears old data, then after a
 * short timer loads the player's own stats, the friends board and the around board. Paging extends
 * the around list using the position bounds in headService and footService, while top mode pages
 * with footTop. Each request captures a generation token, and its callback drops the result if
 * that token has changed or the stage no longer matches the selected level.
 */
using uFrame.IOC;
using UniRx;
using UnityEngine;
using Newtonsoft.Json;
using uFrame.MVVM;
using System.Collections.Generic;
using System;
using System.Linq;

namespace RenleDor.AEX
{
    public class LeaderboardScreenController : LeaderboardScreenControllerBase
    {
        public const string LogTag = "LeaderboardScreenController";
        [Inject]
        public DataService dataService;
        [Inject]
        public LevelLoaderService levelLoaderService;
        [Inject]
        public MenuService menuService;
        [Inject]
        public MapService mapService;
        [Inject]
        public RecordPlayService recordPlaySrv;

        /// <summary>
        /// Stage whose boards are being shown, taken by UpdateLeaderboardData; every later fetch
        /// and cache lookup reads its StageId, so the fetch and cache methods must run after
        /// UpdateLeaderboardData has set it.
        /// </summary>
        StageInfo info;

        /// <summary>
        /// Highest Position held in the around list, used as the last row loaded when paging down;
        /// reset to int.MinValue so the first entry seen replaces it.
        /// </summary>
        private int headService;
        /// <summary>
        /// Lowest Position held in the around list, used as the first row loaded when paging up;
        /// reset to int.MaxValue so the first entry seen replaces it.
        /// </summary>
        private int footService;
        /// <summary>
        /// Generation token for the global-board requests, replaced by ClearLeaderboardDataCmd; a
        /// callback whose captured copy differs belongs to an outdated request and is ignored.
        /// </summary>
        private int GuidCureent;
        /// <summary>
        /// Highest Position held in the top list, so the next top page starts one past it.
        /// </summary>
        private int footTop;
        /// <summary>
        /// Generation token for friend requests, replaced by ClearFriendDataCmd and checked
        /// alongside GuidCureent in the friend callback.
        /// </summary>
        private int friendGuid;

        /// <summary>
        /// Account whose data fills the per-stage caches; RefreshScreenCmd empties the around and
        /// friend caches when the signed-in account differs.
        /// </summary>
        private string CurrentPlayFabIdId;

        public override void InitScreenAfterBindCmd(MenuCommonScreenViewModel viewModel)
        {
            base.InitScreenAfterBindCmd(viewModel);
            // Ties the list-wide loading flags to the partial up and down flags, so starting a
            // full reload cancels any paging spinner.
            BindLoadingWithLoadingUpAndDown(viewModel as LeaderboardScreenViewModel);
        }

        public override void InitializeLeaderboardScreen(LeaderboardScreenViewModel viewModel)
        {
            base.InitializeLeaderboardScreen(viewModel);
            // Makes the three child screens mutually exclusive: the one whose view model type is
            // announced is activated and the other two are switched off. A type other than these
            // three changes nothing.
            viewModel.CurrentScreenTypeProperty.Subscribe((type) =>
            {
                if (type == typeof(WinScreenViewModel))
                {
                    viewModel.WinScreen.IsActive = true;
                    if (viewModel.LoseScreen.IsActive)
                    {
                        viewModel.LoseScreen.IsActive = false;
                    }
                    if (viewModel.StartScreen.IsActive)
                    {
                        viewModel.StartScreen.IsActive = false;
                    }
                }
                else if (type == typeof(LoseScreenViewModel))
                {
                    viewModel.LoseScreen.IsActive = true;
                    if (viewModel.WinScreen.IsActive)
                    {
                        viewModel.WinScreen.IsActive = false;
                    }
                    if (viewModel.StartScreen.IsActive)
                    {
                        viewModel.StartScreen.IsActive = false;
                    }
                }
                else if (type == typeof(StartScreenViewModel))
                {
                    viewModel.StartScreen.IsActive = true;
                    if (viewModel.WinScreen.IsActive)
                    {
                        viewModel.WinScreen.IsActive = false;
                    }
                    if (viewModel.LoseScreen.IsActive)
                    {
                        viewModel.LoseScreen.IsActive = false;
                    }
                }
            });
        }

        public override void UpdateLeaderboardData(LeaderboardScreenViewModel viewModel)
        {
            base.UpdateLeaderboardData(viewModel);
            // A null FacebookId counts as not linked; the friend board is only requested and shown
            // as loading when linked.
            if (dataService.UserCommonInfo.FacebookId == null)
            {
                viewModel.SuccessLinkFacebook = false;
            }
            else
            {
                viewModel.SuccessLinkFacebook = true;
            }
            viewModel.IsServiceTopModel.Value = false;
            // Clearing replaces the generation tokens first, so responses still in flight for a
            // previous stage are discarded when they arrive.
            viewModel.ExecuteClearLeaderboardDataCmd();
            if (dataService != null)
            {
                // StageInfoList is indexed by SelectedLevelID, so the selected level must be a
                // valid index into it.
                info = dataService.StageInfoList[levelLoaderService.SelectedLevelID];
                // Forced notification re-raises the spinner even when the flag was already true,
                // so subscribers such as BindLoadingWithLoadingUpAndDown run again.
                viewModel.ServiceState.IsLoading.Property.SetValueAndForceNotify(true);
                if (viewModel.SuccessLinkFacebook)
                {
                    viewModel.FriendState.IsLoading.Property.SetValueAndForceNotify(true);
                }
                // A stage still waiting for an update returns here with the spinners left on; no
                // request is sent for it.
                if (viewModel.WaitingUpdateStages.Contains(viewModel.LevelNum))
                {
                    return;
                }

                // The loads start 0.8 seconds later rather than at once; all three read the info
                // captured above.
                var timer = Observable.Timer(TimeSpan.FromSeconds(0.8));
                timer.Subscribe(_ =>
                {
                    UpdateLeaderboardLevelAndSelfData(viewModel);
                    if (viewModel.SuccessLinkFacebook)
                    {
                        viewModel.ExecuteLeaderboardScreenFriendToSelfCmd();
                    }
                    UpdateLeaderboardServiceAroundData(viewModel);
                });
            }
        }

        public void UpdateLeaderboardLevelAndSelfData(LeaderboardScreenViewModel viewModel)
        {
            // Star and score come from the first stat entry only. An empty list shows 0 and 0,
            // while a null list leaves the previous values on screen.
            viewModel.LevelName = info.StageId;
            if (info.UserStatInfoList != null)
            {
                if (info.UserStatInfoList.Count > 0)
                {
                    UserStageStatInfo userStageStatInfo = info.UserStatInfoList[0];
                    viewModel.LevelStarCount = userStageStatInfo.CurrentStar;
                    viewModel.LevelScore = userStageStatInfo.CurrentScore;
                }
                else
                {
                    viewModel.LevelStarCount = 0;
                    viewModel.LevelScore = 0;
                }
            }
        }

        /// <summary>
        /// Picks the start of a five-row window that keeps the given index near the middle while
        /// staying inside the collection. With 20 rows: index 10 gives 8, index 1 gives 0 and index
        /// 18 gives 15, so rows 15 to 19 are shown. Fewer than five rows always start at 0.
        /// </summary>
        public int JudgeStartIndex<T>(int isMe, ModelCollection<T> collection)
        {
            if (collection.Count < 5)
            {
                return 0;
            }
            if (isMe - 2 < 0)
            {
                return 0;
            }
            else if (isMe > collection.Count - 5)
            {
                return collection.Count - 5;
            }
            else
            {
                return isMe - 2;
            }
        }

        public void UseStageInfoCreateFriendItemViewModel(LeaderboardScreenViewModel viewModel, List<LeaderboardEntry> list)
        {
            // Stays 0 when the player's own entry is absent, so the window then starts at the top.
            int mePosition = 0;
            for (int i = 0; i < list.Count; i++)
            {
                if (i >= list.Count)
                {
                    return;
                }
                if (list[i].IsMe)
                {
                    // FriendRank is the 0-based index of the player's entry in this list, not its
                    // board position.
                    viewModel.FriendRank = i;
                    mePosition = i;
                    // A zero score marks an entry with no recorded run, so it is shown with the
                    // skin the player currently has selected.
                    if (list[i].Score == 0)
                    {
                        list[i].CurrentSkinId = dataService.UserCommonInfo.SnailSkin.ToString();
                    }
                }
                viewModel.LeaderboardFriendsData.Add(list[i]);

                // The list command is issued once, after the last entry is added; an empty list
                // issues none.
                if (i == list.Count - 1)
                {
                    var startIndex = 0;
                    // Top mode always starts the view at row 0; otherwise the five-row window is
                    // centred on the player.
                    if (viewModel.IsFriendTopModel.Value)
                    {
                        startIndex = 0;
                    }
                    else
                    {
						startIndex = JudgeStartIndex<LeaderboardEntry>(mePosition, viewModel.LeaderboardFriendsData);
                    }
					viewModel.CreateLeaderboardFriendListCmd.OnNext(new CreateLeaderboardFriendListCmdCommand
					{
						Argument = new ListProperty(startIndex, 0)
					});
                }
            }
        }

        /// <summary>
        /// Swaps each entry's display name for the Facebook name held in ExtraUserInfoDic under its
        /// PlayFabId; entries without a record keep their name. Each match is also logged as JSON.
        /// </summary>
        void ReplaycePlayerName(List<LeaderboardEntry> list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                ExtraUserInfo p_extraUserInfo;
                if (DataService.instance.ExtraUserInfoDic.TryGetValue(list[i].PlayFabId, out p_extraUserInfo))
                {
                    list[i].DisplayName = p_extraUserInfo.FacebookName;
                    Debug.Log(JsonConvert.SerializeObject(p_extraUserInfo));
                }
            }
        }

        public void UpdateLeaderboardFriendsData(LeaderboardScreenViewModel viewModel)
        {
            // The stage id and both tokens are copied into locals so the callback compares them
            // against the values current when the request was made.
            viewModel.LeaderboardFriendsData.Clear();
            var maxResultCount = 20;
            var stageId = info.StageId;
            var SelfGUID = GuidCureent;
            var SelfFriendGUID = friendGuid;
            var list = new List<LeaderboardEntry>();
            // A cached list for the stage is rebuilt at once with no network request, and its
            // spinner is cleared.
            if (viewModel.LeaderBoardFriendDic.ContainsKey(info.StageId))
            {
                list = viewModel.LeaderBoardFriendDic[info.StageId];
                UseStageInfoCreateFriendItemViewModel(viewModel, list);
                viewModel.FriendState.IsLoading.Value = false;
                return;
            }
            var D_GetFriendLeaderboardEx = new D_GetFriendLeaderboardEx
            {
                MaxResultCount = maxResultCount,
                StageId = stageId,
                SuccessCallback = leaderboardEntryList =>
                {
                    // Both tokens must be unchanged. A stale response does nothing at all,
                    // including leaving the spinner alone, since a newer request owns it.
                    if (SelfGUID == GuidCureent && SelfFriendGUID == friendGuid)
                    {
                        // Matches the stage id's last three digits to the 1-based selected level.
                        // For example, an id ending in 012 matches SelectedLevelID 11. A
                        // non-numeric ending would throw from int.Parse.
                        if (int.Parse(stageId.Substring(stageId.Length - 3)) == levelLoaderService.SelectedLevelID + 1)
                        {
                            // Cleared again because earlier results may have been added since the
                            // request was sent.
                            viewModel.LeaderboardFriendsData.Clear();
                            list = leaderboardEntryList;
                            for (int i = 0; i < list.Count; i++)
                            {
                                list[i].IsFriend = true;
                            }

                            ReplaycePlayerName(list);

                            UseStageInfoCreateFriendItemViewModel(viewModel, list);
                            if (viewModel.LeaderBoardFriendDic.ContainsKey(stageId))
                            {
                                viewModel.LeaderBoardFriendDic[stageId] = list;
                            }
                            else
                            {
                                viewModel.LeaderBoardFriendDic.Add(stageId, list);
                            }
                        }
                        // The spinner is cleared even when the stage check fails, provided the
                        // tokens still match.
                        viewModel.FriendState.IsLoading.Value = false;
                    }
                }
            };
            Publish(D_GetFriendLeaderboardEx);
        }

        public void RemoveErrorPlayerData(List<LeaderboardEntry> list)
        {
            // Drops every entry other than the player's own whose score is zero or below; the
            // player's entry is kept even with no score.
            list.RemoveAll((LeaderboardEntry b) => (!b.IsMe && (b.Score > 0) == false));
        }

        public void UpdateLeaderboardServiceAroundData(LeaderboardScreenViewModel viewModel)
        {
            // The bounds are reset before the list is rebuilt, so the loop in
            // UseStageInfoCreateAroundItemViewModel recomputes them from the entries.
            headService = int.MinValue;
            footService = int.MaxValue;
            viewModel.LeaderboardServiceAroundData.Clear();
            var maxResultCount = 20;
            var stageId = info.StageId;
            List<LeaderboardEntry> list = new List<LeaderboardEntry>();
            if (viewModel.LeaderBoardAroundDic.ContainsKey(info.StageId))
            {
                list = viewModel.LeaderBoardAroundDic[info.StageId];
                UseStageInfoCreateAroundItemViewModel(viewModel, list);
                // The paging flags saved with the cached list are restored, so a stage already at
                // either end does not offer further paging.
                if (viewModel.AroundCanLoadingDownAndUpInfo.ContainsKey(info.StageId))
                {
                    var loadingInfo = viewModel.AroundCanLoadingDownAndUpInfo[info.StageId];
                    viewModel.CanLoadingDown = loadingInfo.CanLoadingDown;
                    viewModel.CanLoadingUp = viewModel.AroundCanLoadingDownAndUpInfo[info.StageId].CanLoadingUp;
                }
                viewModel.ServiceState.IsLoading.Value = false;
                return;
            }
            var SelfGUID = GuidCureent;
            var D_GetLeaderboardAroundCurrentUserEx = new D_GetLeaderboardAroundCurrentUserEx
            {
                MaxResultCount = maxResultCount,
                StageId = stageId,
                SuccessCallback = leaderboardEntryList =>
                {
                    if (SelfGUID == GuidCureent)
                    {
                        if (int.Parse(stageId.Substring(stageId.Length - 3)) == levelLoaderService.SelectedLevelID + 1)
                        {
                            viewModel.LeaderboardServiceAroundData.Clear();
                            list = leaderboardEntryList;
                            for (int i = 0; i < list.Count; i++)
                            {
                                list[i].IsFriend = false;
                            }
                            // A page shorter than the 20 requested means the bottom of the board
                            // has been reached.
                            if (list.Count < maxResultCount)
                            {
                                viewModel.CanLoadingDown = false;
                            }

                            var selfDatas = list.Find(levelEntry => levelEntry.IsMe);
                            // A player with no score has no entry further down to load below, so
                            // paging down is turned off.
                            if (selfDatas != null && selfDatas.Score == 0)
                            {
                                viewModel.CanLoadingDown = false;
                            }

                            // An empty page, or one starting at Position 0, is already at the top
                            // of the board.
                            if (list.Count == 0 || list[0].Position == 0)
                            {
                                viewModel.CanLoadingUp = false;
                            }
                            RemoveErrorPlayerData(list);
                            // In top mode the result is only cached and not shown, so switching
                            // back to around mode can reuse it.
                            if (!viewModel.IsServiceTopModel.Value)
                            {
                                UseStageInfoCreateAroundItemViewModel(viewModel, list);
                            }
                            if (viewModel.LeaderBoardAroundDic.ContainsKey(stageId))
                            {
                                viewModel.LeaderBoardAroundDic[stageId] = list;
                            }
                            else
                            {
                                viewModel.LeaderBoardAroundDic.Add(stageId, list);
                            }
                            // The flags are stored beside the cached list so the cached path above
                            // can restore them.
                            viewModel.AroundCanLoadingDownAndUpInfo[stageId] = new CanLoadingDownAndUpInfo
                            {
                                CanLoadingDown = viewModel.CanLoadingDown,
                                CanLoadingUp = viewModel.CanLoadingUp
                            };
                        }
                        viewModel.ServiceState.IsLoading.Value = false;
                    }
                }
            };
            Publish(D_GetLeaderboardAroundCurrentUserEx);
        }

        public override void ClickPlayButtonCmd(LeaderboardScreenViewModel viewModel)
        {
            base.ClickPlayButtonCmd(viewModel);
            // Playing costs one stamina point; with none left, the button does nothing.
            if (dataService.UserCommonInfo.Physical > 0)
            {
                Publish(new RequestCpCountChangeCommand { Count = -1 });
                Publish(new RequestMenuScreenCommand { ScreenType = typeof(GameHudScreenViewModel) });
                Publish(new RequestMapScreenCommand { ScreenType = typeof(GamePlayScreenViewModel) });
                Publish(new RequestLoadCurrentLevelCommand());
                (menuService.GetMenuScreenViewModel(typeof(GameHudScreenViewModel)) as GameHudScreenViewModel).ExecuteInitFromGameControllerCmd();
            }
        }

        /// <summary>
        /// Expects the page in descending Position order. Inserting each entry at index 0 then
        /// leaves them ascending above the existing rows. For example, positions 39 down to 20 end
        /// up as 20…39 at the front.
        /// </summary>
        public void InsertLeaderBoardServerceUpData(LeaderboardScreenViewModel viewModel, List<LeaderboardEntry> list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Position > headService)
                {
                    headService = list[i].Position;
                }
                if (list[i].Position < footService)
                {
                    footService = list[i].Position;
                }
                viewModel.LeaderboardServiceAroundData.Insert(0, list[i]);
            }
            // The player's row moves down by the number of rows added, so ServiceRank is shifted
            // to match.
            viewModel.ServiceRank += list.Count;
            // The view starts at the last inserted row, next to the rows already shown; an empty
            // page gives 0.
            RefreshAroundShowedData(viewModel, list.Count - 1 >= 0 ? list.Count - 1 : 0, 1);
        }

        public void InsertLeaderBoardServerceDownData(LeaderboardScreenViewModel viewModel, List<LeaderboardEntry> list)
        {
            if (list == null)
            {
                return;
            }
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Position > headService)
                {
                    headService = list[i].Position;
                }
                if (list[i].Position < footService)
                {
                    footService = list[i].Position;
                }
                viewModel.LeaderboardServiceAroundData.Add(list[i]);
            }

            // Before the page was added the list held Count - list.Count rows, so this starts the
            // view just below the old five-row window. For example, 20 old rows plus 20 new ones
            // gives 40 - 20 - 5 + 1 = 16. An empty page gives 15.
            var index1 = viewModel.LeaderboardServiceAroundData.Count - list.Count - 5;

            if (list.Count > 0)
            {
                index1 = (viewModel.LeaderboardServiceAroundData.Count - list.Count - 5) + 1;
            }
            RefreshAroundShowedData(viewModel, index1, 1);
        }

        /// <summary>
        /// Builds the around list from a full page, widening the head and foot bounds as it goes.
        /// ServiceRank is set to the player's 0-based index in this list. The view is refreshed
        /// once, at the last entry, with a window centred on the player.
        /// </summary>
        public void UseStageInfoCreateAroundItemViewModel(LeaderboardScreenViewModel viewModel, List<LeaderboardEntry> list)
        {
            int mePosition = 0;
            for (int i = 0; i < list.Count; i++)
            {
                LeaderboardEntry entry = list[i];
                if (entry.Position > headService)
                {
                    headService = entry.Position;
                }
                if (entry.Position < footService)
                {
                    footService = entry.Position;
                }
                if (list[i].IsMe)
                {
                    mePosition = i;
                    viewModel.ServiceRank = i;
                    if (list[i].Score == 0)
                    {
                        list[i].CurrentSkinId = dataService.UserCommonInfo.SnailSkin.ToString();
                    }
                }
                viewModel.LeaderboardServiceAroundData.Add(entry);

                if (i == list.Count - 1)
                {
                    RefreshAroundShowedData(viewModel, JudgeStartIndex<LeaderboardEntry>(mePosition, viewModel.LeaderboardServiceAroundData), 0);
                }
            }
        }

        /// <summary>
        /// Appends a further page of the top board and updates footTop. Only the first occurrence
        /// of the player sets ServiceRank, as an index into the whole list. Until the player is
        /// found, ServiceRank grows by each page's size.
        /// </summary>
        public void InsertLeaderBoardServerceTopDownData(LeaderboardScreenViewModel viewModel, List<LeaderboardEntry> list)
        {
            if (list == null)
            {
                return;
            }
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Position > footTop)
                {
                    footTop = list[i].Position;
                }
                viewModel.LeaderboardServiceAroundData.Add(list[i]);
                if (!viewModel.HaveSelfAtTopLeaderboard)
                {
                    if (list[i].IsMe)
                    {
                        viewModel.HaveSelfAtTopLeaderboard = true;
                        viewModel.ServiceRank = viewModel.LeaderboardServiceAroundData.Count - 1;
                        if (list[i].Score == 0)
                        {
                            list[i].CurrentSkinId = dataService.UserCommonInfo.SnailSkin.ToString();
                        }
                    }
                }
            }
            // Same start-row calculation as InsertLeaderBoardServerceDownData. For example, 20 old
            // rows plus 20 new ones gives 16.
            var index1 = viewModel.LeaderboardServiceAroundData.Count - list.Count - 5;
            if (list.Count > 0)
            {
                index1 = (viewModel.LeaderboardServiceAroundData.Count - list.Count - 5) + 1;
            }
            if (!viewModel.HaveSelfAtTopLeaderboard)
            {
                viewModel.ServiceRank += list.Count;
            }

            RefreshAroundShowedData(viewModel, index1, 1);
        }

        /// <summary>
        /// Rebuilds the top list from its first page. ServiceRank starts at 1 and is raised for
        /// each entry until the player's entry is found; it is then set to that entry's index. A
        /// page of 20 without the player ends at 21.
        /// </summary>
        public void InsertLeaderBoardServerceTopFirstData(LeaderboardScreenViewModel viewModel, List<LeaderboardEntry> list)
        {
            viewModel.ServiceRank = 1;
            viewModel.HaveSelfAtTopLeaderboard = false;
            footTop = 0;
            for (int i = 0; i < list.Count; i++)
            {
                LeaderboardEntry entry = list[i];
                if (entry.Position > footTop)
                {
                    footTop = entry.Position;
                }
                if (!viewModel.HaveSelfAtTopLeaderboard)
                {
                    viewModel.ServiceRank += 1;
                }
                viewModel.LeaderboardServiceAroundData.Add(entry);
                if (i == list.Count - 1)
                {
                    // The view is refreshed once, when the last entry is added, and always from
                    // row 0.
                    RefreshAroundShowedData(viewModel, 0, 0);
                }
                if (list[i].IsMe)
                {
                    viewModel.HaveSelfAtTopLeaderboard = true;
                    viewModel.ServiceRank = i;
                    if (list[i].Score == 0)
                    {
                        list[i].CurrentSkinId = dataService.UserCommonInfo.SnailSkin.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Sends the start row and a count argument to the around-list command. Full rebuilds pass
        /// 0 and page inserts pass 1.
        /// </summary>
        public void RefreshAroundShowedData(LeaderboardScreenViewModel viewModel, int firstIndex, int times)
        {
            viewModel.CreateLeaderboardAroundListCmd.OnNext(new CreateLeaderboardAroundListCmdCommand
            {
                Argument = new ListProperty(firstIndex, times)
            });
        }

        public override void UpdateLeaderBoardUpData(LeaderboardScreenViewModel viewModel)
        {
            base.UpdateLeaderBoardUpData(viewModel);
            viewModel.ServiceState.IsLoadingUp.Value = true;

            var maxResultCount = 20;
            // footService at 0 or below means the top row is already loaded, so paging up stops at
            // once. After a full rebuild footService is never int.MaxValue, since an empty page
            // sets CanLoadingUp false.
            if (footService <= 0)
            {
                viewModel.ServiceState.IsLoadingUp.Value = false;
                viewModel.CanLoadingUp = false;
                return;
            }
            // Requests the 20 rows just above the lowest loaded position. If fewer than 20 remain,
            // the request starts at 0 and asks only for the rest. For example, footService 7 gives
            // start 0 and count 7, while 45 gives start 25 and count 20.
            var startPositionIndex = footService - maxResultCount;
            if (startPositionIndex < 0)
            {
                startPositionIndex = 0;
                maxResultCount = footService;
            }
            var stageId = info.StageId;
            var SelfGUID = GuidCureent;
            var list = new List<LeaderboardEntry>();
            var d_getLeaderboardEx = new D_GetLeaderboardEx
            {
                MaxResultCount = maxResultCount,
                StageId = stageId,
                StartPosition = startPositionIndex,
                SuccessCallback = leaderboardEntryList =>
                {
                    if (SelfGUID == GuidCureent)
                    {
                        if (int.Parse(stageId.Substring(stageId.Length - 3)) == levelLoaderService.SelectedLevelID + 1)
                        {
                            list = leaderboardEntryList;
                            for (int i = 0; i < list.Count; i++)
                            {
                                list[i].IsFriend = false;
                            }

                            // The top is reached when the page is empty, starts at Position 0, or
                            // is shorter than requested; the reduced request size counts here.
                            if (list.Count == 0 || list[0].Position == 0 || list.Count < maxResultCount)
                            {
                                if (viewModel.AroundCanLoadingDownAndUpInfo.ContainsKey(stageId))
                                {
                                    SetCanLoadingDownAndUp(viewModel, stageId, false, viewModel.AroundCanLoadingDownAndUpInfo[stageId].CanLoadingDown);
                                }
                                viewModel.CanLoadingUp = false;
                            }

                            RemoveErrorPlayerData(list);
                            // The indexer needs the stage's around list to be cached already, so
                            // this callback assumes UpdateLeaderboardServiceAroundData has
                            // completed for the stage.
                            viewModel.LeaderBoardAroundDic[stageId].InsertRange(0, list);

                            // Reversed only after the copy into the cache, so the cache stays in
                            // ascending order while the insert method gets the descending order it
                            // expects.
                            list.Reverse();
                            if (!viewModel.IsServiceTopModel.Value)
                            {
                                InsertLeaderBoardServerceUpData(viewModel, list);
                            }

                        }
                    }
                }
            };
            Publish(d_getLeaderboardEx);
        }

        /// <summary>
        /// Replaces the saved paging flags for the stage held in info with the given pair.
        /// </summary>
        public void SetCanLoadingDownAndUp(LeaderboardScreenViewModel viewModel, string stageId, bool CanUp, bool CanDown)
        {
            viewModel.AroundCanLoadingDownAndUpInfo[info.StageId] = new CanLoadingDownAndUpInfo
            {
                CanLoadingDown = CanDown,
                CanLoadingUp = CanUp
            };
        }

        public override void UpdateLeaderBoardDownData(LeaderboardScreenViewModel viewModel)
        {
            base.UpdateLeaderBoardDownData(viewModel);
            viewModel.ServiceState.IsLoadingDown.Value = true;
            // Paging down is refused once the bottom has been reached.
            if (!viewModel.CanLoadingDown)
            {
                viewModel.ServiceState.IsLoadingDown.Value = false;
                return;
            }
            var maxResultCount = 20;
            var stageId = info.StageId;
            // Starts one row past the highest position loaded. For example, headService 39
            // requests from position 40.
            var startPositionIndex = headService + 1;
            var SelfGUID = GuidCureent;
            var list = new List<LeaderboardEntry>();
            var d_getLeaderboardEx = new D_GetLeaderboardEx
            {
                MaxResultCount = maxResultCount,
                StageId = stageId,
                StartPosition = startPositionIndex,
                SuccessCallback = leaderboardEntryList =>
                {
                    if (SelfGUID == GuidCureent)
                    {
                        if (int.Parse(stageId.Substring(stageId.Length - 3)) == levelLoaderService.SelectedLevelID + 1)
                        {
                            list = leaderboardEntryList;
                            for (int i = 0; i < list.Count; i++)
                            {
                                list[i].IsFriend = false;
                            }
                            if (list.Count < maxResultCount)
                            {
                                viewModel.CanLoadingDown = false;
                            }
                            // Only an already stored entry is updated, and its up flag is kept as
                            // it was.
                            if (viewModel.AroundCanLoadingDownAndUpInfo.ContainsKey(stageId))
                            {
                                SetCanLoadingDownAndUp(viewModel, stageId, viewModel.AroundCanLoadingDownAndUpInfo[stageId].CanLoadingUp, viewModel.CanLoadingDown);
                            }
                            RemoveErrorPlayerData(list);
                            // Like paging up, this needs the stage's around list to be cached.
                            viewModel.LeaderBoardAroundDic[stageId].AddRange(list);

                            if (!viewModel.IsServiceTopModel.Value)
                            {
                                InsertLeaderBoardServerceDownData(viewModel, list);
                            }
                        }
                    }
                }
            };

            Publish(d_getLeaderboardEx);
        }

        public override void LinkFacebookCmd(LeaderboardScreenViewModel viewModel)
        {
            base.LinkFacebookCmd(viewModel);
            // Input is blocked until the link attempt finishes; both callbacks re-enable it.
            viewModel.CanReceiveEvent = false;
            menuService.EnterWaitingLinkFaceBookState(true);
            D_LinkFacebook d_LinkFacebook = new D_LinkFacebook
            {
                SuccessCallback = (s) =>
                {
                    viewModel.CanReceiveEvent = true;
                    viewModel.ExecuteQuitScreenCmd();
                    // This response string requests a full data reload after linking.
                    if (s == "#need_reload")
                    {
                        DataService.instance.Reload();
                    }
                    menuService.EnterWaitingLinkFaceBookState(false);
                    var noti_PostNotification = new Noti_PostNotification();
                    noti_PostNotification.Content = I2.Loc.ScriptLocalization.Get("Noti/LOC_Noti_Link_FB_Success");
                    Publish(noti_PostNotification);
                    // Set last, after the screen has been asked to quit and the notice posted.
                    viewModel.SuccessLinkFacebook = true;
                },
                FailureCallback = (eStr, eCode) =>
                {
                    menuService.EnterWaitingLinkFaceBookState(false);
                    viewModel.CanReceiveEvent = true;
                    var noti_PostNotification = new Noti_PostNotification();
                    noti_PostNotification.Content = I2.Loc.ScriptLocalization.Get("Noti/LOC_Noti_Link_FB_Failed");
                    Publish(noti_PostNotification);
                }
            };
            Publish(d_LinkFacebook);
        }

        public override void CreateLeaderboardAroundListCmd(LeaderboardScreenViewModel viewModel, ListProperty arg)
        {
            base.CreateLeaderboardAroundListCmd(viewModel, arg);
        }

        public override void CreateLeaderboardFriendListCmd(LeaderboardScreenViewModel viewModel, ListProperty arg)
        {
            base.CreateLeaderboardFriendListCmd(viewModel, arg);
        }

        public override void RefreshScreenCmd(MenuCommonScreenViewModel viewModel)
        {
            base.RefreshScreenCmd(viewModel);
            var screenViewModel = viewModel as LeaderboardScreenViewModel;
            // A different account invalidates the cached boards, so entries from the previous
            // account are not reused.
            if (dataService.UserCommonInfo.PlayFabId != CurrentPlayFabIdId)
            {
                CurrentPlayFabIdId = dataService.UserCommonInfo.PlayFabId;
                screenViewModel.LeaderBoardAroundDic.Clear();
                screenViewModel.LeaderBoardFriendDic.Clear();
            }
            // LevelNum is what UpdateLeaderboardData checks against WaitingUpdateStages.
            screenViewModel.LevelNum = levelLoaderService.SelectedLevelID;
        }

        public override void LeaderboardToPlayRecord(LeaderboardScreenViewModel viewModel, LeaderboardToPlayRecordCommand arg)
        {
            base.LeaderboardToPlayRecord(viewModel, arg);
            // While the view model limits the record button, the tap is ignored.
            if (viewModel.LimitPLayerRecordButton)
            {
                return;
            }
            var leaderboardScreenViewModel = menuService.GetMenuScreenViewModel(typeof(LeaderboardScreenViewModel)) as LeaderboardScreenViewModel;
            // Builds the replay stage id by replacing the first character of the stage id with
            // "L".
            var stageId = "L" + dataService.StageInfoList[levelLoaderService.SelectedLevelID].StageId.Substring(1);
            // The player's own entry can always be replayed. Another player's needs a replay that
            // is not marked broken and has a non-empty key.
            if (arg.LeaderboardEntry.IsMe || (arg.LeaderboardEntry.ReplayS3Broken == 0 && string.IsNullOrEmpty(arg.LeaderboardEntry.ReplayS3Key) == false))
            {
                RecordUIManager.Instance.PlayLeaderboardRecord(arg.LeaderboardEntry, stageId);
                TaskManager.Instance.TryStepNextAnchorTask("task_013", 2);
                RecordUIManager.Instance.EnterRe_Play(
                    typeof(LeaderboardScreenViewModel),
                    viewModel.LevelName,
                    arg.PlayfabId,
                    (!arg.LeaderboardEntry.IsMe) ? arg.LeaderboardEntry.ReplayS3Key : "Me");
            }
            else
            {
                var noti_PostNotification = new Noti_PostNotification();
                noti_PostNotification.Content = I2.Loc.ScriptLocalization.Get("Noti/LOC_Noti_Replay_Not_Exist");
                DataService.instance.Publish(noti_PostNotification);
            }
        }

        public override void QuitScreenCmd(MenuCommonScreenViewModel viewModel)
        {
            base.QuitScreenCmd(viewModel);
            var LeaderboardScreenViewModel = viewModel as LeaderboardScreenViewModel;
            // Acts only while this screen is active, accepting events and allowed to go back. The
            // quit is passed to the win child first, then to the start child.
            if (viewModel.IsActive && viewModel.CanReceiveEvent && viewModel.CanBack)
            {
                if (LeaderboardScreenViewModel.WinScreen.IsActive && LeaderboardScreenViewModel.WinScreen.CanReceiveEvent)
                {
                    LeaderboardScreenViewModel.WinScreen.ExecuteQuitScreenCmd();
                }
                else if (LeaderboardScreenViewModel.StartScreen.IsActive && LeaderboardScreenViewModel.StartScreen.CanReceiveEvent)
                {
                    LeaderboardScreenViewModel.StartScreen.ExecuteQuitScreenCmd();
                }
            }
        }

        public override void ClearLeaderboardDataCmd(LeaderboardScreenViewModel viewModel)
        {
            base.ClearLeaderboardDataCmd(viewModel);
            // A new token makes every pending global-board callback ignore its result. The friend
            // token is replaced by the following friend clear.
            GuidCureent = Guid.NewGuid().GetHashCode();
            viewModel.ExecuteClearServiceDataCmd();
            viewModel.ExecuteClearFriendDataCmd();
        }

        public override void RefreshLeaderboardHaveShowedCmd(LeaderboardScreenViewModel viewModel)
        {
            base.RefreshLeaderboardHaveShowedCmd(viewModel);
        }

        public override void QuickFoldLeaderboardCmd(LeaderboardScreenViewModel viewModel)
        {
            base.QuickFoldLeaderboardCmd(viewModel);
        }

        public override void UnfoldLeaderboardWithAnimCmd(LeaderboardScreenViewModel viewModel, bool arg)
        {
            base.UnfoldLeaderboardWithAnimCmd(viewModel, arg);
        }

        public override void GetOneOtherPlayerRecordButtonPosCmd(LeaderboardScreenViewModel viewModel)
        {
            base.GetOneOtherPlayerRecordButtonPosCmd(viewModel);
        }

        public override void Close(MenuCommonScreenViewModel viewModel)
        {
            // Always returns to the main screen as a fixed screen and does not call the base
            // Close.
            Publish(new RequestMenuScreenCommand
            {
                ScreenType = typeof(MainScreenViewModel),
                IsFixed = true
            });
        }

        public override void UpdateLeaderboardTopCmd(LeaderboardScreenViewModel viewModel)
        {
            base.UpdateLeaderboardTopCmd(viewModel);
            // The top list begins at position 0, so nothing can be loaded above it. Resetting
            // footService stops around-mode bounds from leaking into this mode.
            viewModel.CanLoadingUp = false;
            footService = int.MaxValue;
            viewModel.LeaderboardServiceAroundData.Clear();
            viewModel.TopLeaderboardState.IsLoading.Property.SetValueAndForceNotify(true);

            var maxResultCount = 20;
            var stageId = info.StageId;
            var list = new List<LeaderboardEntry>();
            // A cached top page is rebuilt at once with no request.
            if (viewModel.LeaderboardAroundTopDic.ContainsKey(info.StageId))
            {
                list = viewModel.LeaderboardAroundTopDic[info.StageId];
                InsertLeaderBoardServerceTopFirstData(viewModel, list);
                viewModel.TopLeaderboardState.IsLoading.Value = false;
                return;
            }
            var SelfGUID = GuidCureent;
            var D_GetLeaderboardEx = new D_GetLeaderboardEx
            {
                MaxResultCount = maxResultCount,
                StageId = stageId,
                StartPosition = 0,
                SuccessCallback = leaderboardEntryList =>
                  {
                      if (SelfGUID == GuidCureent)
                      {
                          if (int.Parse(stageId.Substring(stageId.Length - 3)) == levelLoaderService.SelectedLevelID + 1)
                          {
                              list = leaderboardEntryList;
                              for (int i = 0; i < list.Count; i++)
                              {
                                  list[i].IsFriend = false;
                              }
                              // A short first page means the whole board fits, so paging down is
                              // turned off.
                              if (list.Count < maxResultCount)
                              {
                                  viewModel.CanLoadingDown = false;
                              }

                              RemoveErrorPlayerData(list);
                              // The page is shown only if top mode is still on when it arrives,
                              // but it is cached either way.
                              if (viewModel.IsServiceTopModel.Value)
                              {
                                  InsertLeaderBoardServerceTopFirstData(viewModel, list);
                              }
                              if (viewModel.LeaderboardAroundTopDic.ContainsKey(stageId))
                              {
                                  viewModel.LeaderboardAroundTopDic[stageId] = list;
                              }
                              else
                              {
                                  viewModel.LeaderboardAroundTopDic.Add(stageId, list);
                              }
                          }
                          // The spinner is cleared whenever the token matches, even if the stage
                          // check fails.
                          viewModel.TopLeaderboardState.IsLoading.Value = false;
                      }
                  }
            };
            Publish(D_GetLeaderboardEx);
        }

        public override void UpdateLeaderboardTopDownCmd(LeaderboardScreenViewModel viewModel)
        {
            base.UpdateLeaderboardTopDownCmd(viewModel);
            viewModel.TopLeaderboardState.IsLoadingDown.Property.SetValueAndForceNotify(true);
            var maxResultCount = 20;
            var stageId = info.StageId;
            // Continues one row past the highest top-list position loaded.
            var startPositionIndex = footTop + 1;
            var SelfGUID = GuidCureent;
            var list = new List<LeaderboardEntry>();
            var d_getLeaderboardEx = new D_GetLeaderboardEx
            {
                MaxResultCount = maxResultCount,
                StageId = stageId,
                StartPosition = startPositionIndex,
                SuccessCallback = leaderboardEntryList =>
                {
                    if (SelfGUID == GuidCureent)
                    {
                        if (int.Parse(stageId.Substring(stageId.Length - 3)) == levelLoaderService.SelectedLevelID + 1)
                        {
                            list = leaderboardEntryList;
                            for (int i = 0; i < list.Count; i++)
                            {
                                list[i].IsFriend = false;
                            }
                            RemoveErrorPlayerData(list);
                            // footTop moves forward by the rows kept after filtering. The insert
                            // below can raise it further to the highest position it sees.
                            footTop += list.Count;

                            if (viewModel.IsServiceTopModel.Value)
                            {
                                InsertLeaderBoardServerceTopDownData(viewModel, list);
                            }
                            // Needs the stage's first top page to be cached already by
                            // UpdateLeaderboardTopCmd.
                            viewModel.LeaderboardAroundTopDic[stageId].AddRange(list);
                            // The paging spinner is cleared only on the path that accepts the
                            // page.
                            viewModel.TopLeaderboardState.IsLoadingDown.Value = false;
                        }
                    }
                }
            };
            Publish(d_getLeaderboardEx);
        }

        void BindLoadingWithLoadingUpAndDown(LeaderboardScreenViewModel viewModel)
        {
            // Starting a full load of either board switches off its up and down paging spinners,
            // so the two kinds of spinner never show together.
            viewModel.ServiceState.IsLoading.Property.Subscribe(b =>
                {
                    if (b)
                    {
                        viewModel.ServiceState.IsLoadingDown.Value = false;
                        viewModel.ServiceState.IsLoadingUp.Value = false;
                    }
                });
            viewModel.TopLeaderboardState.IsLoading.Property.Subscribe(b =>
                {
                    if (b)
                    {
                        viewModel.TopLeaderboardState.IsLoadingDown.Value = false;
                        viewModel.TopLeaderboardState.IsLoadingUp.Value = false;
                    }
                });
        }

        public override void ClearServiceDataCmd(LeaderboardScreenViewModel viewModel)
        {
            base.ClearServiceDataCmd(viewModel);
            viewModel.LeaderboardServiceAroundData.Clear();
            // Marks the list as loading and re-enables paging both ways; the next fetch narrows
            // the flags again.
            viewModel.ServiceState.IsLoading.Value = true;
            viewModel.CanLoadingDown = true;
            viewModel.CanLoadingUp = true;
        }

        public override void ClearFriendDataCmd(LeaderboardScreenViewModel viewModel)
        {
            base.ClearFriendDataCmd(viewModel);
            viewModel.LeaderboardFriendsData.Clear();
            // A new friend token makes any friend response still pending discard its result.
            friendGuid = Guid.NewGuid().GetHashCode();
            // An unlinked player gets no friend request, so no spinner is raised.
            if (viewModel.SuccessLinkFacebook)
            {
                viewModel.FriendState.IsLoading.Value = true;
            }
        }

        public override void UpdateLeaderboardServiceAroundDataCmd(LeaderboardScreenViewModel viewModel)
        {
            base.UpdateLeaderboardServiceAroundDataCmd(viewModel);
            UpdateLeaderboardServiceAroundData(viewModel);
        }

        public override void LeaderboardScreenFriendToTopCmd(LeaderboardScreenViewModel viewModel)
        {
            base.LeaderboardScreenFriendToTopCmd(viewModel);
            // The mode is set after clearing and before the fetch, because building the friend
            // list reads IsFriendTopModel to pick its start row.
            viewModel.ExecuteClearFriendDataCmd();
            viewModel.IsFriendTopModel.Value = true;
            UpdateLeaderboardFriendsData(viewModel);
        }

        public override void LeaderboardScreenFriendToSelfCmd(LeaderboardScreenViewModel viewModel)
        {
            base.LeaderboardScreenFriendToSelfCmd(viewModel);
            // Same order as the top command, with the window centred on the player instead.
            viewModel.ExecuteClearFriendDataCmd();
            viewModel.IsFriendTopModel.Value = false;
            UpdateLeaderboardFriendsData(viewModel);
        }

        public override void ShowLeaderboardSelfOrTopButtonCmd(LeaderboardScreenViewModel viewModel)
        {
            base.ShowLeaderboardSelfOrTopButtonCmd(viewModel);
        }
    }
}
