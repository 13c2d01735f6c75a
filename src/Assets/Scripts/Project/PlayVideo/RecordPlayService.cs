/*
 * Runs playback of recorded level replays and the paid, liked and screen-recorded features around
 * them, driven by RP_ commands published on the event bus. RP_Play and RP_PlayForTutorial build a
 * fresh ReplayInfo and load the recording asynchronously. When the load succeeds they publish
 * RP_PlayDirectly, which loads the level in replay mode and starts EZReplayManager after a short
 * delay. Pause, resume, restart, speed, pay and like handlers then act on that session until
 * RP_Close restores the screens and switches back to live mode. State is shared through
 * ReplayInfo, LastSpeed, LastPlayCallback, isPlaying and recordRequestMark, which lets late load
 * results be discarded. RecordPlayUIService turns published progress into HUD time.
 */
using UnityEngine;
using System;
using System.Collections;
using uFrame.Kernel;
using uFrame.Attributes;
using PogoTools;
using UniRx;
using uFrame.IOC;
using sylalia;
using Newtonsoft.Json;

namespace RenleDor.AEX
{
    public class RecordPlayService : RecordPlayServiceBase
    {
        /// <summary>
        /// Tag passed to sylalia.C.print when a load or cloud script call fails.
        /// </summary>
        public const string LogTag = "RecordPlayService";
        public const int NeedGold = 10;
        public const int NeedDiamond = 1;

        [Inject]
        public static RecordPlayService Instance;

        [Inject]
        public MenuService MenuSrv;

        [Inject]
        public DataService DataSrv;

        [Inject]
        public MapService MapSrv;

        [Inject("LevelManagerRoot")]
        public LevelManagerViewModel LevelManagerRoot;

        /// <summary>
        /// Rebuilt by every RP_Play and RP_PlayForTutorial; RP_PlayDirectly fills MaxFrame,
        /// OnReplayStep fills CurrentFrame, and the other handlers read PlayFabId, StageId and
        /// IsSelf from it.
        /// </summary>
        public ReplayInfo ReplayInfo;
        /// <summary>
        /// Token that load callbacks compare with their command's RequestMark; RP_Close sets a new
        /// GUID, so a load finishing after close no longer matches and its objects are cleared
        /// instead of played.
        /// </summary>
        public string recordRequestMark;
        /// <summary>
        /// True from RP_Play until the R_LoadSmart success callback, and cleared by RP_Close.
        /// </summary>
        public bool isLoading;

        /// <summary>
        /// CheckRP_PlayResult acts only when both flags are true; CommandStatusStr then picks the
        /// outcome.
        /// </summary>
        private bool loadSmartReady;
        private bool runCloudScriptReady;
        private string CommandStatusStr;
        /// <summary>
        /// Last RP_Play command, kept so later callbacks can report through its Callback.
        /// </summary>
        private RP_Play rp_play_data;

        /// <summary>
        /// Set by RP_PlayDirectly and cleared by RP_Close; every delayed timer callback checks it,
        /// so closing during the start delay keeps the replay and intro panel from appearing.
        /// </summary>
        public bool isPlaying;

        /// <summary>
        /// Kept so RP_Close can cancel the pending playback start and recording start timers.
        /// </summary>
        public System.IDisposable delayPlayDisposable;
        public System.IDisposable delay2PlayDisposable;

        /// <summary>
        /// Intro panel instance, created once in Setup and shown only before the viewer's own
        /// non-tutorial replays.
        /// </summary>
        public GameObject preAnim;
        /// <summary>
        /// Callback of the current RP_PlayDirectly; OnReplayStep reports PlayEnd through it, and
        /// RP_Close sets it to null.
        /// </summary>
        public Action<RP_CommandStatus> LastPlayCallback;
        /// <summary>
        /// Restarts since the last RP_PlayDirectly; only the first one stops the screen recording.
        /// </summary>
        public int playedCount;
        /// <summary>
        /// Speed passed to each play call; reset to 0 per RP_PlayDirectly and updated by
        /// RP_SetSpeed, so resumes and restarts keep the chosen speed.
        /// </summary>
        public int LastSpeed;

        /// <summary>
        /// Cached because GameObject.Find does not return inactive objects, so the parent can only
        /// be re-enabled through this reference.
        /// </summary>
        public GameObject EZReplayParent;

        public RecordPlayService()
        {
            
        }

        /// <summary>
        /// Builds the intro panel once after the base setup.
        /// </summary>
        public override void Setup()
        {
            base.Setup();
            PrepareVideoStartPanel();
        }

        /// <summary>
        /// Instantiates the intro prefab from the "gameeffect" bundle, hidden, with its mesh
        /// sorting order raised to 6 within its layer.
        /// </summary>
        public void PrepareVideoStartPanel()
        {
            var obj_prefab = AssetBundleManager.GetAssetByType<GameObject>("gameeffect", "VideoRecordStart_Panel", "Artworks");
            preAnim = GameObject.Instantiate(obj_prefab);
            preAnim.SetActive(false);
            preAnim.GetComponentInChildren<MeshRenderer>().sortingOrder = 6;
        }

        /// <summary>
        /// Stores the screens to return to on the record HUD view model; RP_Close reads them back
        /// after a non-tutorial replay.
        /// </summary>
        public override void RP_SetReplayBackScreenHandler(RP_SetReplayBackScreen data)
        {
            base.RP_SetReplayBackScreenHandler(data);

            var rd_hud_vm = (RecordHudScreenViewModel)MenuSrv.GetMenuScreenViewModel(typeof(RecordHudScreenViewModel));
            rd_hud_vm.BackMenuScreenType = data.BackMenuScreenType;
            rd_hud_vm.BackMapScreenType = data.BackMapScreenType;
        }


        /// <summary>
        /// Starts loading a player's replay. Screens and shared state are set now, and playback
        /// begins only from the load success callback.
        /// </summary>
        public override void RP_PlayHandler(RP_Play data)
        {
            base.RP_PlayHandler(data);
            isLoading = true;
            GameRecordService.Instance.ForceTutorialBall = false;
            // Capitalises the level prefix for the replay level name, e.g. "level_12" becomes
            // "Level_12".
            GameRecordService.levelNameInReplay = data.StageId.Replace("level", "Level");
            var stageId_VM = (GamePlayScreenViewModel)MapSrv.GetMapScreenViewModel(typeof(GamePlayScreenViewModel));
            stageId_VM.StageId = data.StageId;

            GameRecordService.Instance.overrideSkin = GizmoWood.StageId2Skin(data.StageId);

            Publish(new RequestMapScreenCommand
            {
                ScreenType = typeof(GamePlayScreenViewModel)
            });

            // A replay is the viewer's own when its owner id equals the signed-in user's
            // PlayFabId.
            var is_self = DataSrv.UserCommonInfo.PlayFabId == data.PlayFabId;
            ReplayInfo = new ReplayInfo {
                PlayFabId = data.PlayFabId,
                StageId = data.StageId,
                IsSelf = is_self,
                IsTutorialStage = false,
            };
            // Resets the readiness gates and status so a previous request's results do not count.
            loadSmartReady = false;
            runCloudScriptReady = false;
            CommandStatusStr = string.Empty;

            Publish(new R_LoadSmart()
            {
                StageId = RecordService.ToRecordStageId(data.StageId),
                PlayFabId = data.PlayFabId,
                IsSelf = is_self,
                SuccessCallback = (string s3_value) =>
                {
                    isLoading = false;
                    RecordService.Instance.FixReplayBug_170116();
                    // Hides the loaded replay objects and caches their parent until
                    // RP_PlayDirectly enables them again.
                    SetEZReplayParentEnable(false);
                    loadSmartReady = true;
                    CheckRP_PlayResult();
                    // Plays only if no RP_Close happened since this request; own replays skip
                    // payment, while others later pause with PausedNeedPay.
                    if (data.RequestMark == recordRequestMark)
                    {
                        if (this.ReplayInfo.IsSelf)
                        {
                            Publish(new RP_PlayDirectly
                            {
                                Callback = rp_play_data.Callback,
                                IgnorePay = true
                            });
                        }
                        else
                        {
                            Publish(new RP_PlayDirectly
                            {
                                Callback = rp_play_data.Callback,
                                IgnorePay = false
                            });
                        }
                    }
                    else
                    {
                        // Stale load: the loaded objects belong to a closed session, so they are
                        // cleared.
                        MapSrv.ClearEZReplayParent();
                    }

                },
                FailureCallback = (string f) =>
                {
                    sylalia.C.print(f, LogTag);
                    // NoReplay is reported only for the current request; a stale failure is just
                    // logged.
                    if (data.RequestMark == recordRequestMark)
                    {
                        data.Callback(RP_CommandStatus.NoReplay);
                    }
                }
            });

            rp_play_data = data;
        }

        /// <summary>
        /// Does nothing until both gates are true. Then "play" publishes a paid RP_PlayDirectly,
        /// "ready" reports DataReady, and any other string reports Unknown.
        /// </summary>
        public void CheckRP_PlayResult()
        {
            if (loadSmartReady && runCloudScriptReady)
            {
                if (CommandStatusStr == "play")
                {
                    Publish(new RP_PlayDirectly
                    {
                        Callback = rp_play_data.Callback,
                        IgnorePay = false
                    });
                }
                else if (CommandStatusStr == "ready")
                {
                    rp_play_data.Callback(RP_CommandStatus.DataReady);
                }
                else
                {
                    rp_play_data.Callback(RP_CommandStatus.Unknown);
                }
            }
        }

        /// <summary>
        /// Starts the loaded replay. It switches to the gameplay screen, loads the level in replay
        /// mode, reports Loaded at once, and schedules the actual play call after a delay.
        /// </summary>
        public override void RP_PlayDirectlyHandler(RP_PlayDirectly data)
        {
            base.RP_PlayDirectlyHandler(data);

            playedCount = 0;
            isPlaying = true;

            var stageId_VM = (GamePlayScreenViewModel)MapSrv.GetMapScreenViewModel(typeof(GamePlayScreenViewModel));
            stageId_VM.StageId = ReplayInfo.StageId;

            Publish(new RequestMapScreenCommand
            {
                ScreenType = typeof(GamePlayScreenViewModel)
            });

            // MaxFrame is read once here, but OnReplayStep reads the position count again on each
            // step for its end check.
            EZReplayManager.get.OnReplayStep = OnReplayStep;
            ReplayInfo.MaxFrame = EZReplayManager.get.getMaxPositions();

            LevelManagerRoot.LoadCurrentLevelForReplay.OnNext(new LoadCurrentLevelForReplayCommand() { StageId = ReplayInfo.StageId, IsPreTutorial = data.IsPreTutorial });
            SetEZReplayParentEnable(true);
            // Loaded is reported before any delay; PlayStart follows from the timer.
            data.Callback(RP_CommandStatus.Loaded);
            LastSpeed = 0;
            LastPlayCallback = data.Callback;
            // The tutorial is recognised by its fixed PlayFabId literal.
            var is_tutorial = (this.ReplayInfo.PlayFabId == "PogoTutorial");
            // The start delay is 0.1s. For the viewer's own non-tutorial replay it is 3s, which
            // leaves room for the intro panel at 0.5s and the recording start at 1s.
            float tutorialDelay = 0.1f;
            if (!is_tutorial && this.ReplayInfo.IsSelf)
            {
                Observable.Timer(TimeSpan.FromSeconds(0.5f)).Subscribe(_delay3 =>
                {
                    if (isPlaying)
                    {
                        // Shows "Level " plus the second underscore-separated part of StageId,
                        // e.g. "level_7" gives "Level 7"; StageId must contain an underscore here.
                        preAnim.GetComponentInChildren<TextMesh>().text = "Level " + this.ReplayInfo.StageId.Split('_')[1];
                        preAnim.SetActive(true);
                    }
                });
                tutorialDelay = 3f;
            }
            delayPlayDisposable = Observable.Timer(TimeSpan.FromSeconds(tutorialDelay)).Subscribe(delegate (long _delay) {
                if (isPlaying)
                {
                    // Uses LastSpeed, which is 0 unless RP_SetSpeed arrived during the delay.
                    EZReplayManager.get.play(LastSpeed);
                    var draw_tip = GameObject.Find("DrawTip");
                    if (draw_tip != null)
                    {
                        draw_tip.SetActive(false);
                    }
                    data.Callback(RP_CommandStatus.PlayStart);
                    // For paid playback, PausedNeedPay is reported one frame after the start. The
                    // replay pause there happens only for own non-tutorial replays while
                    // recording, and RP_PayForResume continues playback.
                    if (!data.IgnorePay)
                    {
                        Observable.NextFrame().Subscribe(_ =>
                        {
                            if (!is_tutorial && this.ReplayInfo.IsSelf && Everyplay.IsRecording())
                            {
                                EZReplayManager.get.pause();
                            }
                            data.Callback(RP_CommandStatus.PausedNeedPay);
                        });
                    }
                }
            });

            // Screen recording starts after 1s, and only if the recorder reports it is ready.
            if (!is_tutorial && this.ReplayInfo.IsSelf)
            {
                delay2PlayDisposable = Observable.Timer(TimeSpan.FromSeconds(1f)).Subscribe(_delay2 =>
                {
                    if (Everyplay.IsReadyForRecording())
                    {
                        Everyplay.StartRecording();
                    }
                });
            }
        }

        /// <summary>
        /// Step callback from EZReplayManager. Progress is CurrentFrame / (MaxFrame - 5); e.g.
        /// MaxFrame 105 and position 49 give 50/100 = 0.5. Playback pauses when 6 or fewer
        /// positions remain, so with 105 it stops at position 99, where progress is 100/100 = 1.0,
        /// and PlayEnd is sent.
        /// </summary>
        public void OnReplayStep(int curPosition)
        {
            ReplayInfo.CurrentFrame = curPosition + 1;
            Publish(new RPUI_Progress { Percent = (float)ReplayInfo.CurrentFrame / (ReplayInfo.MaxFrame - 5) });
            if (EZReplayManager.get.getMaxPositions() - curPosition <= 6)
            {
                EZReplayManager.get.pause();
                if (LastPlayCallback != null)
                {
                    LastPlayCallback(RP_CommandStatus.PlayEnd);
                }
            }
        }

        /// <summary>
        /// Buys the rest of the replay through the "BuyRecord" cloud script. Diamonds are charged
        /// ("CD") when NeedDiamonds is above 0, otherwise gold ("CG"); e.g. NeedDiamonds 0 and
        /// NeedGolds 10 send "CG" and 10.
        /// </summary>
        public override void RP_PayForResumeHandler(RP_PayForResume data)
        {
            base.RP_PayForResumeHandler(data);
            Publish(new PF_RunCloudScript()
            {
                ActionId = "BuyRecord",
                ParamsEncoded = JsonConvert.SerializeObject(new
                {
                    playfabId = this.ReplayInfo.PlayFabId,
                    stageId = this.ReplayInfo.StageId,
                    payType = (this.ReplayInfo.NeedDiamonds <= 0) ? "CG" : "CD",
                    payAmount = (this.ReplayInfo.NeedDiamonds <= 0) ? this.ReplayInfo.NeedGolds : this.ReplayInfo.NeedDiamonds,
                }),
                SuccessCallback = s =>
                {
                    var hash = JsonConvert.DeserializeObject<Hashtable>(s);
                    var status = Convert.ToInt32(hash["status"]);
                    // Statuses 0 and 2 both count as success; the replay then continues with speed
                    // argument 0 and a paused recording resumes.
                    if (status == 0 || status == 2)
                    {
                        var is_tutorial = this.ReplayInfo.PlayFabId == "PogoTutorial";
                        if (!is_tutorial && Everyplay.IsPaused())
                        {
                            Everyplay.ResumeRecording();
                        }
                        EZReplayManager.get.play(0, true);
                        data.Callback(RP_CommandStatus.Success);
                    }
                    else
                    {
                        data.Callback(RP_CommandStatus.Failed);
                    }
                },
                FailureCallback = f =>
                {
                    sylalia.C.print(f, LogTag);
                    data.Callback(RP_CommandStatus.Failed);
                }
            });
        }

        /// <summary>
        /// Stops any recording, then tags the video with the HUD's level, player name, score as
        /// text and star count.
        /// </summary>
        public void EveryplayStopAndSetMetaData()
        {
            if (Everyplay.IsRecording())
            {
                Everyplay.StopRecording();
            }

            var rd_hud_vm = MenuService.Instance.GetMenuScreenViewModel(typeof(RecordHudScreenViewModel)) as RecordHudScreenViewModel;
            Everyplay.SetMetadata("level", rd_hud_vm.LevelNum);
            Everyplay.SetMetadata("display_name", rd_hud_vm.PlayerName);
            Everyplay.SetMetadata("score", rd_hud_vm.Score.ToString());
            Everyplay.SetMetadata("star", rd_hud_vm.StarsCount);
        }

        /// <summary>
        /// Restarts the replay from the beginning at the current speed. The views under the replay
        /// parent are reset between stop and play.
        /// </summary>
        public override void RP_ResetAndPlayHandler(RP_ResetAndPlay data)
        {
            base.RP_ResetAndPlayHandler(data);
            playedCount++;

            EZReplayManager.get.stop();

            ResetSthInEZParent();

            EZReplayManager.get.play(LastSpeed, true);

            // Only the first restart in a session schedules the recording stop and metadata, 2s
            // later.
            if (playedCount == 1)
            {
                Observable.Timer(TimeSpan.FromSeconds(2f)).Subscribe(_ =>
                {
                    EveryplayStopAndSetMetaData();
                });
            }
        }

        /// <summary>
        /// Calls ResetSelf on each PathObjectView and TargetObjectView that is a direct child of
        /// the replay parent. It does nothing if the parent is absent or inactive, since Find skips
        /// inactive objects.
        /// </summary>
        public void ResetSthInEZParent()
        {
            var parent_ez = GameObject.Find("EZReplayM_sParent");
            if (parent_ez != null)
            {
                for (int i = 0; i < parent_ez.transform.childCount; i++)
                {
                    var child = parent_ez.transform.GetChild(i);
                    var path_obj = child.GetComponent<PathObjectView>();
                    if (path_obj != null)
                    {
                        path_obj.ResetSelf();
                    }
                    var target_obj = child.GetComponent<TargetObjectView>();
                    if (target_obj != null)
                    {
                        target_obj.ResetSelf();
                    }
                }
            }
        }

        /// <summary>
        /// Pauses the replay and, for own non-tutorial replays being recorded, the recording too.
        /// </summary>
        public override void RP_PauseHandler(RP_Pause data)
        {
            base.RP_PauseHandler(data);
            EZReplayManager.get.pause();
            var is_tutorial = this.ReplayInfo.PlayFabId == "PogoTutorial";
            if (!is_tutorial && this.ReplayInfo.IsSelf && Everyplay.IsRecording())
            {
                Everyplay.PauseRecording();
            }
        }

        /// <summary>
        /// Resumes at LastSpeed and resumes a paused recording for own non-tutorial replays.
        /// </summary>
        public override void RP_ResumeHandler(RP_Resume data)
        {
            base.RP_ResumeHandler(data);
            EZReplayManager.get.play(LastSpeed, true);
            var is_tutorial = this.ReplayInfo.PlayFabId == "PogoTutorial";
            if (!is_tutorial && this.ReplayInfo.IsSelf && Everyplay.IsPaused())
            {
                Everyplay.ResumeRecording();
            }
        }

        /// <summary>
        /// Likes the replay through the "LikeRecord" cloud script. Status 0 stores the returned
        /// like count, status 2 counts as success without changing it, and anything else fails.
        /// </summary>
        public override void RP_LikeHandler(RP_Like data)
        {
            base.RP_LikeHandler(data);
            Publish(new PF_RunCloudScript()
            {
                ActionId = "LikeRecord",
                ParamsEncoded = JsonConvert.SerializeObject(new {
                        playfabId = this.ReplayInfo.PlayFabId,
                        stageId = this.ReplayInfo.StageId
                }),
                SuccessCallback = s =>
                {
                    var hash = JsonConvert.DeserializeObject<Hashtable>(s);
                    if (Convert.ToInt32(hash["status"]) == 0)
                    {
                        this.ReplayInfo.Like = Convert.ToInt32(hash["like"]);
                        data.Callback(RP_CommandStatus.Success);
                    }
                    else if (Convert.ToInt32(hash["status"]) == 2)
                    {
                        data.Callback(RP_CommandStatus.Success);
                    }
                    else
                    {
                        data.Callback(RP_CommandStatus.Failed);
                    }
                },
                FailureCallback = f =>
                {
                    sylalia.C.print(f, LogTag);
                    data.Callback(RP_CommandStatus.Failed);
                }
            });
        }

        /// <summary>
        /// Ends the session. It hides the intro, stops recording and clears isPlaying before
        /// disposing the timers, so a timer firing in between still does nothing.
        /// </summary>
        public override void RP_CloseHandler(RP_Close data)
        {
            base.RP_CloseHandler(data);

            if (preAnim != null)
            {
                preAnim.SetActive(false);
            }

            if (Everyplay.IsRecording())
            {
                Everyplay.StopRecording();
            }
            isLoading = false;
            isPlaying = false;
            if (delayPlayDisposable != null)
            {
                delayPlayDisposable.Dispose();
                delayPlayDisposable = null;
            }

            if (delay2PlayDisposable != null)
            {
                delay2PlayDisposable.Dispose();
                delay2PlayDisposable = null;
            }

            // Player replays refresh the main screen's two currency counters and the screen
            // itself, then restore the menu and map screens saved by RP_SetReplayBackScreen.
            if (!this.ReplayInfo.IsTutorialStage)
            {
                Publish(new RequestMenuScreenCommand
                {
                    ScreenType = typeof(MainScreenViewModel),
                    IsFixed = true
                });

                Publish(new RefreshMainScreenCTypeCommand()
                {
                    Type = RefreshMainScreenType.CD,
                });

                Publish(new RefreshMainScreenCTypeCommand()
                {
                    Type = RefreshMainScreenType.CG,
                });

                MenuSrv.GetMenuScreenViewModel(typeof(MainScreenViewModel)).RefreshScreenCmd.OnNext(new RefreshScreenCmdCommand() );

                var rd_hud_vm = (RecordHudScreenViewModel)MenuSrv.GetMenuScreenViewModel(typeof(RecordHudScreenViewModel));
                Publish(new RequestMenuScreenCommand
                {
                    ScreenType = rd_hud_vm.BackMenuScreenType
                });

                Publish(new RequestMapScreenCommand
                {
                    ScreenType = rd_hud_vm.BackMapScreenType
                });
            }
            else
            {
                // Tutorial replays closed from a won game go to the main screen with a leaderboard
                // refresh and then level select. The win panel and star command are added only if
                // the stage is not locked.
                if (GameController.GetGame().GameFlowState.Name == "Won")
                {
                    Publish(new RequestMenuScreenCommand
                    {
                        ScreenType = typeof(MainScreenViewModel),
                        IsFixed = true,
                        NeedRefreshLeaderBoard = true
                    });

                    if (GameController.GetGame().StageInfo.StageStatus != StageStatus.Locked)
                    {
                        Publish(new RequestLeaderBoardRightScreenCommand
                        {
                            ScreenType = typeof(WinScreenViewModel),
                            OpenType = 1,
                            NeedRefreshLeaderBoard = false
                        });

                        Publish(new GameHudStarToWinCommand());
                    }

                    Publish(new RequestMapScreenCommand
                    {
                        ScreenType = typeof(LevelSelectScreenViewModel)
                    });
                }
                else
                {
                    // Otherwise the game is put in replay mode and restarted, with the game HUD
                    // shown.
                    GameController.GetGame().ExecuteReplayMode(true);
                    GameController.GetGame().ExecuteRestartGame();
                    Publish(new RequestMenuScreenCommand
                    {
                        ScreenType = typeof(GameHudScreenViewModel),
                    });
                }
            }

            // A new mark makes any load still in flight discard its result; the replay system then
            // returns to live mode.
            recordRequestMark = Guid.NewGuid().ToString();
            EZReplayManager.get.stop();
            EZReplayManager.get.switchModeTo(ViewMode.LIVE);
            LastPlayCallback = null;

            MapSrv.ClearEZReplayParent();

            // Recording is checked again after the screen changes above.
            if (Everyplay.IsRecording())
            {
                Everyplay.StopRecording();
            }
        }

        /// <summary>
        /// The speed is always stored, but it is applied at once only while playing; otherwise it
        /// takes effect on the next play call.
        /// </summary>
        public override void RP_SetSpeedHandler(RP_SetSpeed data)
        {
            base.RP_SetSpeedHandler(data);
            LastSpeed = data.speed;
            if (EZReplayManager.get.getCurrentAction() == ActionMode.PLAY)
            {
                EZReplayManager.get.setReplaySpeed(LastSpeed);
            }
        }

        /// <summary>
        /// Disabling finds and caches the parent before hiding it; enabling uses only the cache. So
        /// false must come first, or true does nothing.
        /// </summary>
        public void SetEZReplayParentEnable(bool enable)
        {
            if (!enable)
            {
                EZReplayParent = GameObject.Find("EZReplayM_sParent");
                EZReplayParent.SetActive(false);
            }
            else
            {
                if (EZReplayParent != null)
                {
                    EZReplayParent.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Starts live recording only when the manager is in live mode and stopped, so a running
        /// replay or recording is not interrupted.
        /// </summary>
        public override void RP_StartRecordHandler(RP_StartRecord data)
        {
            base.RP_StartRecordHandler(data);
            var ezRep = EZReplayManager.get;
            if (ezRep.getCurrentMode() == ViewMode.LIVE && ezRep.getCurrentAction() == ActionMode.STOPPED)
            {
                EZReplayManager.get.record();
            }
        }

        /// <summary>
        /// Plays a tutorial replay loaded from bundled resources with the tutorial ball forced on.
        /// The ReplayInfo it builds has IsTutorialStage set, so RP_Close takes the tutorial branch.
        /// </summary>
        public override void RP_PlayForTutorialHandler(RP_PlayForTutorial data)
        {
            base.RP_PlayForTutorialHandler(data);
            GameRecordService.Instance.ForceTutorialBall = true;
            GameRecordService.levelNameInReplay = data.StageId.Replace("level", "Level");

            GameRecordService.Instance.overrideSkin = GizmoWood.StageId2Skin(data.StageId);

            bool need_pay = true;
            bool isPreTutorial = false;
            // The "tutorialstagereplay" bundle marks the free pre-tutorial: no payment, level name
            // prefixed with "T" (e.g. "Level_1" becomes "TLevel_1"), and IsPreTutorial passed on.
            if (data.AssetBundleId == "tutorialstagereplay")
            {
                need_pay = false;
                GameRecordService.levelNameInReplay = "T" + GameRecordService.levelNameInReplay;
                isPreTutorial = true;
            }

            ReplayInfo = new ReplayInfo
            {
                PlayFabId = "PogoTutorial",
                StageId = data.StageId,
                IsSelf = false,
                IsTutorialStage = true,
                IsNonFreeTutorial = need_pay
            };

            Publish(new R_LoadFromResource()
            {
                StageId = RecordService.ToRecordStageId(data.StageId),
                AssetBundleId = data.AssetBundleId,
                SuccessCallback = (string s) =>
                {
                    // Plays only for the current request; a stale load's replay parent is
                    // destroyed.
                    if (data.RequestMark == recordRequestMark)
                    {
                        Publish(new RP_PlayDirectly()
                        {
                            Callback = data.Callback,
                            IgnorePay = !need_pay,
                            IsPreTutorial = isPreTutorial
                        });
                    }
                    else
                    {
                        var parent_ez = GameObject.Find("EZReplayM_sParent");
                        Destroy(parent_ez);
                    }
                },
            });
        }
    }

    /// <summary>
    /// Receives replay UI commands for the record HUD.
    /// </summary>
    public class RecordPlayUIService : RecordPlayUIServiceBase
    {
        public RecordPlayUIService()
        {

        }


        public override void RPUI_CloseHandler(RPUI_Close data)
        {
            base.RPUI_CloseHandler(data);
        }

        /// <summary>
        /// Converts progress to HUD time as Percent times the recording length, e.g. 0.5 × 40 = 20.
        /// </summary>
        public override void RPUI_ProgressHandler(RPUI_Progress data)
        {
            base.RPUI_ProgressHandler(data);
            var rd_hud_vm = (RecordHudScreenViewModel)MenuService.Instance.GetMenuScreenViewModel(typeof(RecordHudScreenViewModel));
            rd_hud_vm.CureentTime = data.Percent * rd_hud_vm.RecortTime;
        }



    }
}
