/*
 * Drives replay viewing: it fills the `RecordHudScreenViewModel` with a record's details and
 * ticket cost, publishes `RP_Play` to load the replay, and uses timers to order the mask,
 * screen-closing and HUD-opening commands. Callers fill the HUD with `PlayLeaderboardRecord` or
 * `PlaySelfRecord` before playback starts. `PlaySelfRecord` starts playback itself through
 * `EnterSelf_Play`, and `EnterRe_Play` sends the local player's own records there too. A
 * `ReferenceBool` is shared between each `RP_Play` status callback and the delayed screen steps. A
 * `NoReplay` or `Unknown` status clears it, which cancels the pending switch to the HUD.
 */
using System.Collections.Generic;
using UnityEngine;
using RenleDor.AEX;
using UniRx;
using DG.Tweening;
using I2.Loc;
using System;
using Newtonsoft.Json.Linq;

public class RecordUIManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in `Start`, so it stays null until some instance's `Start` has run, and the last
    /// instance to start replaces any earlier one.
    /// </summary>
    public static RecordUIManager Instance;

    private void Start()
    {
        Instance = this;
    }

    /// <summary>
    /// Overload used with an explicit map back type. It runs its steps right away: it shows the
    /// mask, unfixes the main screen, clears the map screen and closes every open screen. One
    /// second later it opens the record HUD, removes the mask and sets both back screens that the
    /// replay returns to.
    /// </summary>
    public void StartToPlayRecord(Type MapBackType, Type ScreenBackType)
    {
        MenuService.Instance.Publish(new OpenMaskCommand());
        Debug.Log("PlayRecord..(Data From PlayFab)");
        MenuService.Instance.Publish(new RequestSetScreenFixedCommand() { ScreenType = typeof(MainScreenViewModel), IsFixed = false });
        MenuService.Instance.Publish(new RequestMapScreenCommand() { ScreenType = null });
        MenuService.Instance.CloseAllOpendScreen();
        Observable.Timer(TimeSpan.FromSeconds(1)).Subscribe(_ =>
        {
            MenuService.Instance.Publish(new RequestMenuScreenCommand() { ScreenType = typeof(RecordHudScreenViewModel) });
            MenuService.Instance.Publish(new CloseMaskCommand());
            MenuService.Instance.Publish(new RP_SetReplayBackScreen() { BackMapScreenType = MapBackType, BackMenuScreenType = ScreenBackType });
        });

    }

    /// <summary>
    /// Only writes fields on the HUD view model, which is looked up from `MenuService` on each
    /// call. It also sets `IsLoading` to true, so the HUD starts in its loading state whichever
    /// caller filled it.
    /// </summary>
    public void SetRecordHudInfo(int skinId, int LikeCount, string PlayFabId, int watchCount, string ReplayS3Key, string RecordReleaseTime, int Score, int startsCount, string PlayerName, int LineLevel)
    {
        RecordHudScreenViewModel model = MenuService.Instance.GetMenuScreenViewModel(typeof(RecordHudScreenViewModel)) as RecordHudScreenViewModel;
        model.SkinId = skinId;
        model.LikeCount = LikeCount;
        model.PlayfabID = PlayFabId;
        model.WatchedCound = watchCount;
        model.ReplayS3Key = ReplayS3Key;
        model.RecordReleaseTime = RecordReleaseTime;
        model.Score = Score;
        model.StarsCount = startsCount;
        model.PlayerName = PlayerName;
        model.LineLevel = LineLevel;
        model.IsLoading = true;
    }

    /// <summary>
    /// The record source is chosen with `IsMe` first, so an entry flagged as both me and friend
    /// counts as `IsMe`. The star total used below is `CurrentStar` plus `SLevel`. For example, 2
    /// stars plus an `SLevel` of 1 gives 3, which shows 3 stars and looks up the `star_3` ticket
    /// cost.
    /// </summary>
    public void PlayLeaderboardRecord(LeaderboardEntry leaderBoardEntry, string levelId)
    {
        RecordHudScreenViewModel model = MenuService.Instance.GetMenuScreenViewModel(typeof(RecordHudScreenViewModel)) as RecordHudScreenViewModel;

        if (leaderBoardEntry.IsMe)
            model.RecordSource = RecordSource.IsMe;
        else if (leaderBoardEntry.IsFriend)
            model.RecordSource = RecordSource.Friend;
        else
            model.RecordSource = RecordSource.Global;

        model.LevelNum = RecordService.ToRecordStageId(levelId);
        // Leaderboard replays are never opened in share mode.
        model.IsShareMode.Value = false;

        // `int.Parse` throws a `FormatException` if `CurrentSkinId` is not an integer string. The
        // display name falls back to the `PlayFabId` when it is null or empty. The creation time
        // is shown as a `yyyy-MM-dd` date, and no S3 key check happens here.
        SetRecordHudInfo(int.Parse(leaderBoardEntry.CurrentSkinId),
                        leaderBoardEntry.Liked,
                        leaderBoardEntry.PlayFabId,
                        leaderBoardEntry.Watched,
                        leaderBoardEntry.ReplayS3Key,
                        leaderBoardEntry.CreateTime.ToString("yyyy-MM-dd"),
                        leaderBoardEntry.Score,
                        leaderBoardEntry.CurrentStar + leaderBoardEntry.SLevel,
                        (!string.IsNullOrEmpty(leaderBoardEntry.DisplayName) ? leaderBoardEntry.DisplayName : leaderBoardEntry.PlayFabId),
                        leaderBoardEntry.LineLevel);

        // Watching your own record costs no tickets, and no watch event is sent for it.
        if (leaderBoardEntry.IsMe)
            model.NeedTicket = 0;
        else
        {
            // Totals 0 and 1 both use the `star_1` cost, 4 uses `s` and 5 uses `splus`. A total
            // outside 0 to 5 matches no case and leaves `NeedTicket` at whatever value the shared
            // view model already held.
            switch (leaderBoardEntry.CurrentStar + leaderBoardEntry.SLevel)
            {
                case 0:
                case 1:
                    model.NeedTicket = DataService.instance.GeneralInfo.GamePropsTicketDic["star_1"]["cost"].Value<int>();
                    break;
                case 2:
                    model.NeedTicket = DataService.instance.GeneralInfo.GamePropsTicketDic["star_2"]["cost"].Value<int>();
                    break;
                case 3:
                    model.NeedTicket = DataService.instance.GeneralInfo.GamePropsTicketDic["star_3"]["cost"].Value<int>();
                    break;
                case 4:
                    model.NeedTicket = DataService.instance.GeneralInfo.GamePropsTicketDic["s"]["cost"].Value<int>();
                    break;
                case 5:
                    model.NeedTicket = DataService.instance.GeneralInfo.GamePropsTicketDic["splus"]["cost"].Value<int>();
                    break;
            }
            // An analytics event is sent only for other players' records. It tags the board as
            // Friend or Global and passes the leaderboard position as text.
            var AttributesDictionary = new Dictionary<string, string>();
            AttributesDictionary.Add("LevelID", levelId);
            AttributesDictionary.Add("LeaderBoard", leaderBoardEntry.IsFriend ? "Friend" : "Global");
            AttributesDictionary.Add("Ranking", leaderBoardEntry.Position.ToString());
            DataService.instance.Publish(new PlayerEventCommand() { itemToEvent = EventItem.OnWillWatchPlayerSolution, attributes = AttributesDictionary });
        }

    }

    private void RecordNot_ExistTip()
    {
        DataService.instance.Publish(new Noti_PostNotification { Content = ScriptLocalization.Get("Noti/LOC_Noti_Replay_Not_Exist") });
    }

    /// <summary>
    /// Clearing the shared flag makes any pending timer step in `StartToPlayRecord` or
    /// `EnterSelf_Play` skip opening the HUD. The record screen and mask are then closed so the
    /// user is not left behind the mask.
    /// </summary>
    private void RecordLose(ReferenceBool value)
    {
        RecordNot_ExistTip();
        value.Value = false;
        DataService.instance.Publish(new RequestCloseRecordScreenCommand() { });
        DataService.instance.Publish(new CloseMaskCommand());
    }

    /// <summary>
    /// The flag is checked twice: before the immediate screen commands and again after one second.
    /// A failure status that arrives in between therefore still stops the HUD from opening. The map
    /// back screen is always `LevelSelectScreenViewModel` in this overload.
    /// </summary>
    public void StartToPlayRecord(Type BackMenuScreenType, ReferenceBool RecordCanPlay)
    {
        if (RecordCanPlay.Value)
        {
            DataService.instance.Publish(new OpenMaskCommand());
            DataService.instance.Publish(new RequestSetScreenFixedCommand() { ScreenType = typeof(MainScreenViewModel), IsFixed = false });
            DataService.instance.Publish(new RequestMenuScreenCommand() { ScreenType = null });
            DataService.instance.Publish(new RP_SetReplayBackScreen() { BackMapScreenType = typeof(LevelSelectScreenViewModel), BackMenuScreenType = BackMenuScreenType });
        }
        // The timer is created even when the flag is already false, but its body then does
        // nothing.
        Observable.Timer(TimeSpan.FromSeconds(1))
            .Subscribe(_ =>
            {
                if (RecordCanPlay.Value)
                {
                    DataService.instance.Publish(new CloseMaskCommand());
                    DataService.instance.Publish(new RequestMenuScreenCommand() { ScreenType = typeof(RecordHudScreenViewModel) });
                }
            }
            );
    }

    /// <summary>
    /// 观看世界和好友榜排行
    /// </summary>
    public void EnterRe_Play(Type BackMenuScreenType, string LevelName, string playFabId, string s3Key = "true")
    {
        // `string.Equals` on two strings compares ordinally and tolerates nulls, so only an exact
        // match with the local player's id takes the self-play path.
        if (!string.Equals(playFabId, DataService.instance.UserCommonInfo.PlayFabId))
        {
            // A null or empty key means there is no replay to fetch, so only the tip is shown. The
            // default argument merely needs to be non-empty to get past this check.
            if (string.IsNullOrEmpty(s3Key))
            {
                RecordNot_ExistTip();
                return;
            }
            // A fresh flag is made for each request, so a late status from an earlier replay
            // cannot cancel this one.
            ReferenceBool recordCanPlay = new ReferenceBool() { Value = true };
            DataService.instance.Publish(new RP_Play()
            {
                StageId = LevelName,
                PlayFabId = playFabId,
                RequestMark = RecordPlayService.Instance.recordRequestMark,
                AutoPlay = true,
                Callback = s =>
                {
                    RecordHudScreenViewModel model = MenuService.Instance.GetMenuScreenViewModel(typeof(RecordHudScreenViewModel)) as RecordHudScreenViewModel;
                    // `Loaded` hides the loading panel and `PlayStart` marks loading complete.
                    // `NoReplay` and `Unknown` go through `RecordLose`, while `PausedNeedPay` and
                    // `DataReady` need no HUD change here.
                    switch (s)
                    {
                        case RP_CommandStatus.PausedNeedPay:
                            break;
                        case RP_CommandStatus.Loaded:
                            model.ActiveLoadingPanel.Value = false;
                            break;
                        case RP_CommandStatus.PlayStart:
                            model.CompleteLoading = true;
                            break;
                        case RP_CommandStatus.DataReady:
                            break;
                        case RP_CommandStatus.NoReplay:
                            RecordLose(recordCanPlay);
                            break;
                        case RP_CommandStatus.Unknown:
                            RecordLose(recordCanPlay);
                            break;
                        default:
                            break;
                    }
                }
            });
            // Waiting one frame after publishing `RP_Play` means a failure reported during that
            // frame has already cleared the flag before `StartToPlayRecord` checks it.
            Observable.TimerFrame(1).Subscribe(_ =>
            {
                StartToPlayRecord(BackMenuScreenType, recordCanPlay);
            });
        }
        else
        {
            EnterSelf_Play(BackMenuScreenType,LevelName,playFabId,s3Key);
        }
    }

    /// <summary>
    /// Timeline: the mask goes up at once, and `RP_Play` is published 0.3 s later. If the flag
    /// still holds, the screens switch. Three frames later the mask closes, and 0.6 s after that
    /// the HUD opens. A null or empty key stops everything before the mask is shown.
    /// </summary>
    public void EnterSelf_Play(Type BackMenuScreenType, string LevelName, string playFabId, string s3Key = "true")
    {
        if (string.IsNullOrEmpty(s3Key))
        {
            RecordNot_ExistTip();
            return;
        }
        DataService.instance.Publish(new OpenMaskCommand());
        // `MainThreadIgnoreTimeScale` keeps this delay running even when `Time.timeScale` is 0.
        Observable.Timer(TimeSpan.FromSeconds(0.3f), Scheduler.MainThreadIgnoreTimeScale).Subscribe(l =>
        {
            ReferenceBool recordCanPlay = new ReferenceBool() { Value = true };
            DataService.instance.Publish(new RP_Play()
            {
                StageId = LevelName,
                PlayFabId = playFabId,
                RequestMark = RecordPlayService.Instance.recordRequestMark,
                AutoPlay = true,
                Callback = s =>
                {
                    RecordHudScreenViewModel model = MenuService.Instance.GetMenuScreenViewModel(typeof(RecordHudScreenViewModel)) as RecordHudScreenViewModel;
                    switch (s)
                    {
                        case RP_CommandStatus.PausedNeedPay:
                            break;
                        case RP_CommandStatus.Loaded:
                            model.ActiveLoadingPanel.Value = false;
                            break;
                        case RP_CommandStatus.PlayStart:
                            model.CompleteLoading = true;
                            break;
                        case RP_CommandStatus.DataReady:
                            break;
                        case RP_CommandStatus.NoReplay:
                            RecordLose(recordCanPlay);
                            break;
                        case RP_CommandStatus.Unknown:
                            RecordLose(recordCanPlay);
                            break;
                        default:
                            break;
                    }
                }
            });

            // The flag is local and only the `RP_Play` callback clears it. So at this point it can
            // be false only if a failure status was delivered during the `Publish` call itself.
            if (recordCanPlay.Value)
            {
                DataService.instance.Publish(new RequestSetScreenFixedCommand { ScreenType = typeof(MainScreenViewModel), IsFixed = false });
                DataService.instance.Publish(new RequestMenuScreenCommand() { ScreenType = null });
                DataService.instance.Publish(new RP_SetReplayBackScreen() { BackMapScreenType = typeof(LevelSelectScreenViewModel), BackMenuScreenType = BackMenuScreenType });
            }
            // The three-frame wait gives failure statuses delivered after publishing a chance to
            // cancel before the mask is removed.
            Observable.TimerFrame(3).Subscribe(_ =>
            {
                if (recordCanPlay.Value)
                {
                    DataService.instance.Publish(new CloseMaskCommand());

                    Observable.Timer(TimeSpan.FromSeconds(0.6f)).Subscribe(l2 =>
                    {
                        DataService.instance.Publish(new RequestMenuScreenCommand() { ScreenType = typeof(RecordHudScreenViewModel) });
                    });
                }
            });
        });
    }

    /// <summary>
    /// Prepares the HUD for the local player's own record: no ticket cost, share mode taken from
    /// the caller, and null S3 key and release time. It then always starts playback through
    /// `EnterSelf_Play` with a non-empty key, so the missing-key check passes.
    /// </summary>
    public void PlaySelfRecord(string stageId, System.Type MapBackType, System.Type ScreenBackType, UserStageStatInfo userStageStatInfo, bool isShareMode = false)
    {
        RecordHudScreenViewModel model = MenuService.Instance.GetMenuScreenViewModel(typeof(RecordHudScreenViewModel)) as RecordHudScreenViewModel;
        model.IsShareMode.Value = isShareMode;

        model.IsLoading = true;
        model.NeedTicket = 0;
        model.LevelNum = RecordService.ToRecordStageId(stageId);

        int skinId = 0;
        if (userStageStatInfo != null)
        {
            // `TryParse` leaves `skinId` at 0 when the id is not a number, and the 0 also stays
            // when no stat info is given.
            int.TryParse(userStageStatInfo.CurrentSkinId,out skinId);
        }
        model.SkinId = skinId;

        SetRecordHudInfo(skinId,
                        userStageStatInfo.like,
                        DataService.instance.UserCommonInfo.PlayFabId,
                        userStageStatInfo.watch,
                        null,
                        null,
                        userStageStatInfo.CurrentScore, userStageStatInfo.CurrentStar + userStageStatInfo.SLevel,
                        DataService.instance.GetPlayerName(), userStageStatInfo.LineLevel);

        EnterSelf_Play(ScreenBackType, stageId, DataService.instance.UserCommonInfo.PlayFabId, "true");
    }
}
