using DarkTonic.MasterAudio;
using UnityEngine;
using uFrame.IOC;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine.SceneManagement;
using uFrame.MVVM;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PogoTools;
using sylalia;
using UniRx;
using GameDataEditor;

namespace RenleDor.AEX
{
    /// <summary>
    /// Every handler override in this class calls its DataServiceBase counterpart first. Results
    /// travel back through the SuccessCallback and FailureCallback carried on the command objects,
    /// not through return values.
    /// </summary>
    public class DataService : DataServiceBase
    {
        public const string LogTag = "Data Service";

        /// <summary>
        /// GetCompoundNeedPower, ResetExpireGiftTimeToZero, GetExpireGiftTime and the Facebook link
        /// callback read state through this static field instead of through this, so it must be
        /// assigned before they run.
        /// </summary>
        [Inject]
        public static DataService instance;    // 为了防止map打开后dataservice被置空, 所以使用静态化, DataService 不应该被设计为静态的

        [Inject]
        public PlayFabService PFSrv;

        [Inject]
        public RecordService RSrv;

        [Inject]
        public AchievementService ASrv;

        [Inject]
        public TimeService timeService;

        /// <summary>
        /// Returned by GetCurrentStageId when no stage has StageStatus 1.
        /// </summary>
        public readonly string FirstStageId = "level_001";
        public readonly int UserInfoCountPerStage;

        public static string[] PropSizeList = new string[] { "none", "small", "middle", "big" };

        /// <summary>
        /// Handle to the one-second timer queued by D_SaveHandler. A newer D_Save or
        /// CancelWaitingSave disposes it, so the queued save never fires. It is set to null when
        /// the queuing request carried callbacks.
        /// </summary>
        private ICancelable DSaveCanceller;
        /// <summary>
        /// Stage ids whose DynamoDB write after a win has not yet reported success. The list is
        /// mirrored as a JSON array in PlayerPrefs under "stage_info_score_loading_list", so it
        /// survives a restart. It is loaded lazily from there while still null, and entries leave
        /// it on a successful write or sync.
        /// </summary>
        public List<string> stage_info_score_loading_list;

        #region 数据存储字段

        // 本地文件存储
        public GeneralInfo GeneralInfo;                         // 客户端通用信息, 取自游戏资源包内, 通过 AssetBundleManager 获得

        // 玩家账户储存于 Player Combined Info, 以下信息对应于 PlayFab 的数据储存结构
        public List<StageInfo> StageInfoList;                   // 未通关, 已通关, 未解锁  的信息(对应于 PlayFabItemId.STAGE_INFO_DATA_VERSION)
        /// <summary>
        /// Incremented by every handler that changes stage progress locally (finish, clear,
        /// force-set). LoadToStageInfoList compares it with the cloud STAGE_INFO_DATA_VERSION to
        /// pick the data source. SaveToStageInfoList pushes stages only while it is ahead of that
        /// cloud value.
        /// </summary>
        public int StageInfoDataVersionOnLocal;                 // 记录于本地的关卡数据版本       
        public UserCommonInfo UserCommonInfo;                   // 用户通用信息, 取自 PlayFab 的 Player Combined Info
        public StoreInfo StoreInfo;
        public ExperienceData ExperienceData;
        /// <summary>
        /// Both tutorial counters are read from PlayerPrefs during D_Load, with a default of 0.
        /// </summary>
        public int collect_count_for_tutorial_hand;
        public int collect_game_tutorial_passed;
        public bool force_black_hole;
        public Dictionary<string, ExtraUserInfo> ExtraUserInfoDic;
        /// <summary>
        /// Stage numbers read from the ES2 file "replay_need_upload.txt" during D_Load, or an empty
        /// list when the file is absent. The file is deleted when a different PlayFab account logs
        /// in.
        /// </summary>
        public List<int> replay_need_upload;

        public int story_showed_times;
        public DBUserStatHistory stat_history;

        /// <summary>
        /// True while a diamond change request from SaveToUserCommonInfo is in flight. While it is
        /// set, later saves skip the currency part, because their delta would be computed against
        /// the same cached balance and sent a second time.
        /// </summary>
        public bool CurrencyValueUploading;
        /// <summary>
        /// The last user-data diff built by SaveToUserCommonInfo. When the next diff serializes to
        /// the same JSON, no PF_UpdateUserData is sent for it.
        /// </summary>
        public Dictionary<string, string> UserDataChangeDic;
        public DebugParams debugParams;

        #endregion


        #region 其他数据服务

        /// <summary>
        /// The screen roots are injected by name. RestartFullGame and CloseSceneForReplaceUser
        /// clear their Screens collections when tearing the scenes down.
        /// </summary>
        [Inject("MenuRoot")]
        public MenuRootViewModel MenuRoot;

        [Inject("MapRoot")]
        public MapRootViewModel MapRoot;

        [Inject("LevelManager")]
        public LevelManagerViewModel LevelManagerRoot;

        [Inject]
        public TimeService TSrv;

        [Inject]
        public MapService MapSrv;

        [Inject]
        public RecordService RecordSrv;

        [Inject]
        public S3Service S3Srv;

        [Inject]
        public RecordPlayService RecordPlaySrv;

        [Inject]
        public SceneFlowService SFSrv;


        // 不可输入参数 (推算得出)
        public bool AlreadyLoadToGeneralInfoFromLocal;
        public bool anim_need_a_tip_box;

        public GameObject bm001_go;
        public GameObject bm002_go;
        #endregion

        #region 数据服务属性
        /// <summary>
        /// Reads PFSrv.CachedPlayerInfo on every access, so it always reflects that service's
        /// current cache object.
        /// </summary>
        public PlayFab.ClientModels.GetPlayerCombinedInfoResult CachedPlayerInfo
        {
            get { return PFSrv.CachedPlayerInfo; }
        }

        /// <summary>
        /// Resolves a shell sprite from SnailSkinTable. Id -1 returns a fixed combined sprite from
        /// the "default" variant. An id missing from the table falls back to entry "0", so an
        /// unknown id shows that shell instead of failing. The chosen file_name_ui_shell gets the
        /// "Snail-" prefix and is loaded from the "Artworks" variant of the guiimages bundle.
        /// Example: id 3 with file_name_ui_shell "Red" loads "Snail-Red".
        /// </summary>
        public Sprite GetShellSkinImageWithShellID(int id)
        {
            if (id == -1)
            {
                return AssetBundleManager.GetAssetByType("guiimages", string.Format("{0}{1}", "Snail-", "Snail_All"), 
                    typeof(Sprite), "default") as Sprite;
            }

            JToken jt_skin_id;
            string image_key = string.Empty;
            
            if (GeneralInfo.SnailSkinTable.TryGetValue(id.ToString(), out jt_skin_id))
            {
                image_key = GeneralInfo.SnailSkinTable[id.ToString()]["file_name_ui_shell"].Value<string>();
            }
            else
            {
                image_key = GeneralInfo.SnailSkinTable["0"]["file_name_ui_shell"].Value<string>();
            }
            return AssetBundleManager.GetAssetByType("guiimages", "Snail-" + image_key, 
                typeof(Sprite), "Artworks") as Sprite;
        }

        /// <summary>
        /// Same naming rule as GetShellSkinImageWithShellID, but without its fallback: the id must
        /// be a key of SnailSkinTable. Id -1 yields an empty string instead of a name.
        /// </summary>
        public string GetShellSkinImageNameWithShellID(int id)
        {
            if (id == -1)
            {
                return string.Empty;
            }
            return "Snail-" + GeneralInfo.SnailSkinTable[id.ToString()]["file_name_ui_shell"].Value<string>();
        }
        /// <summary>
        /// Map-screen icon for a shell: the file_name_ui_map value with the "GameHudScreenPanel-"
        /// prefix, from the "default" variant. The id must be a key of SnailSkinTable.
        /// </summary>
        public Sprite GetShellMapImageWithShellID(int id)
        {
            string ui_map = GeneralInfo.SnailSkinTable[id.ToString()]["file_name_ui_map"].Value<string>();
            return AssetBundleManager.GetAssetByType("guiimages", "GameHudScreenPanel-" + ui_map, 
                typeof(Sprite), "default") as Sprite;
        }
        /// <summary>
        /// In-game prefab for a shell, loaded from the guicanvas bundle by its file_in_game name.
        /// The id must be a key of SnailSkinTable.
        /// </summary>
        public GameObject GetShellBallPrefabWithShellID(int id)
        {
            string prefab_name = GeneralInfo.SnailSkinTable[id.ToString()]["file_in_game"].Value<string>();
            return AssetBundleManager.GetAssetByType("guicanvas", prefab_name, 
                typeof(GameObject), "default") as GameObject;
        }

        /// <summary>
        /// Returns the Spine SkeletonDataAsset named by the file_name_sk field of the shell's
        /// SnailSkinTable entry.
        /// </summary>
        public SkeletonDataAsset GetShellInitialSkinNameWithShellID(int id)
        {
            string sdaab_name = GeneralInfo.SnailSkinTable[id.ToString()]["file_name_sk"].Value<string>();
            return AssetBundleManager.GetSpineSkeletonData(sdaab_name);
        }

        /// <summary>
        /// Maps a compound slot index to its energy cost in GamePropsDic: 0 reads "ticket", 1 reads
        /// "infinite", 2 reads "explorer", and any other index costs 0. GetARemainTime,
        /// GetBRemainTime and GetCRemainTime read need_second from the same three keys, in the same
        /// order.
        /// </summary>
        public int GetCompoundNeedPower(int id)
        {
            switch (id)
            {
                case 0:
                    return DataService.instance.GeneralInfo.GamePropsDic["ticket"]["need_energy"].Value<int>();
                case 1:
                    return DataService.instance.GeneralInfo.GamePropsDic["infinite"]["need_energy"].Value<int>();
                case 2:
                    return DataService.instance.GeneralInfo.GamePropsDic["explorer"]["need_energy"].Value<int>();
                default:
                    return 0;
            }
           
        }

        /// <summary>
        /// Looks up icon_name in SkillTable; the id must be a key there. An empty or null name
        /// becomes the sprite name "BK", so callers always receive a non-empty string.
        /// </summary>
        public string GetSkillSpriteNameWithShellID(int id)
        {
            string name = GeneralInfo.SkillTable[id.ToString()]["icon_name"].Value<string>();

            if (name == null || name == string.Empty)
            {
                return "BK";
            }
            return name;
        }

        /// <summary>
        /// Name priority is the linked Facebook name, then the PlayFab title display name, then the
        /// raw PlayFabId, skipping null or empty values.
        /// </summary>
        public string GetPlayerName()
        {          
            if (!string.IsNullOrEmpty(UserCommonInfo.FacebookName))
                return UserCommonInfo.FacebookName;
            if (!string.IsNullOrEmpty(UserCommonInfo.DisplayName))
                return UserCommonInfo.DisplayName;
            return UserCommonInfo.PlayFabId;
        }

        /// <summary>
        /// Same lookup as GetSkillSpriteNameWithShellID, but an empty icon name returns null
        /// instead of a fallback, so callers must handle a missing sprite.
        /// </summary>
        public Sprite GetSkillSpriteWithShellID(int id)
        {
            string name = GeneralInfo.SkillTable[id.ToString()]["icon_name"].Value<string>();
            if (name == null || name == string.Empty)
            {
                return null;
            }

            return AssetBundleManager.GetAssetByType("guiimages", name,
                typeof(Sprite), "default") as Sprite;
        }

        /// <summary>
        /// Prefixes the id, so "abc123" gives "User-abc123".
        /// </summary>
        public static string MakeDisplayName(string playFabId)
        {
            return "User-" + playFabId;
        }

        /// <summary>
        /// Keeps publishing R_FixUpload with StageId -1 as a chain. Each success resets the shared
        /// RecordService.fix_upload_fail_count and calls this method again; each failure increments
        /// the counter and also calls again. The guard stops only once the counter passes 10, so
        /// starting from 0 it takes eleven failures in a row to end the chain. Any success restarts
        /// the count.
        /// </summary>
        public void FixUpload()
        {
            if (RecordService.fix_upload_fail_count > 10)
            {
                return;
            }
            var r2 = new R_FixUpload();
            r2.StageId = -1;

            r2.SuccessCallback = s =>
            {
                RecordService.fix_upload_fail_count = 0;
                Debug.Log("Fix Replay Success!");
                this.FixUpload();
            };

            r2.FailureCallback = f =>
            {
                RecordService.fix_upload_fail_count += 1;
                Debug.Log("Fix Replay Failed!");
                this.FixUpload();
            };
            this.Publish(r2);
        }

        /// <summary>
        /// Decides whether ads are blocked for this install. ADBlockedVersion and ADBlockedBuild
        /// each hold a JSON array of strings inside MiscTable. A match on Application.version
        /// counts only if ADBlockedVersionEnable is "true", and a match on
        /// BuildNumberReader.BuildNumber only if ADBlockedBuildEnable is "true"; the flags compare
        /// case-insensitively. Example: ADBlockedVersion "[\"1.3.0\"]" with version 1.3.0 and flag
        /// "True" gives true.
        /// </summary>
        private bool GetBlockedAds()
        {
            string bu = GeneralInfo.MiscTable["ADBlockedVersion"]["v0"].Value<string>();
            List<string> bul = JsonConvert.DeserializeObject<List<string>>(bu);
            if (bul.Contains(UnityEngine.Application.version))
            {
                if (GeneralInfo.MiscTable["ADBlockedVersionEnable"]["v0"].Value<string>().ToLower() == "true")
                {
                    return true;
                }

            }
            string build_bu = GeneralInfo.MiscTable["ADBlockedBuild"]["v0"].Value<string>();
            List<string> build_bul = JsonConvert.DeserializeObject<List<string>>(build_bu);
            if (build_bul.Contains(BuildNumberReader.BuildNumber))
            {
                if (GeneralInfo.MiscTable["ADBlockedBuildEnable"]["v0"].Value<string>().ToLower() == "true")
                {
                    return true;
                }

            }
            return false;
        }

        /// <summary>
        /// Loads everything for the logged-in account. In fake mode it fills from local data only
        /// and succeeds at once. Otherwise it publishes PF_Go; on success it waits one second,
        /// loads GeneralInfo, the ad-block flag and UserCommonInfo in that order, starts FixUpload,
        /// and loads StageInfoList once the GDE data is initialized. The caller's SuccessCallback
        /// fires from LoadToStageInfoList_SuccessCallback, and only after
        /// LoadToGeneralInfoFromLocal has also run. FailureCallback fires on a PF_Go or stage-load
        /// failure.
        /// </summary>
        public override void D_LoadHandler(D_Load data)
        {
            base.D_LoadHandler(data);

            // Cleared here so the polling in LoadToStageInfoList_SuccessCallback waits for a fresh
            // LoadToGeneralInfoFromLocal for this load, instead of seeing the flag left by an
            // earlier load.
            AlreadyLoadToGeneralInfoFromLocal = false;
            CancelWaitingSave();

            // In fake mode LoadToGeneralInfo and LoadToUserCommonInfo return at once.
            // LoadToStageInfoList builds the list from the bundled asset and calls its success
            // action synchronously, so that method never invokes the failure action given here.
            if (PFSrv.FakePlayFab)
            {
                LoadToGeneralInfo();
                LoadToUserCommonInfo();
                LoadToStageInfoList(
                    () =>
                    {
                        data.SuccessCallback.Invoke("#Fake PlayFab#");
                    }, 
                    () =>
                    {
                        data.FailureCallback.Invoke("不应该进入此处");
                    }
                );
                return;
            }

            // Emptied before the PlayFab request, so no entries from an earlier load remain.
            instance.ExtraUserInfoDic = new Dictionary<string, ExtraUserInfo>();
            var gGamedata = new PF_Go();
            gGamedata.SuccessCallback = delegate(string s)
            {
                // story_showed_times comes from PlayerPrefs with a default of 0;
                // MiscUserDataManager loads its own data next.
                story_showed_times = PlayerPrefs.GetInt("story_showed_times", 0);
                MiscUserDataManager.Instance.Load();
                // Records whether this login came through Facebook (1) or not (0). The QA helpers
                // LinkFacebook, UnlinkFacebook and ReLoginWithFacebook write the same key.
                // LoadToStageInfoList keeps it when it wipes PlayerPrefs for a new account.
                if (PFSrv.CurrentLoginPathway == LoginPathway.Facebook)
                {
                    PlayerPrefs.SetInt(PlayerPrefId.FACEBOOK_LOGIN_PATH_PRIORITY, 1);
                }
                else
                {
                    PlayerPrefs.SetInt(PlayerPrefId.FACEBOOK_LOGIN_PATH_PRIORITY, 0);
                }

                // Everything below runs one second after PF_Go succeeds, on a UniRx timer, so
                // D_Load never completes synchronously on the PlayFab path.
                Observable.Timer(TimeSpan.FromSeconds(1)).Subscribe(debug_delay =>
                {
                    LoadToGeneralInfo();
                
                    // Must follow LoadToGeneralInfo, which fills the MiscTable that GetBlockedAds
                    // reads.
                    this.GeneralInfo.BlockedAds = GetBlockedAds();

                    // Depends on LoadToGeneralInfo having run. GetCPCreatePeriod reads MiscTable
                    // and FriendPhysicalTable, and ExperienceData.CalcUpgrade needs the
                    // ExperienceData that LoadToGeneralInfo creates and fills with grade info.
                    LoadToUserCommonInfo();

                    MiscUserDataManager.Instance.LoadFromUserCommonData();

                    collect_count_for_tutorial_hand = PlayerPrefs.GetInt("collect_count_for_tutorial_hand", 0);

                    collect_game_tutorial_passed = PlayerPrefs.GetInt("collect_game_tutorial_passed", 0);

                    // A missing file gives an empty list, so replay_need_upload is never null
                    // after this step.
                    if (ES2.Exists("replay_need_upload.txt"))
                    {

                        replay_need_upload = ES2.LoadList<int>("replay_need_upload.txt");
                    }
                    else
                    {
                        replay_need_upload = new List<int>();
                    }

                    // Starts the R_FixUpload chain before stage loading; stage loading does not
                    // wait for it.
                    this.FixUpload();
                
                    // initGDE_finished is a reactive flag. When it is already true, the stages
                    // load now. Otherwise the subscription waits for the first true value,
                    // disposes itself through idc so the load runs only once, and then loads.
                    if (LevelLoaderService.Instance.initGDE_finished.Value)
                    {
                        this.LoadToStageInfoList(
                            () =>
                            {
                                LoadToStageInfoList_SuccessCallback(data);
                            },
                            () =>
                            {
                                LoadToStageInfoList_FailedCallback(data);
                            }
                        );
                    }
                    else
                    {
                        CompositeDisposable idc = new CompositeDisposable();
                        LevelLoaderService.Instance.initGDE_finished.Subscribe((value) =>
                        { 
                            if (value)
                            {
                                idc.Dispose();
                                this.LoadToStageInfoList(
                                    () =>
                                    {
                                        LoadToStageInfoList_SuccessCallback(data);
                                    },
                                    () =>
                                    {
                                        LoadToStageInfoList_FailedCallback(data);
                                    }
                                );
                            }
                        }).AddTo(idc);
                    }
                });
            };
            // PF_Go failed: shows a network error notice with LastTime 60 and passes the failure
            // text to the caller.
            gGamedata.FailureCallback = delegate(string failStr)
            {
                this.Publish(new Noti_PostNotification()
                {
                    Content = I2.Loc.ScriptLocalization.Get("Noti/LOC_Noti_Network_Err"),
                    LastTime = 60
                });
                data.FailureCallback.Invoke(failStr);
            };
            this.Publish(gGamedata);
        }

        /// <summary>
        /// Polls every 0.5 seconds until AlreadyLoadToGeneralInfoFromLocal is true; TakeWhile then
        /// completes the sequence, and the completion handler finishes the load. Even when the flag
        /// is already set, completion comes at the first tick, about 0.5 seconds later. The
        /// subscription is tied to this component's GameObject, so destroying it ends the wait
        /// without either callback running.
        /// </summary>
        private void LoadToStageInfoList_SuccessCallback(D_Load data)
        {
            Observable.Interval(TimeSpan.FromSeconds(0.5))
                .TakeWhile(_ => !AlreadyLoadToGeneralInfoFromLocal)
                .Subscribe(_ =>
                {

                }, () =>
                {

                    // Completion only comes from TakeWhile seeing the flag set, so this condition
                    // holds whenever the handler runs.
                    if (AlreadyLoadToGeneralInfoFromLocal)
                    {
                        // The task, snail-bubble and black-hole managers are started only here,
                        // after both the PlayFab user data and the local tables are in place.
                        Publish(new TaskServiceInitialize());
                        SnailBubbleManager.Instance.Init();
                        BlackHoleDataManager.Instance.BlackHoleDataManagerInitialize();

                        // The three branches differ in notice length and timing. A newly created
                        // account and a normal login show the initializing notice with LastTime
                        // 60, a relogin with LastTime 1. Only the normal login delays the success
                        // callback, by 0.3 seconds; the other two report success at once.
                        if (this.PFSrv.IsNewlyCreated)
                        {
                            Publish(new Noti_PostNotification()
                            {
                                Content = I2.Loc.ScriptLocalization.Get("Noti/LOC_Noti_Initializing"),
                                LastTime = 60
                            });
                            data.SuccessCallback.Invoke("获取关卡数据成功");
                        }
                        else if (this.PFSrv.isRelogin)
                        {
                            Publish(new Noti_PostNotification()
                            {
                                Content = I2.Loc.ScriptLocalization.Get("Noti/LOC_Noti_Initializing"),
                                LastTime = 1
                            });
                            data.SuccessCallback.Invoke("获取关卡数据成功, relogin 成功");
                        }
                        else
                        {
                            Publish(new Noti_PostNotification()
                            {
                                Content = I2.Loc.ScriptLocalization.Get("Noti/LOC_Noti_Initializing"),
                                LastTime = 60
                            });
                            Observable.Timer(TimeSpan.FromSeconds(0.3f)).Subscribe(l =>
                            {
                                data.SuccessCallback.Invoke("获取关卡数据成功");
                            });
                        }

                    }

                }).AddTo(gameObject);
        }
        /// <summary>
        /// Stage loading failed: shows a network error notice with LastTime 999 and no start delay,
        /// reports the failure, then sets NotificationService.error_already.
        /// </summary>
        private void LoadToStageInfoList_FailedCallback(D_Load data)
        {
            Publish(new Noti_PostNotification()
            {
                Content = I2.Loc.ScriptLocalization.Get("Noti/LOC_Noti_Network_Err"),
                LastTime = 999,
                StartDelayTime = 0
            });
            data.FailureCallback.Invoke("获取关卡数据时失败");
            NotificationService.error_already = true;
        }

        // 重新 Load (更换帐号) 前取消尚未执行的 D_Save, 以免把旧帐号的数据存到新登录的帐号上
        public void CancelWaitingSave()
        {
            if (DSaveCanceller != null) DSaveCanceller.Dispose();
        }

        /// <summary>
        /// Debounces saves by one second. A new D_Save disposes the pending timer of the previous
        /// one, so a burst collapses into one upload of the latest state, and the disposed
        /// request's callbacks never run. Example: callback-less D_Save at 0 s, 0.4 s and 0.7 s
        /// produce a single SaveToUserCommonInfo call at about 1.7 s. The upload itself is built by
        /// SaveToUserCommonInfo inside a PlayFabChangeGroup.
        /// </summary>
        public override void D_SaveHandler(D_Save data)
        {
            base.D_SaveHandler(data);
            if (DSaveCanceller != null && !DSaveCanceller.IsDisposed)
            {
                Debug.Log("override d_save()");
                DSaveCanceller.Dispose();
            }
            DSaveCanceller = (ICancelable)Observable.Timer(TimeSpan.FromSeconds(1)).Subscribe(_ =>
            {
                // The group starts at zero. SaveToUserCommonInfo raises itemCount once for each
                // request it publishes, so the group reports when every published request has
                // answered.
                var changeGroup = new PlayFabChangeGroup(this);
                changeGroup.itemCount = 0;
                changeGroup.currentCount = 0;
                // Null callbacks become log-only actions, so PlayFabChangeGroup can invoke them
                // unconditionally.
                changeGroup.successCallback = data.SuccessCallback ?? (s => Debug.Log("Ignore Success Callback: " + s));
                changeGroup.failureCallback = data.FailureCallback ?? (s => Debug.Log("Ignore Failure Callback: " + s));

                SaveToUserCommonInfo(changeGroup);

                // No request was published, so no answer would ever reach the group; success is
                // reported directly.
                if (changeGroup.itemCount == 0)
                    changeGroup.successCallback("Nothing to save.");
            });
            // When the request carries callbacks, its timer still runs but the handle is dropped.
            // A later D_Save or CancelWaitingSave therefore cannot cancel it, and its caller is
            // always answered. Only callback-less saves can be replaced by a later one.
            if
            (data.SuccessCallback != null || data.FailureCallback != null)
                DSaveCanceller = null;
        }

        /// <summary>
        /// Applies a won stage; a loss changes nothing. The new result is ranked among the stored
        /// records, the list is trimmed and stored, the stage becomes passed, the next stage
        /// unlocks, and star and S-level bests update. Everything is then mirrored to PlayerPrefs
        /// and written to DynamoDB. The command's callbacks are wired to the final statistics
        /// upload, except that a version limit fails the command instead.
        /// </summary>
        public override void D_FinishStageHandler(D_FinishStage data)
        {
            base.D_FinishStageHandler(data);

            if (!data.IsWin) { return; }

            String StageId = data.StageId;

            // ++ 本地数据指针
            StageInfoDataVersionOnLocal++;

            // The stage id must occur exactly once in StageInfoList: SingleOrDefault throws on
            // duplicates and gives null when it is missing. The idx field is the position inside
            // the one-element filtered sequence, so it is always 0 and not the list index.
            IEnumerable<StageInfo> _s1 = StageInfoList.Where(si => si.StageId == StageId);
            var _s2 = _s1.Select((si, idx) => new { si = si, idx = idx });
            var res1 = _s2.SingleOrDefault();

            StageInfo stageInfo = res1.si;

            stageInfo.UserLocation = this.UserCommonInfo.Location;
            stageInfo.UserStatInfoList.Add(data.UserStageStatInfo);
            // Highest CurrentScore first, by subtracting scores: with 300 and 500 stored, b - a
            // puts 500 ahead.
            stageInfo.UserStatInfoList.Sort((a, b) =>
            {
                return b.CurrentScore - a.CurrentScore;
            });

            // Rank of the new result after sorting; 0 means a new best. Example: stored [500, 300]
            // and a new 400 give index 1.
            int userStatInfo_idx = stageInfo.UserStatInfoList.IndexOf(data.UserStageStatInfo);

            // 更新历史最高分
            if (data.ConfirmHighScoreCallback != null)
            {
                // StageStatus still holds the value from before this win (it is set to 2 further
                // down). task_006 therefore counts only replays of an already passed stage, and
                // only when the caller supplied ConfirmHighScoreCallback.
                if (stageInfo.StageStatus == 2)
                {
                    TaskManager.Instance.IncreaseTaskValue("task_006", 1);
                }

                data.ConfirmHighScoreCallback(userStatInfo_idx);
            }

            // 更新统计数据
            int thresholdSize = GeneralInfo.MiscTable["UserStatCountPerStage"]["v0"].Value<int>();
            if (stageInfo.UserStatInfoList.Count > thresholdSize)
            {
                stageInfo.UserStatInfoList.RemoveRange(thresholdSize, stageInfo.UserStatInfoList.Count - thresholdSize);
            }
            string userStageListJson = JsonConvert.SerializeObject(stageInfo.UserStatInfoList);
            // The trimmed list is stored as JSON under the per-stage stat key;
            // LoadToStageInfoList_SubProc reads the same key when loading locally.
            PlayerPrefs.SetString(string.Format(PlayFabItemId.XXX_USER_STAT_INFO_LIST, StageId), userStageListJson);

            // Stage ids have the form "level_NNN", and StageInfoList is indexed by number minus
            // one: "level_012" gives current index 11 and next index 12.
            int currentStage_idx = int.Parse(res1.si.StageId.Split('_')[1]) - 1;
            int nextStage_idx = currentStage_idx + 1;
            stageInfo.IsNew = false;
            // cloudSaved false marks the stage as not yet synced; SaveToStageInfoList pushes
            // unsynced stages that have records.
            stageInfo.cloudSaved = false;

            // 通过本关
            stageInfo.StageStatus = 2;

            //一次画成统计
            if (stageInfo.DrawNumber == 0 || stageInfo.DrawNumber > data.UserStageStatInfo.DrawNumber)
            {
                stageInfo.DrawNumber = data.UserStageStatInfo.DrawNumber;
                this.UserCommonInfo.OneDrawLevelCount = GetOneDrawLevelsCount();

                var a011 = new Achievement_SetValueCommand();
                a011.AchievementID = "a011";
                a011.Value = this.UserCommonInfo.OneDrawLevelCount;
                a011.IsGetMax = true;
                Publish(a011);
            }

            // 如果不是通关最后一关则解锁下一关
            if (nextStage_idx <= StageInfoList.Count - 1)
            {
                StageInfo stageInfo2 = StageInfoList[nextStage_idx];


                //解锁下一关
                if (StageInfoList[nextStage_idx].StageStatus == 0)
                {
                    ReplayAdsLockCD.My.StagePassed();
                    SnailBubbleManager.Instance.AlreadyShowedIdThisLaunch.Remove("sb_16");
                }

                // 尚未通关下一关
                if (StageInfoList[nextStage_idx].StageStatus != 2)
                {
                    TaskManager.Instance.IncreaseTaskValue("task_003", 1);
                    stageInfo2.IsNew = true;
                    stageInfo2.StageStatus = 1;
                    PlayerPrefs.SetInt(string.Format(PlayFabItemId.XXX_STATE_STATUS, stageInfo2.StageId), stageInfo2.StageStatus);
                    PlayerPrefs.SetInt(string.Format(PlayFabItemId.XXX_STATE_IS_NEW, stageInfo2.StageId), stageInfo2.IsNew ? 1 : 0);
                    // The unlocked stage becomes current; the next save uploads it as
                    // CURRENT_STAGE_ID.
                    this.UserCommonInfo.currentStageId = stageInfo2.StageId;

                    // set dynamoDB
                    var setStageInfo2 = new DynamoDB_SetStageInfo();
                    setStageInfo2.PlayFabId = this.UserCommonInfo.PlayFabId;
                    setStageInfo2.StageInfo = stageInfo2;
                    setStageInfo2.SuccessCallback = s => Debug.Log(s);  
                    setStageInfo2.FailureCallback = s => Debug.Log(s);                    
                    Publish(setStageInfo2);

                }
            }

            //Star
            if (data.UserStageStatInfo.CurrentStar > stageInfo.MaxStar)
            {
                int addStar = data.UserStageStatInfo.CurrentStar - stageInfo.MaxStar;
                TaskManager.Instance.IncreaseTaskValue("task_007", addStar);
                stageInfo.MaxStar = data.UserStageStatInfo.CurrentStar;
            }

            // Level
            if (data.UserStageStatInfo.SLevel > stageInfo.MaxSLevel)
            {
                stageInfo.MaxSLevel = data.UserStageStatInfo.SLevel;

                var a = new Achievement_SetValueCommand();
                a.AchievementID = "a022";
                a.Value = this.GetTotalSPlusCount();
                a.IsGetMax = true;
                Publish(a);
            }

            // Persists the version bump and every changed field of this stage, so a later local
            // load rebuilds the same state.
            PlayerPrefs.SetInt(PlayFabItemId.STAGE_INFO_DATA_VERSION, StageInfoDataVersionOnLocal);
            PlayerPrefs.SetInt(string.Format(PlayFabItemId.XXX_STATE_STATUS, StageId), stageInfo.StageStatus);
            PlayerPrefs.SetInt(string.Format(PlayFabItemId.XXX_STATE_IS_NEW, StageId), stageInfo.IsNew ? 1 : 0);
            PlayerPrefs.SetInt(string.Format(PlayerPrefId.XXX_CLOUD_SAVED, StageId), stageInfo.cloudSaved ? 1 : 0);
            PlayerPrefs.SetInt(string.Format(PlayFabItemId.XXX_STATE_DRAW_NUMBER, StageId), stageInfo.DrawNumber);
            PlayerPrefs.SetInt(string.Format(PlayFabItemId.XXX_STAGE_MAX_STAR, StageId), stageInfo.MaxStar);
            PlayerPrefs.SetInt(string.Format(PlayFabItemId.XXX_STAGE_MAX_SLEVEL, StageId), stageInfo.MaxSLevel);
            PlayerPrefs.SetString(string.Format(PlayFabItemId.XXX_USER_LOCATION, StageId), stageInfo.UserLocation.ToString());

            // Re-reads the persisted list before appending, so the stored copy stays
            // authoritative. A stage won twice before its write confirms is listed twice, and each
            // confirmation removes one entry.
            stage_info_score_loading_list = JsonConvert.DeserializeObject<List<string>>(PlayerPrefs.GetString("stage_info_score_loading_list", "[]"));
            stage_info_score_loading_list.Add(stageInfo.StageId);
            PlayerPrefs.SetString("stage_info_score_loading_list", JsonConvert.SerializeObject(stage_info_score_loading_list));

            var setStageInfo = new DynamoDB_SetStageInfo();
            setStageInfo.PlayFabId = this.UserCommonInfo.PlayFabId;
            setStageInfo.StageInfo = stageInfo;
            // A confirmed write takes the stage off the pending list, stores the list again, and
            // lets SyncStageInfo retry whatever is still pending. A failure only logs and leaves
            // the entry for a later sync.
            setStageInfo.SuccessCallback = s =>
            {
                Debug.Log(s);
                stage_info_score_loading_list.Remove(stageInfo.StageId);
                PlayerPrefs.SetString("stage_info_score_loading_list", JsonConvert.SerializeObject(stage_info_score_loading_list));
                this.SyncStageInfo();
            };
            setStageInfo.FailureCallback = s => Debug.Log(s);
            Publish(setStageInfo);

            // Checked after all local and DynamoDB work, so an outdated client keeps its progress.
            // Only the leaderboard statistic is withheld, and the command fails.
            if (this.BeStatisitcsLimited())
            {
                this.Publish(new Noti_PostNotification()
                    {
                        Content = "Need a new version to update user data"
                    });
                data.FailureCallback.Invoke("版本被限制同步,请升级最新的游戏版本");
                return;
            }

            // 推送统计数据,与游戏流程无关了
            if (
                stageInfo.UserStatInfoList != null 
                && stageInfo.UserStatInfoList.Count > 0
               )
            {
                var updateStat = new PF_UpdateUserStatistics();
                updateStat.Data = new Dictionary<string, int>();
                updateStat.Data.Add(string.Format(PlayFabItemId.XXX_USER_STAT_SCORE, StageId),
                    stageInfo.UserStatInfoList[0].CurrentScore);
                updateStat.SuccessCallback = data.SuccessCallback;
                updateStat.FailureCallback = data.FailureCallback;
                Publish(updateStat);
            }


        }

        /// <summary>
        /// Loads the pending list from PlayerPrefs if needed, removes one occurrence of the id, and
        /// rewrites the stored JSON only when something was removed.
        /// </summary>
        public void remove_stage_info_score_item(string stage_id)
        {
            if (stage_info_score_loading_list == null)
                stage_info_score_loading_list = JsonConvert.DeserializeObject<List<string>>(PlayerPrefs.GetString("stage_info_score_loading_list", "[]"));
            if (stage_info_score_loading_list.Remove(stage_id))
                PlayerPrefs.SetString("stage_info_score_loading_list", JsonConvert.SerializeObject(stage_info_score_loading_list));
        }

        /// <summary>
        /// Retries every pending stage. The list is copied first, so removals made by success
        /// callbacks do not shift the indices the timer reads. One D_SyncLocalStageInfo is
        /// published per second. Example: two pending ids publish at about 1 s and 2 s; an empty
        /// list publishes nothing.
        /// </summary>
        public void SyncStageInfo()
        {
            var str = string.Empty;
            if (stage_info_score_loading_list == null)
            {
                str = PlayerPrefs.GetString("stage_info_score_loading_list", "[]");
                stage_info_score_loading_list = JsonConvert.DeserializeObject<List<string>>(str);
            }

            Debug.Log("Do SyncStageInfo: " + str);

            List<string> pending_stage_ids = stage_info_score_loading_list.ToList();
            Observable.Interval(TimeSpan.FromSeconds(1)).Take(pending_stage_ids.Count).Subscribe(i =>
                {
                    String stage_id = pending_stage_ids[(int)i];
                    var d_sync = new D_SyncLocalStageInfo();

                    d_sync.StageId = stage_id;

                    d_sync.SuccessCallback = s => {
                        Debug.Log("D_SyncLocalStageInfo success!");
                        this.remove_stage_info_score_item(stage_id);
                    };
                    d_sync.FailureCallback = f => Debug.Log("D_SyncLocalStageInfo fail: " + f);
                    Publish(d_sync);
                }
            );
        }

        /// <summary>
        /// Resets one stage to open with no records, zero draws, and zero stars and S-level, and
        /// mirrors that to PlayerPrefs, deleting the stored stat list. It then publishes three
        /// remote updates: a D_Save, a zero leaderboard statistic, and the DynamoDB stage record.
        /// The caller hears once, after all three have answered.
        /// </summary>
        public override void D_ClearStageHandler(D_ClearStage data)
        {
            base.D_ClearStageHandler(data);

            // 本地数据指针递增
            StageInfoDataVersionOnLocal++;

            String StageId = data.StageId;

            IEnumerable<StageInfo> _s1 = StageInfoList.Where(si => si.StageId == StageId);
            var _s2 = _s1.Select((si, idx) => new { si = si, idx = idx });
            var res1 = _s2.SingleOrDefault();

            StageInfo stageInfo = res1.si;
            stageInfo.cloudSaved = false;
            stageInfo.StageStatus = 1;
            stageInfo.UserStatInfoList = new List<UserStageStatInfo>();
            stageInfo.DrawNumber = 0;
            stageInfo.MaxSLevel = 0;
            stageInfo.MaxStar = 0;

            // 删除本地存储数据, 其中包含关卡成绩信息



            PlayerPrefs.SetInt(PlayFabItemId.STAGE_INFO_DATA_VERSION, StageInfoDataVersionOnLocal);
            PlayerPrefs.DeleteKey(string.Format(PlayFabItemId.XXX_USER_STAT_INFO_LIST, StageId));
            PlayerPrefs.SetInt(string.Format(PlayFabItemId.XXX_STATE_STATUS, StageId), stageInfo.StageStatus);
            PlayerPrefs.SetInt(string.Format(PlayFabItemId.XXX_STATE_IS_NEW, StageId), stageInfo.IsNew ? 1 : 0);
            PlayerPrefs.SetInt(string.Format(PlayerPrefId.XXX_CLOUD_SAVED, StageId), stageInfo.cloudSaved ? 1 : 0);
            PlayerPrefs.SetInt(string.Format(PlayFabItemId.XXX_STATE_DRAW_NUMBER, StageId), stageInfo.DrawNumber);
            PlayerPrefs.SetInt(string.Format(PlayFabItemId.XXX_STAGE_MAX_STAR, StageId), stageInfo.MaxStar);
            PlayerPrefs.SetInt(string.Format(PlayFabItemId.XXX_STAGE_MAX_SLEVEL, StageId), stageInfo.MaxSLevel);
            PlayerPrefs.SetString(string.Format(PlayFabItemId.XXX_USER_LOCATION, StageId), stageInfo.UserLocation.ToString());

            // 检查各个数据是否已经完成同步,
            var changeGroup = new PlayFabChangeGroup(this);
            // Must equal the number of requests published below; PlayFabChangeGroup reports when
            // currentCount reaches it.
            changeGroup.itemCount = 3;
            changeGroup.currentCount = 0;
            changeGroup.successCallback = data.SuccessCallback ?? (s => Debug.Log("Ignore Success Callback: " + s));
            changeGroup.failureCallback = data.FailureCallback ?? (s => Debug.Log("Ignore Failure Callback: " + s));

            var d_save = new D_Save();
            // This D_Save carries callbacks, so D_SaveHandler keeps it out of reach of later saves
            // and it always answers the group.
            d_save.SuccessCallback = changeGroup.SuccessCallback;
            d_save.FailureCallback = changeGroup.ErrorCallback;
            Publish(d_save);

            var updateStat = new PF_UpdateUserStatistics();
            updateStat.Data = new Dictionary<string, int>();
            updateStat.Data.Add(string.Format(PlayFabItemId.XXX_USER_STAT_SCORE, StageId), 0);
            updateStat.SuccessCallback = changeGroup.SuccessCallback;
            updateStat.FailureCallback = changeGroup.ErrorCallback;
            Publish(updateStat);

            var setStageInfo = new DynamoDB_SetStageInfo();
            setStageInfo.StageInfo = stageInfo;
            setStageInfo.PlayFabId = this.UserCommonInfo.PlayFabId;
            setStageInfo.SuccessCallback = changeGroup.SuccessCallback;
            setStageInfo.FailureCallback = changeGroup.ErrorCallback;
            Publish(setStageInfo);
        }

        /// <summary>
        /// Resets progress around one target stage. Stages before the target become passed with
        /// their records kept. The target becomes open and later stages become locked; both have
        /// records and bests wiped and their score statistic set to 0. Example: target "level_003"
        /// in a five-stage list passes 1 and 2, opens 3, locks 4 and 5, and sends zero scores for
        /// 3, 4 and 5. A D_Save and one statistics update then answer the caller through a two-item
        /// group.
        /// </summary>
        public override void D_ForceSetCurrentStageHandler(D_ForceSetCurrentStage data)
        {
            base.D_ForceSetCurrentStageHandler(data);

            // 本地数据指针递增
            StageInfoDataVersionOnLocal++;

            // "level_003" gives 3. Ids are rebuilt below with three-digit padding, so every stage
            // from 1 to Count must exist under that form.
            int stageId = int.Parse(data.StageId.Split('_')[1]);

            Dictionary<string, int> changeDictionary = new Dictionary<string, int>();

            int i;
            for (i = 1; i <= StageInfoList.Count; i++)
            {
                string stage_id = string.Format("level_{0:000}", i);
                if (i < stageId)
                {
                    var res1 = StageInfoList.Where(si => si.StageId == stage_id).Select((si, idx) => new { si = si, idx = idx }).SingleOrDefault();

                    StageInfo stageInfo = res1.si;
                    stageInfo.cloudSaved = false;
                    stageInfo.StageStatus = 2;
                    string userStageListJson = JsonConvert.SerializeObject(stageInfo.UserStatInfoList);

                    PlayerPrefs.SetInt(PlayFabItemId.STAGE_INFO_DATA_VERSION, StageInfoDataVersionOnLocal);
                    PlayerPrefs.SetString(string.Format(PlayFabItemId.XXX_USER_STAT_INFO_LIST, stage_id), userStageListJson);
                    PlayerPrefs.SetInt(string.Format(PlayFabItemId.XXX_STATE_STATUS, stage_id), stageInfo.StageStatus);
                    PlayerPrefs.SetInt(string.Format(PlayFabItemId.XXX_STATE_IS_NEW, stage_id), stageInfo.IsNew ? 1 : 0);
                    PlayerPrefs.SetInt(string.Format(PlayerPrefId.XXX_CLOUD_SAVED, stage_id), stageInfo.cloudSaved ? 1 : 0);
                    PlayerPrefs.SetInt(string.Format(PlayFabItemId.XXX_STAGE_MAX_STAR, stage_id), stageInfo.MaxStar);
                    PlayerPrefs.SetInt(string.Format(PlayFabItemId.XXX_STAGE_MAX_SLEVEL, stage_id), stageInfo.MaxSLevel);
                }
                else if (i > stageId)
                {
                    var res1 = StageInfoList.Where(si => si.StageId == stage_id).Select((si, idx) => new { si = si, idx = idx }).SingleOrDefault();

                    StageInfo stageInfo = res1.si;
                    stageInfo.cloudSaved = false;
                    stageInfo.StageStatus = 0;
                    stageInfo.DrawNumber = 0;
                    stageInfo.MaxSLevel = 0;
                    stageInfo.MaxStar = 0;
                    stageInfo.MaxStep = 0;
                    stageInfo.UserStatInfoList = new List<UserStageStatInfo>();
                    changeDictionary.Add(string.Format(PlayFabItemId.XXX_USER_STAT_SCORE, stage_id), 0);

                    PlayerPrefs.SetInt(PlayFabItemId.STAGE_INFO_DATA_VERSION, StageInfoDataVersionOnLocal);
                    PlayerPrefs.DeleteKey(string.Format(PlayFabItemId.XXX_USER_STAT_INFO_LIST, stage_id));

                    PlayerPrefs.SetInt(string.Format(PlayFabItemId.XXX_STATE_STATUS, stage_id), stageInfo.StageStatus);
                    PlayerPrefs.SetInt(string.Format(PlayFabItemId.XXX_STATE_IS_NEW, stage_id), stageInfo.IsNew ? 1 : 0);
                    PlayerPrefs.SetInt(string.Format(PlayerPrefId.XXX_CLOUD_SAVED, stage_id), stageInfo.cloudSaved ? 1 : 0);
                    PlayerPrefs.SetInt(string.Format(PlayFabItemId.XXX_STAGE_MAX_STAR, stage_id), stageInfo.MaxStar);
                    PlayerPrefs.SetInt(string.Format(PlayFabItemId.XXX_STAGE_MAX_SLEVEL, stage_id), stageInfo.MaxSLevel);
                }
                else
                {
                    var res1 = StageInfoList.Where(si => si.StageId == stage_id).Select((si, idx) => new { si = si, idx = idx }).SingleOrDefault();

                    StageInfo stageInfo = res1.si;
                    stageInfo.cloudSaved = false;
                    stageInfo.StageStatus = 1;
                    stageInfo.DrawNumber = 0;
                    stageInfo.MaxSLevel = 0;
                    stageInfo.MaxStar = 0;
                    stageInfo.UserStatInfoList = new List<UserStageStatInfo>();
                    changeDictionary.Add(string.Format(PlayFabItemId.XXX_USER_STAT_SCORE, stage_id), 0);

                    PlayerPrefs.SetInt(PlayFabItemId.STAGE_INFO_DATA_VERSION, StageInfoDataVersionOnLocal);
                    PlayerPrefs.DeleteKey(string.Format(PlayFabItemId.XXX_USER_STAT_INFO_LIST, stage_id));

                    PlayerPrefs.SetInt(string.Format(PlayFabItemId.XXX_STATE_STATUS, stage_id), stageInfo.StageStatus);
                    PlayerPrefs.SetInt(string.Format(PlayFabItemId.XXX_STATE_IS_NEW, stage_id), stageInfo.IsNew ? 1 : 0);
                    PlayerPrefs.SetInt(string.Format(PlayerPrefId.XXX_CLOUD_SAVED, stage_id), stageInfo.cloudSaved ? 1 : 0);
                    PlayerPrefs.SetInt(string.Format(PlayFabItemId.XXX_STAGE_MAX_STAR, stage_id), stageInfo.MaxStar);
                    PlayerPrefs.SetInt(string.Format(PlayFabItemId.XXX_STAGE_MAX_SLEVEL, stage_id), stageInfo.MaxSLevel);
                }
            }

            // The target becomes current; the D_Save below uploads it.
            this.UserCommonInfo.currentStageId = data.StageId;

            // 检查各个数据是否已经完成同步,
            var changeGroup = new PlayFabChangeGroup(this);
            // Two requests follow: the D_Save and the statistics update.
            changeGroup.itemCount = 2;
            changeGroup.currentCount = 0;
            changeGroup.successCallback = data.SuccessCallback ?? (s => Debug.Log("Ignore Success Callback: " + s));
            changeGroup.failureCallback = data.FailureCallback ?? (s => Debug.Log("Ignore Failure Callback: " + s));

            var d_save = new D_Save();
            d_save.SuccessCallback = changeGroup.SuccessCallback;
            d_save.FailureCallback = changeGroup.ErrorCallback;
            Publish(d_save);

            var updateStat = new PF_UpdateUserStatistics();
            updateStat.Data = changeDictionary;
            updateStat.SuccessCallback = changeGroup.SuccessCallback;
            updateStat.FailureCallback = changeGroup.ErrorCallback;
            Publish(updateStat);
        }

        /// <summary>
        /// Adds the delta locally, then sends the difference between the new local balance and the
        /// cached server balance rather than data.Count. Earlier local changes that never reached
        /// the server therefore travel with it. Example: server 10 and local 12 with a delta of -1
        /// make local 11 and send +1. Caller callbacks are optional.
        /// </summary>
        public override void D_AddOrSubtractCPHandler(D_AddOrSubtractCP data)
        {
            base.D_AddOrSubtractCPHandler(data);
            this.UserCommonInfo.Physical += data.Count;

			Dictionary<string, int> changeDictionary = new Dictionary<string, int>();
			int serverCount = PlayFabService.Instance.CachedPlayerInfo.InfoResultPayload.UserVirtualCurrency[PlayFabItemId.CURRENCY_PHYSICAL];
			int localCount = this.UserCommonInfo.Physical;
			int fixEnergy = localCount - serverCount;
			Debug.LogFormat("FixCP: ServerCount:{0}, LocalCount:{1}", serverCount, localCount);
			changeDictionary.Add(PlayFabItemId.CURRENCY_PHYSICAL, fixEnergy);

            var changeCurrency = new PF_ChangeCurrency();
			changeCurrency.Change = changeDictionary;
            changeCurrency.SuccessCallback = _ => 
            {
                if (data.SuccessCallback != null)
                {
                    data.SuccessCallback.Invoke("#Success");
                }
            };
            changeCurrency.FailureCallback = a =>
            {
                if (data.FailureCallback != null)
                {
                    data.FailureCallback.Invoke(a);
                }
            };

            this.Publish(changeCurrency);
        }
        /// <summary>
        /// Stores an uploaded replay: data.Data becomes the S3 key of the stage's best record, its
        /// like and watch counters restart at 0, and the whole stage is written to DynamoDB. The
        /// stage must exist and have at least one record.
        /// </summary>
        public override void D_UploadRecHandler(D_UploadRec data)
        {
            base.D_UploadRecHandler(data);

            var si = StageInfoList.FirstOrDefault(si_ => si_.StageId == data.StageId);
            si.UserStatInfoList[0].like = 0;
            si.UserStatInfoList[0].watch = 0;
            si.UserStatInfoList[0].replay_s3_key = data.Data;

            var setStageInfo = new DynamoDB_SetStageInfo();
            setStageInfo.PlayFabId = this.UserCommonInfo.PlayFabId;
            setStageInfo.StageInfo = si;
            setStageInfo.SuccessCallback = data.SuccessCallback ?? (s => Debug.Log("Ignore Success Callback: " + s));
            setStageInfo.FailureCallback = data.FailureCallback ?? (s => Debug.Log("Ignore Failure Callback:" + s));
            Publish(setStageInfo);

        }

        /// <summary>
        /// Looks up another player's stage record in DynamoDB and returns the S3 key of its best
        /// entry. A missing record fails with "E|NO RECORD " plus the stage id. Both callbacks must
        /// be set.
        /// </summary>
        public override void D_DownloadRecHandler(D_DownloadRec data)
        {
            base.D_DownloadRecHandler(data);

            var getStageInfo = new DynamoDB_GetStageInfo();
            
            getStageInfo.PlayFabId = data.PlayFabId;
            getStageInfo.StageId = data.StageId;
            getStageInfo.SuccessCallback = si =>
            {
                if (si == null) { data.FailureCallback.Invoke("E|NO RECORD " + data.StageId); return; }
                var s3_file_key = si.user_stat_info_list[0].replay_s3_key;
                data.SuccessCallback.Invoke(s3_file_key);
            };
            getStageInfo.FailureCallback = s =>
            {
                data.FailureCallback.Invoke("E|NO RECORD " + s);
            };
            Publish(getStageInfo);

        }


        /// <summary>
        /// Indexes by stage number without checking the stored id, so "level_010" returns element
        /// 9. It returns null only while StageInfoList is not loaded. "_"[0] is the '_' character
        /// used as the separator.
        /// </summary>
        public StageInfo GetStageInfoDirectly(string stage_id)
        {
            if (this.StageInfoList == null)
            {
                return null;
            }
            var stage_number = Convert.ToInt32(stage_id.Split("_"[0])[1]) - 1;
            return StageInfoList[stage_number];

        }

        /// <summary>
        /// GradeInfos is indexed directly by grade number, so it must hold an entry at index Grade.
        /// </summary>
        public GradeInfo CurrentGradeInfo
        {
            get
            {
                return ExperienceData.GradeInfos[ExperienceData.Grade];
            }
        }

        /// <summary>
        /// Needs an entry at index Grade + 1.
        /// </summary>
        public GradeInfo NextGradeInfo
        {
            get
            {
                return ExperienceData.GradeInfos[ExperienceData.Grade + 1];
            }
        }

        #endregion  

        #region 数据服务接口

        /// <summary>
        /// Energy cap: the extra gift, plus the group count times CPCountPerGroup, plus
        /// CPBaseCount. Example: gift 2 and 3 groups of 5 with base 15 give 32.
        /// </summary>
        public int GetLocalCPMax()
        {
            return this.UserCommonInfo.CPExtraGift + this.UserCommonInfo.CPExtraGroupCount *
                this.GeneralInfo.MiscTable["CPCountPerGroup"]["v0"].Value<int>()
                + this.GeneralInfo.MiscTable["CPBaseCount"]["v0"].Value<int>();
        }

        public int GetTotalStars()
        {
            return StageInfoList.Sum(si => si.MaxStar);
        }

        /// <summary>
        /// Counts passed stages whose best draw count is at most 1; a passed stage with DrawNumber
        /// 0 counts too.
        /// </summary>
        public int GetOneDrawLevelsCount()
        {
            return StageInfoList.Count(si => si.StageStatus == 2 && (si.DrawNumber <= 1));
        }

        /// <summary>
        /// Counts stages whose best S-level equals 2; D_FinishStageHandler sends this count to
        /// achievement a022.
        /// </summary>
        public int GetTotalSPlusCount()
        {
            return StageInfoList.Count(si => si.MaxSLevel == 2);
        }

        #endregion

        #region 数据服务内部操作接口

        /// <summary>
        /// Parses PlayFab title data into GeneralInfo. Each entry is a JSON string read from
        /// PFSrv.CachedTitleData.Data and parsed as a JObject or JArray, so every key must be
        /// present and hold valid JSON. Achievement static info goes out as a command, grade info
        /// goes into ExperienceData, and StoreInfo is built from the raw store string.
        /// SnailSkinTable, SkinDic and SnailBubbleTable are not set here;
        /// LoadToGeneralInfoFromLocal loads them. Does nothing in fake mode.
        /// </summary>
        public void LoadToGeneralInfo()
        {
            if (PFSrv.FakePlayFab)
            {
                return;
            }

            GeneralInfo.MiscTable = JObject.Parse(PFSrv.CachedTitleData.Data[PlayFabItemId.GENERAL_MISC_TABLE]);
			GeneralInfo.StoreInfo = PFSrv.CachedTitleData.Data[PlayFabItemId.GENERAL_PROP_STORE_INFO];
            StoreInfo = RenleDor.AEX.StoreInfo.Create(GeneralInfo.StoreInfo);
			GeneralInfo.AchievementStaticInfo = PFSrv.CachedTitleData.Data[PlayFabItemId.GENERAL_PROP_ACHIEVEMENT_STATIC_INFO];
            var c1 = new Achievement_StaticInfoLoadFromJsonCommand();
            c1.Json = GeneralInfo.AchievementStaticInfo;
            Publish(c1);
			GeneralInfo.GradeStaticInfo = PFSrv.CachedTitleData.Data[PlayFabItemId.GENERAL_PROP_GRADE_STATIC_INFO];
            // Created once and kept across reloads; only its grade table is parsed again.
            if (ExperienceData == null)
            {
                ExperienceData = new ExperienceData();
            }
            ExperienceData.ParseGradeInfoFromJson(GeneralInfo.GradeStaticInfo);

			GeneralInfo.BuyStepTable = JArray.Parse(PFSrv.CachedTitleData.Data[PlayFabItemId.GENERAL_BUY_STEP_TABLE]);
			GeneralInfo.ExperienceTable = JArray.Parse(PFSrv.CachedTitleData.Data[PlayFabItemId.GENERAL_EXPERIENCE_TABLE]);
			GeneralInfo.FragmentPowerTable = JObject.Parse(PFSrv.CachedTitleData.Data[PlayFabItemId.GENERAL_FRAGMENT_POWER_TABLE]);
			GeneralInfo.LootDropTable = JArray.Parse(PFSrv.CachedTitleData.Data[PlayFabItemId.GENERAL_LOOT_DROP_TABLE]);
			GeneralInfo.FragmentCombineTable = JObject.Parse(PFSrv.CachedTitleData.Data[PlayFabItemId.GENERAL_FRAGMENT_COMBINE_TABLE]);
			GeneralInfo.ComboTable = JObject.Parse(PFSrv.CachedTitleData.Data[PlayFabItemId.GENERAL_COMBO_TABLE]);
			GeneralInfo.GoldMultiplierTable = JObject.Parse(PFSrv.CachedTitleData.Data[PlayFabItemId.GENERAL_GOLD_MULTIPLIER_TABLE]);
			GeneralInfo.CollectScopeTable = JObject.Parse(PFSrv.CachedTitleData.Data[PlayFabItemId.GENERAL_COLLECT_SCOPE_TABLE]);
			GeneralInfo.GoldPriceTable = JArray.Parse(PFSrv.CachedTitleData.Data[PlayFabItemId.GENERAL_GOLD_PRICE_TABLE]);
			GeneralInfo.GiftPriceTable = JArray.Parse(PFSrv.CachedTitleData.Data[PlayFabItemId.GENERAL_GIFT_PRICE_TABLE]);
			GeneralInfo.GiftTable = JObject.Parse(PFSrv.CachedTitleData.Data[PlayFabItemId.GENERAL_GIFT_TABLE]);
			GeneralInfo.IAPGoodsTable = JObject.Parse(PFSrv.CachedTitleData.Data[PlayFabItemId.GENERAL_IAP_GOODS_TABLE]);
            GeneralInfo.DiamondPriceTable = JArray.Parse(PFSrv.CachedTitleData.Data[PlayFabItemId.GENERAL_DIAMOND_PRICE_TABLE]);
            GeneralInfo.AdsTicketPushTable = JArray.Parse(this.PFSrv.CachedTitleData.Data[PlayFabItemId.GENERAL_ADS_TICKET_PUSH_TABLE]);
            GeneralInfo.ShellPriceTable = JArray.Parse(PFSrv.CachedTitleData.Data[PlayFabItemId.GENERAL_SHELL_PRICE_TABLE]);
            GeneralInfo.FriendPhysicalTable = JArray.Parse(this.PFSrv.CachedTitleData.Data[PlayFabItemId.GENERAL_FRIEND_PHYSICAL_TABLE]);
            GeneralInfo.SkillTable = JObject.Parse(this.PFSrv.CachedTitleData.Data[PlayFabItemId.GENERAL_SKILL_TABLE]);
            GeneralInfo.ShareConfig = JObject.Parse(this.PFSrv.CachedTitleData.Data[PlayFabItemId.GENERAL_SHARE_CONFIG]);
            GeneralInfo.TaskCommonDic = JObject.Parse(this.PFSrv.CachedTitleData.Data[PlayFabItemId.GENERAL_TASK_COMMON_DIC]);
            GeneralInfo.CNGoodsTable = JObject.Parse(this.PFSrv.CachedTitleData.Data[PlayFabItemId.GENERAL_CN_GOODS_TABLE]);
            GeneralInfo.TaskElementList = JObject.Parse(this.PFSrv.CachedTitleData.Data[PlayFabItemId.GENERAL_TASK_ELEMENT_LIST]);
            GeneralInfo.ExchangeTimeDiamondDic = JObject.Parse(this.PFSrv.CachedTitleData.Data[PlayFabItemId.GENERAL_EXCHANGE_TIME_DIAMOND_DIC]);

            GeneralInfo.GamePropsDic = JObject.Parse(this.PFSrv.CachedTitleData.Data[PlayFabItemId.GENERAL_GAME_PROPS_DIC]);
            GeneralInfo.GamePropsTicketDic = JObject.Parse(this.PFSrv.CachedTitleData.Data[PlayFabItemId.GENERAL_GAME_PROPS_TICKET_DIC]);

            GeneralInfo.TCCommon = JObject.Parse(this.PFSrv.CachedTitleData.Data[PlayFabItemId.GENERAL_TC_COMMON]);
            GeneralInfo.TCCountProb = JArray.Parse(this.PFSrv.CachedTitleData.Data[PlayFabItemId.GENERAL_TC_COUNTPROB]);
            GeneralInfo.TCProp = JArray.Parse(this.PFSrv.CachedTitleData.Data[PlayFabItemId.GENERAL_TC_PROP]);
            GeneralInfo.TCSpecialDic = JObject.Parse(this.PFSrv.CachedTitleData.Data[PlayFabItemId.GENERAL_TC_SPECIALDIC]);

            GeneralInfo.StageTable = JArray.Parse(this.PFSrv.CachedTitleData.Data[PlayFabItemId.GENERAL_STAGETABLE]);
            GeneralInfo.StageSTable = JArray.Parse(this.PFSrv.CachedTitleData.Data[PlayFabItemId.GENERAL_STAGESTABLE]);

            GeneralInfo.BHRewardTable = JArray.Parse(this.PFSrv.CachedTitleData.Data[PlayFabItemId.GENERAL_BHREWARDTABLE]);

            GeneralInfo.ADsPriorityDic = JObject.Parse(this.PFSrv.CachedTitleData.Data[PlayFabItemId.GENERAL_ADS_PRIORITY_DIC]);
            GeneralInfo.ADsPriorityOverride = JObject.Parse(this.PFSrv.CachedTitleData.Data[PlayFabItemId.GENERAL_ADS_PRIORITY_OVERRIDE]);

            GeneralInfo.GSTable = JObject.Parse(this.PFSrv.CachedTitleData.Data[PlayFabItemId.GENERAL_GSTABLE]);
            GeneralInfo.SPlusTable = JObject.Parse(this.PFSrv.CachedTitleData.Data[PlayFabItemId.GENERAL_SPLUSTABLE]);
            GeneralInfo.WorldTable = JObject.Parse(this.PFSrv.CachedTitleData.Data[PlayFabItemId.GENERAL_WORLDTABLE]);

        }

        /// <summary>
        /// Rebuilds StageInfoList from the bundled stage asset, dropping any in-memory progress,
        /// then fills progress from PlayerPrefs or DynamoDB. The cloud is used when the PlayFab
        /// account differs from the one last stored locally (unless it was just created), or when
        /// the cloud data version is newer than the local one. Fake mode keeps the fresh asset list
        /// and succeeds at once.
        /// </summary>
        public void LoadToStageInfoList(Action SuccessCallback, Action FailureCallback)
        {
            this.StageInfoList = new DataServiceHelperSample().MakeStageInfoFromAsset();

            if (PFSrv.FakePlayFab)
            {
                SuccessCallback.Invoke();
                return;
            }

            int stageInfoDataVersionOnCloud;
            // An absent cloud version counts as 0.
            GetUserDataFromPlayFabCache(out stageInfoDataVersionOnCloud, PlayFabItemId.STAGE_INFO_DATA_VERSION, 0);

            bool should_load_from_cloud = false;


            // "##new_user##" marks that no id is stored. A different or missing id wipes
            // PlayerPrefs, keeping only tutorial_passed, the Facebook login priority and
            // custom_id. It also deletes the pending replay file and clears the local recording
            // file list, so nothing of the previous account carries over.
            string gamer_playfabid = PlayerPrefs.GetString(PlayerPrefId.PLAYFAB_ID, "##new_user##");
            if (gamer_playfabid != PFSrv.CachedPlayerInfo.PlayFabId || gamer_playfabid == "##new_user##")
            {
                Debug.Log("not the last PlayFabId, del last playerprefs");
                gamer_playfabid = PFSrv.CachedPlayerInfo.PlayFabId;
                var tutorial_passed = PlayerPrefs.GetInt("tutorial_passed", 1);
                var fb_lp_p = PlayerPrefs.GetInt(PlayerPrefId.FACEBOOK_LOGIN_PATH_PRIORITY, 0);
                var cid = PlayerPrefs.GetString("custom_id", string.Empty);
                ES2.Delete("replay_need_upload.txt");

                PlayerPrefs.DeleteAll();
                
                PlayerPrefs.SetInt("tutorial_passed", tutorial_passed);
                PlayerPrefs.SetInt(PlayerPrefId.FACEBOOK_LOGIN_PATH_PRIORITY, fb_lp_p);
                PlayerPrefs.SetString("custom_id", cid);

                RSrv.LocalFileNameList.Clear();
                RSrv.SaveLocalFileNameList();
                RSrv.LoadLocalFileNameList();

                should_load_from_cloud = true;
                if (PlayFabService.Instance.IsNewlyCreated)
                {
                    // newlyCreated,无论如何都不需要在云端取数据
                    should_load_from_cloud = false;
                }
            }
            else
            {
                // Same account: the cloud wins only when its version is strictly newer. Example:
                // local 7 and cloud 9 load from DynamoDB; local 9 and cloud 7 keep local data.
                StageInfoDataVersionOnLocal = PlayerPrefs.GetInt(PlayFabItemId.STAGE_INFO_DATA_VERSION, 0);
                if (stageInfoDataVersionOnCloud > StageInfoDataVersionOnLocal)
                {
                    should_load_from_cloud = true;
                }
                else
                {
                    should_load_from_cloud = false;
                }
            }

            Debug.Log(string.Format("LoadToStageInfoList: LocalVer.{0}, CloudVer.{1}", StageInfoDataVersionOnLocal, stageInfoDataVersionOnCloud));
            // Stored so the next load can tell whether the account changed.
            PlayerPrefs.SetString(PlayerPrefId.PLAYFAB_ID, gamer_playfabid);
            if (should_load_from_cloud)
            {
                // 让 DSrv 记录为 以云端版本为准, 防止技术多次以本地数据读取, 以及 Fail 后第二次登入时旧的本地数据获取当前关卡ID
                StageInfoDataVersionOnLocal = stageInfoDataVersionOnCloud;
                PlayerPrefs.SetInt(PlayFabItemId.STAGE_INFO_DATA_VERSION, StageInfoDataVersionOnLocal);
            }
            
            if (should_load_from_cloud)
            {
                // Loading from DynamoDB shows a download notice with LastTime 30.
                var noti = new Noti_PostNotification();
                noti.Content = I2.Loc.ScriptLocalization.Get("Noti/LOC_Noti_Downloading_User_Data");
                noti.LastTime = 30;
                Publish(noti);

                // LoadToStageInfoList_SubProc(true) reads S3Service.Instance.DBStageInfoList, not
                // anything passed to this callback, so that list must be filled by the time
                // success arrives.
                var getAllDBStageInfo = new DynamoDB_GetAllDBStageInfo();
                getAllDBStageInfo.PlayFabId = gamer_playfabid;
                getAllDBStageInfo.SuccessCallback = s =>
                {
                    Debug.Log("DynamoDB_GetAllDBStageInfo success..................................\n" + s);
                    LoadToStageInfoList_SubProc(true);
                    SuccessCallback.Invoke();
                };
                getAllDBStageInfo.FailureCallback = f =>
                {
                    Debug.Log("DynamoDB_GetAllDBStageInfo failed...................................\n" + f);
                    FailureCallback.Invoke();
                };
                Publish(getAllDBStageInfo);
            }
            else
            {
                LoadToStageInfoList_SubProc(false);
                SuccessCallback.Invoke();
            }

        }

        /// <summary>
        /// Fills every StageInfo from the chosen source and derives currentStageId. From the cloud,
        /// each stage copies its DynamoDB record or is reset to locked defaults, and the result is
        /// written to PlayerPrefs with cloudSaved set. Locally, the fields come from PlayerPrefs.
        /// Afterwards every record list is non-null and sorted by score, and every locked stage
        /// below the last reached one is opened.
        /// </summary>
        public void LoadToStageInfoList_SubProc(bool need_load_from_cloud)
        {
            int active_set = 0;
            int finished_set = 0;

            for (int i = 0; i < StageInfoList.Count; i++)
            {
                StageInfo stageInfo = StageInfoList[i];

                String StageId = stageInfo.StageId;

                if (need_load_from_cloud)
                {
                    // SingleOrDefault expects at most one cloud record per stage id.
                    var db_si = S3Service.Instance.DBStageInfoList
                                                    .SingleOrDefault(dbsi => dbsi.stage_id == StageId);

                    if (db_si != null)
                    {
                        stageInfo.StageStatus = db_si.stage_status;
                        stageInfo.IsNew = db_si.is_new;
                        stageInfo.DrawNumber = db_si.draw_number;
                        stageInfo.UserStatInfoList = db_si.user_stat_info_list;
                        stageInfo.MaxStar = db_si.max_star;
                        stageInfo.MaxSLevel = db_si.max_s_level;
                        stageInfo.UserLocation = db_si.user_location ?? new DynamoDBUserLocation();

                        // Only stages with a cloud record reach this. active_set lets only the
                        // first decisive stage set currentStageId: a locked level_001 or the first
                        // locked stage gives "level_000", and the first open stage gives its own
                        // id. The later rule for stages past the first can still override it.
                        if (StageId == "level_001" && stageInfo.StageStatus == 0)
                        {
                            active_set = 1;
                            this.UserCommonInfo.currentStageId = "level_000";
                        }
                        else if (active_set == 0 && stageInfo.StageStatus == 1)
                        {
                            active_set = 1;
                            this.UserCommonInfo.currentStageId = StageId;
                        }
                        else if (active_set == 0 && stageInfo.StageStatus == 0)
                        {
                            active_set = 1;
                            this.UserCommonInfo.currentStageId = "level_000";
                        }
                    }
                    else
                    {
                        // No cloud record means the stage was never reached: it is locked, not
                        // new, and has no records.
                        stageInfo.StageStatus = 0;
                        stageInfo.IsNew = false;
                        stageInfo.DrawNumber = 0;
                        stageInfo.UserStatInfoList = new List<UserStageStatInfo>();
                        stageInfo.MaxStar = 0;
                        stageInfo.MaxSLevel = 0;
                        stageInfo.UserLocation = new DynamoDBUserLocation();
                    }

                    string userStageListJson = JsonConvert.SerializeObject(stageInfo.UserStatInfoList);

                    PlayerPrefs.SetInt(string.Format(PlayFabItemId.XXX_STATE_STATUS, StageId), stageInfo.StageStatus);
                    PlayerPrefs.SetInt(string.Format(PlayFabItemId.XXX_STATE_IS_NEW, StageId), stageInfo.IsNew ? 1 : 0);
                    PlayerPrefs.SetInt(string.Format(PlayFabItemId.XXX_STATE_DRAW_NUMBER, StageId), stageInfo.DrawNumber);
                    PlayerPrefs.SetString(string.Format(PlayFabItemId.XXX_USER_STAT_INFO_LIST, StageId), userStageListJson);
                    PlayerPrefs.SetInt(string.Format(PlayFabItemId.XXX_STAGE_MAX_STAR, StageId), stageInfo.MaxStar);
                    PlayerPrefs.SetInt(string.Format(PlayFabItemId.XXX_STAGE_MAX_SLEVEL, StageId), stageInfo.MaxSLevel);
                    // UserLocation cannot be null here, because a missing cloud value was replaced
                    // by a new DynamoDBUserLocation above.
                    PlayerPrefs.SetString(string.Format(PlayFabItemId.XXX_USER_LOCATION, StageId), stageInfo.UserLocation.ToString());
                    stageInfo.cloudSaved = true;
                    PlayerPrefs.SetInt(string.Format(PlayerPrefId.XXX_CLOUD_SAVED, StageId), 1);
                }
                else
                {
                    // PlayerPrefs.GetInt defaults to 0, so a stage with nothing stored reads as
                    // locked with no stars, S-level or draws; the stat list defaults to "[]".
                    stageInfo.StageStatus = PlayerPrefs.GetInt(string.Format(PlayFabItemId.XXX_STATE_STATUS, StageId), 0);
                    stageInfo.IsNew = PlayerPrefs.GetInt(string.Format(PlayFabItemId.XXX_STATE_IS_NEW, StageId), 0) == 0 ? false : true;
                    stageInfo.UserStatInfoList = JsonConvert.DeserializeObject<List<UserStageStatInfo>>(PlayerPrefs.GetString(string.Format(PlayFabItemId.XXX_USER_STAT_INFO_LIST, StageId), "[]"));
                    stageInfo.cloudSaved = PlayerPrefs.GetInt(string.Format(PlayerPrefId.XXX_CLOUD_SAVED, StageId), 0) == 0 ? false : true;
                    stageInfo.MaxStar = PlayerPrefs.GetInt(string.Format(PlayFabItemId.XXX_STAGE_MAX_STAR, StageId));
                    stageInfo.MaxSLevel = PlayerPrefs.GetInt(string.Format(PlayFabItemId.XXX_STAGE_MAX_SLEVEL, StageId));
                    stageInfo.DrawNumber = PlayerPrefs.GetInt(string.Format(PlayFabItemId.XXX_STATE_DRAW_NUMBER, StageId));
                }

                // Covers a stored or cloud list that deserialized to null.
                if (stageInfo.UserStatInfoList == null)
                {
                    stageInfo.UserStatInfoList = new List<UserStageStatInfo>();
                }

                // Same order as D_FinishStageHandler, best score first, so index 0 is the best
                // record.
                if (stageInfo.UserStatInfoList.Count >= 2)
                {
                    stageInfo.UserStatInfoList.Sort((a, b) =>
                    {
                        return b.CurrentScore - a.CurrentScore;
                    });
                }

                // The last stage past the first with any progress decides the current stage, which
                // points at that stage's own id, since index i is "level_{i+1}". Example: statuses
                // [2, 0, 2, 1, 0] end with finished_set 3 and currentStageId "level_004".
                if (i > 0 && stageInfo.StageStatus != 0)
                {
                    finished_set = i;
                    this.UserCommonInfo.currentStageId = string.Format("level_{0:000}", i + 1);
                }

            }

            // Opens every still-locked stage before finished_set. In the example, index 1 becomes
            // open, so no locked gap remains below the current stage.
            for (int i = 0; i < finished_set; i++)
            {
                StageInfo si = StageInfoList[i];
                if (si.StageStatus == 0)
                {
                    si.StageStatus = 1;
                }
            }

        }

        /// <summary>
        /// Copies the cached PlayFab player info into UserCommonInfo: identity, the three virtual
        /// currencies, and every user-data field with its default. A missing key gets its default
        /// both in the field and, through GetUserDataFromPlayFabCache, in the cache. The next
        /// SaveToUserCommonInfo then sees no difference and does not upload untouched defaults.
        /// Requires LoadToGeneralInfo to have run first; does nothing in fake mode.
        /// </summary>
        public void LoadToUserCommonInfo()
        {
            if (PFSrv.FakePlayFab)
            {
                return;
            }

            UserCommonInfo.PlayFabId = PFSrv.CachedPlayerInfo.PlayFabId;
            UserCommonInfo.DisplayName = PFSrv.CachedPlayerInfo.InfoResultPayload.AccountInfo.TitleInfo.DisplayName;
            // LastLogin is nullable; a missing value becomes the local current time.
            UserCommonInfo.LastLoginTime = PFSrv.CachedPlayerInfo.InfoResultPayload.AccountInfo.TitleInfo.LastLogin ?? DateTime.Now;
            // Cleared first, so Facebook fields from an earlier load do not survive when this
            // account has no link.
            UserCommonInfo.FacebookId = null;
            UserCommonInfo.FacebookName = null;
            if (PFSrv.CachedPlayerInfo.InfoResultPayload.AccountInfo.FacebookInfo != null)
            {
                UserCommonInfo.FacebookId = PFSrv.CachedPlayerInfo.InfoResultPayload.AccountInfo.FacebookInfo.FacebookId;
                UserCommonInfo.FacebookName = PFSrv.CachedPlayerInfo.InfoResultPayload.AccountInfo.FacebookInfo.FullName;
            }

            GetUserDataFromPlayFabCache<string>(out UserCommonInfo.currentStageId, PlayFabItemId.CURRENT_STAGE_ID, "level_000");
            UserCommonInfo.Physical = PFSrv.CachedPlayerInfo.InfoResultPayload.UserVirtualCurrency[PlayFabItemId.CURRENCY_PHYSICAL];
            UserCommonInfo.Diamond = PFSrv.CachedPlayerInfo.InfoResultPayload.UserVirtualCurrency[PlayFabItemId.CURRENCY_DIAMOND];
            UserCommonInfo.Gold = PFSrv.CachedPlayerInfo.InfoResultPayload.UserVirtualCurrency[PlayFabItemId.CURRENCY_GOLD];
            GetUserDataFromPlayFabCache<string>(out UserCommonInfo.CPCreateStartTime, PlayFabItemId.CURRENCY_PHYSICAL_CREATE_START_TIME, DateTime.MaxValue.ToFileTime().ToString());
            // Computed rather than stored; it depends on MiscTable, FriendPhysicalTable and the
            // cached friend list.
            UserCommonInfo.CPCreatePeriod = GetCPCreatePeriod();
            GetUserDataFromPlayFabCache(out UserCommonInfo.CPMax, PlayFabItemId.CURRENCY_PHYSICAL_MAX, 15);
            GetUserDataFromPlayFabCache(out UserCommonInfo.CPExtraGroupCount, PlayFabItemId.CURRENCY_PHYSICAL_EXTRA_GROUP_COUNT, 0);
            GetUserDataFromPlayFabCache(out UserCommonInfo.CPExtraGift, PlayFabItemId.CURRENCY_PHYSICAL_EXTRA_GIFT, 0);
            GetUserDataFromPlayFabCache(out UserCommonInfo.TotalStar, PlayFabItemId.TOTAL_STAR, 0);
            GetUserDataFromPlayFabCache(out UserCommonInfo.TotalExp, PlayFabItemId.TOTAL_EXPERIENCE, 0);
            GetUserDataFromPlayFabCache(out UserCommonInfo.LineLevel, PlayFabItemId.LINE_LEVEL, 1);
            GetUserDataFromPlayFabCache(out UserCommonInfo.GA1, PlayFabItemId.GROCERIES_A_1, 0);
            GetUserDataFromPlayFabCache(out UserCommonInfo.GA2, PlayFabItemId.GROCERIES_A_2, 0);
            GetUserDataFromPlayFabCache(out UserCommonInfo.GA3, PlayFabItemId.GROCERIES_A_3, 0);
            GetUserDataFromPlayFabCache(out UserCommonInfo.HaveBox1, PlayFabItemId.GROCERIES_HAVEBOX_1, false);
            GetUserDataFromPlayFabCache(out UserCommonInfo.HaveBox2, PlayFabItemId.GROCERIES_HAVEBOX_2, false);
            GetUserDataFromPlayFabCache(out UserCommonInfo.HaveBox3, PlayFabItemId.GROCERIES_HAVEBOX_3, false);
            GetUserDataFromPlayFabCache(out UserCommonInfo.IsOpeningBox, PlayFabItemId.IS_OPENING_BOX, false);
            GetUserDataFromPlayFabCache(out UserCommonInfo.HaveOpenedBoxCount, PlayFabItemId.HAVE_OPENED_BOX_COUNT, 0);
            // The 0L literal makes the generic type long to match the field; the out argument and
            // the default must share one type.
            GetUserDataFromPlayFabCache(out UserCommonInfo.LastOpenBoxStartTime, PlayFabItemId.LAST_OPEN_BOX_START_TIME, 0L);
            GetUserDataFromPlayFabCache(out UserCommonInfo.GAPower, PlayFabItemId.GROCERIES_A_POWER, 0);
            GetUserDataFromPlayFabCache(out UserCommonInfo.GACreateStartTime, PlayFabItemId.GROCERIES_A_CREATE_START_TIME, string.Empty);
            GetUserDataFromPlayFabCache(out UserCommonInfo.GASize, PlayFabItemId.GROCERIES_A_SIZE, 0);
            GetUserDataFromPlayFabCache(out UserCommonInfo.GB1, PlayFabItemId.GROCERIES_B_1, 0);
            GetUserDataFromPlayFabCache(out UserCommonInfo.GB2, PlayFabItemId.GROCERIES_B_2, 0);
            GetUserDataFromPlayFabCache(out UserCommonInfo.GB3, PlayFabItemId.GROCERIES_B_3, 0);
            GetUserDataFromPlayFabCache(out UserCommonInfo.GBPower, PlayFabItemId.GROCERIES_B_POWER, 0);
            GetUserDataFromPlayFabCache(out UserCommonInfo.GBCreateStartTime, PlayFabItemId.GROCERIES_B_CREATE_START_TIME, string.Empty);
            GetUserDataFromPlayFabCache(out UserCommonInfo.GBSize, PlayFabItemId.GROCERIES_B_SIZE, 0);
            GetUserDataFromPlayFabCache(out UserCommonInfo.GC1, PlayFabItemId.GROCERIES_C_1, 0);
            GetUserDataFromPlayFabCache(out UserCommonInfo.GC2, PlayFabItemId.GROCERIES_C_2, 0);
            GetUserDataFromPlayFabCache(out UserCommonInfo.GC3, PlayFabItemId.GROCERIES_C_3, 0);
            GetUserDataFromPlayFabCache(out UserCommonInfo.GCPower, PlayFabItemId.GROCERIES_C_POWER, 0);
            GetUserDataFromPlayFabCache(out UserCommonInfo.GCCreateStartTime, PlayFabItemId.GROCERIES_C_CREATE_START_TIME, string.Empty);
            GetUserDataFromPlayFabCache(out UserCommonInfo.GCSize, PlayFabItemId.GROCERIES_C_SIZE, 0);
            GetUserDataFromPlayFabCache(out UserCommonInfo.GX, PlayFabItemId.GROCERIES_X, 0);
            GetUserDataFromPlayFabCache(out UserCommonInfo.GBox, PlayFabItemId.GROCERIES_BOX, 0);
            GetUserDataFromPlayFabCache(out UserCommonInfo.GBoxOpenStartTime1, PlayFabItemId.GROCERIES_BOX_OPEN_START_TIME1, string.Empty);
            GetUserDataFromPlayFabCache(out UserCommonInfo.GBoxOpenStartTime2, PlayFabItemId.GROCERIES_BOX_OPEN_START_TIME2, string.Empty);
            GetUserDataFromPlayFabCache(out UserCommonInfo.GBoxOpenStartTime3, PlayFabItemId.GROCERIES_BOX_OPEN_START_TIME3, string.Empty);
            GetUserDataFromPlayFabCache(out UserCommonInfo.LastGetFreeTicketTime, PlayFabItemId.LAST_GET_FREE_TICKET_TIME, string.Empty);
            GetUserDataFromPlayFabCache(out UserCommonInfo.GBoxIsOpening1, PlayFabItemId.GROCERIES_BOX_IS_OPENING1, false);
            GetUserDataFromPlayFabCache(out UserCommonInfo.GBoxIsOpening2, PlayFabItemId.GROCERIES_BOX_IS_OPENING2, false);
            GetUserDataFromPlayFabCache(out UserCommonInfo.GBoxIsOpening3, PlayFabItemId.GROCERIES_BOX_IS_OPENING3, false);
            GetUserDataFromPlayFabCache(out UserCommonInfo.AchievementDynamicInfo, PlayFabItemId.ACHIEVEMENT_DYNAMIC_INFO, string.Empty);
            GetUserDataFromPlayFabCache(out UserCommonInfo.OneDrawLevelCount, PlayFabItemId.ONE_DRAW_LEVEL_COUNT, 0);
            GetUserDataFromPlayFabCache(out UserCommonInfo.SnailSkin, PlayFabItemId.SNAIL_SKIN, 0);
            GetUserDataFromPlayFabCache(out UserCommonInfo.OwnAllSanilSkin, PlayFabItemId.OWN_ALL_SNAIL_SKIN, false);
            GetUserDataFromPlayFabCache(out UserCommonInfo.CanModifyUserName, PlayFabItemId.CAN_MODIFY_USER_NAME, true);
            GetUserDataFromPlayFabCache(out UserCommonInfo.GBStartUseTime, PlayFabItemId.GB_START_USE_TIME, "0");
            GetUserDataFromPlayFabCache(out UserCommonInfo.GCStartUseTime, PlayFabItemId.GC_START_USE_TIME, "0");
            GetUserDataFromPlayFabCache(out UserCommonInfo.GCPropUseCount, PlayFabItemId.GC_PROP_USE_COUNT, 0);
            GetUserDataFromPlayFabCache(out UserCommonInfo.ExpireGiftID, PlayFabItemId.EXPIRE_GIFT_ID, string.Empty);
            GetUserDataFromPlayFabCache(out UserCommonInfo.ExpireEndTime, PlayFabItemId.EXPIRE_END_TIME, "0");
            GetUserDataFromPlayFabCache(out UserCommonInfo.OpenBHTipCount, PlayFabItemId.OPEN_BLACKHOLE_TIP_COUNT, 0);

            string jsonOwnSnailSkinIdArray;
            // List fields are stored as JSON strings. Skins and skills default to [0], so a fresh
            // account starts owning skin 0 and skill 0; the GC level and lose-time arrays default
            // to empty.
            GetUserDataFromPlayFabCache(out jsonOwnSnailSkinIdArray, PlayFabItemId.OWN_SNAIL_SKIN_ID_ARRAY, JsonConvert.SerializeObject(new List<int>() { 0 }));
            UserCommonInfo.OwnSnailSkinIdArray = JsonConvert.DeserializeObject<List<int>>(jsonOwnSnailSkinIdArray);

            string jsonOwnSkillIdArray;
            GetUserDataFromPlayFabCache(out jsonOwnSkillIdArray, PlayFabItemId.OWN_SKILL_ID_ARRAY, JsonConvert.SerializeObject(new List<int>() { 0 }));
            UserCommonInfo.OwnSkillIdArray = JsonConvert.DeserializeObject<List<int>>(jsonOwnSkillIdArray);

            string jsonGCLevelIdArray;
            GetUserDataFromPlayFabCache(out jsonGCLevelIdArray, PlayFabItemId.GC_LEVEL_ID_ARRAY, JsonConvert.SerializeObject(new List<int>()));
            UserCommonInfo.GCLevelIdArray = JsonConvert.DeserializeObject<List<int>>(jsonGCLevelIdArray);

            string jsonLevelLoseTimeArray;
            GetUserDataFromPlayFabCache(out jsonLevelLoseTimeArray, PlayFabItemId.LEVEL_LOSE_TIME_ARRAY, JsonConvert.SerializeObject(new List<long>()));
            UserCommonInfo.LevelLoseTimeArray = JsonConvert.DeserializeObject<List<long>>(jsonLevelLoseTimeArray);

            GetUserDataFromPlayFabCache(out UserCommonInfo.android_id, "android_id", string.Empty);
            GetUserDataFromPlayFabCache(out UserCommonInfo.ios_id, "ios_id", string.Empty);

            // The achievement JSON is handed on by command before PreSetAchievementData runs.
            var c2 = new Achievement_DynamicInfoLoadfromJsonCommand();
            c2.Json = UserCommonInfo.AchievementDynamicInfo;
            Publish(c2);
            AchievementService.Instance.PreSetAchievementData();

            ExperienceData.CalcUpgrade(UserCommonInfo.LineLevel, UserCommonInfo.TotalExp);

            GetUserDataFromPlayFabCache(out UserCommonInfo.TIIData, PlayFabItemId.TII_DATA, "{}");
            // Published right after TIIData has been read into UserCommonInfo.
            Publish(new TII_DownloadData());

            GetUserDataFromPlayFabCache(out UserCommonInfo.TaskData, PlayFabItemId.TASK_DATA, "{}");

            GetUserDataFromPlayFabCache(out UserCommonInfo.BlackHoleData, PlayFabItemId.BLACK_HOLE_DATA, "{}");
            GetUserDataFromPlayFabCache(out UserCommonInfo.SnailBubbleData, PlayFabItemId.SNAIL_BUBBLE_DYNAMIC, "{}");

            string JSON_LOCATION;
            GetUserDataFromPlayFabCache(out JSON_LOCATION, PlayFabItemId.LOCATION_JSON, "{}");
            // Location JSON defaults to "{}" and must parse as an object.
            UserCommonInfo.LocationJO = JObject.Parse(JSON_LOCATION);

            // Always the running app's version, not a stored one; BeStatisitcsLimited compares it
            // with the server minimum.
            UserCommonInfo.Version = Application.version;
            Publish(new T_SetTimeDifference());
            
        }

        /// <summary>
        /// Energy regeneration period: CPLocalRechargeRate minus the friend bonus in seconds.
        /// Example: a rate of 600 with a 60-second bonus gives 540.
        /// </summary>
        public int GetCPCreatePeriod()
        {
            return GeneralInfo.MiscTable["CPLocalRechargeRate"]["v0"].Value<int>() - this.GetCPPeriodCutTime();
        }

        /// <summary>
        /// Walks FriendPhysicalTable from the last row down and returns the "second" value of the
        /// first row whose "count" the friend count reaches, so rows are expected in ascending
        /// count order. Example: rows {1, 30} and {5, 60} give 60 for 6 friends, 30 for 2 friends,
        /// and 0 for none.
        /// </summary>
        public int GetCPPeriodCutTime()
        {
            int friendCount = PFSrv.CachedFriendsInfo.Friends.Count;
            for (int idx = this.GeneralInfo.FriendPhysicalTable.Count - 1; idx >= 0; idx--)
            {
                if (friendCount >= this.GeneralInfo.FriendPhysicalTable[idx]["count"].Value<int>())
                {
                    return this.GeneralInfo.FriendPhysicalTable[idx]["second"].Value<int>();
                }
            }
            return 0;
        }

        /// <summary>
        /// Reads a string user-data value and converts it with Convert.ChangeType, so stored text
        /// must parse as the field type ("True"/"False" for bool, digits for numbers). A missing
        /// key yields the default and also stores defaultValue.ToString() into the cache with
        /// Public permission. Example: a missing LINE_LEVEL gives 1 and caches "1".
        /// </summary>
        public void GetUserDataFromPlayFabCache<TCommonInfoFieldType>(out TCommonInfoFieldType field, string playfabItemId, TCommonInfoFieldType defaultValue)
        {
            PlayFab.ClientModels.UserDataRecord userDataRecord;
            if (PFSrv.CachedPlayerInfo.InfoResultPayload.UserData.TryGetValue(playfabItemId, out userDataRecord))
            {
                field = (TCommonInfoFieldType)Convert.ChangeType(userDataRecord.Value, typeof(TCommonInfoFieldType));
            }
            else
            {
                field = defaultValue;
                PFSrv.CachedPlayerInfo.InfoResultPayload.UserData[playfabItemId] = new PlayFab.ClientModels.UserDataRecord { Value = defaultValue.ToString(), Permission = PlayFab.ClientModels.UserDataPermission.Public };
            }
        }

        /// <summary>
        /// Pushes stage records to DynamoDB only while the local data version is ahead of the cloud
        /// one. &amp;&amp; binds tighter than ||, so a stage is sent when it is unsynced and has
        /// records, or when it is open regardless of sync state. Each push is separate, with
        /// log-only callbacks.
        /// </summary>
        public void SaveToStageInfoList(PlayFabChangeGroup changeGroup)
        {
            int stageInfoDataVersionOnCloud;
            GetUserDataFromPlayFabCache(out stageInfoDataVersionOnCloud, PlayFabItemId.STAGE_INFO_DATA_VERSION, 0);

            if (StageInfoDataVersionOnLocal > stageInfoDataVersionOnCloud)
            {
                // 使用 DynamoDB_SetStageInfo 推送至 Cloud, 注意切不可同时推送, 会Override掉最新的数据
                Dictionary<string, string> UserDataC = new Dictionary<string, string>();

                AutoAddToUserDataChangeDic(UserDataC, PlayFabItemId.STAGE_INFO_DATA_VERSION, StageInfoDataVersionOnLocal);

                for (int i = 0; i < StageInfoList.Count; i++)
                {
                    StageInfo stageInfo = StageInfoList[i];

                    String StageId = stageInfo.StageId;

                    if (!stageInfo.cloudSaved && stageInfo.UserStatInfoList.Count != 0 || stageInfo.StageStatus == 1)
                    {
                        var setStageInfo = new DynamoDB_SetStageInfo();
                        setStageInfo.PlayFabId = this.UserCommonInfo.PlayFabId;
                        setStageInfo.StageInfo = stageInfo;
                        setStageInfo.SuccessCallback = s => Debug.Log(s);
                        setStageInfo.FailureCallback = s => Debug.Log(s);
                        Publish(setStageInfo);
                    }

                }

                Debug.Log("SaveToStageInfoList UserData: " + JsonConvert.SerializeObject(UserDataC));
            }
        }

        /// <summary>
        /// Builds the upload for one save. The diamond balance travels as a currency delta, guarded
        /// by CurrencyValueUploading so only one delta is in flight. Every other field goes through
        /// AutoAddToUserDataChangeDic, which adds it only when its string form differs from the
        /// cached PlayFab value, and the diff is sent as one PF_UpdateUserData. Each published
        /// request raises changeGroup.itemCount.
        /// </summary>
        public void SaveToUserCommonInfo(PlayFabChangeGroup changeGroup)
        {
            if (!CurrencyValueUploading)
            {
                CurrencyValueUploading = true;

                var changeDiamond = new Dictionary<string, int>();
                // Example: 100 cached diamonds and 130 local give a change of +30; equal values
                // add nothing.
                AutoAddToCurrencyChangeDic(changeDiamond, PlayFabItemId.CURRENCY_DIAMOND, UserCommonInfo.Diamond);

                if (changeDiamond.Count > 0)
                {
                    changeGroup.itemCount += changeDiamond.Count;
                    var upDiamond = new PF_ChangeCurrency();
                    upDiamond.Change = changeDiamond;
                    // If the diamond value in the answer differs from the local one, diamonds
                    // changed meanwhile, so another save round runs first. That round raises
                    // itemCount on the same group before this answer is counted, so the group does
                    // not finish early.
                    upDiamond.SuccessCallback = sDic =>
                    {
                        CurrencyValueUploading = false;

                        if (sDic[PlayFabItemId.CURRENCY_DIAMOND] != this.UserCommonInfo.Diamond)
                        {
                            this.SaveToUserCommonInfo(changeGroup);
                        }

                        changeGroup.SuccessCallback(sDic);
                    };
                    // A failed delta clears the guard, queues a fresh D_Save to retry, and counts
                    // an error in the group.
                    upDiamond.FailureCallback = f =>
                    {
                        CurrencyValueUploading = false;
                        this.Publish(new D_Save());
                        changeGroup.ErrorCallback(f);
                    };

                    Publish(upDiamond);
                }
                else
                {
                    CurrencyValueUploading = false;
                }
            }
            else
            {
                // The currency part is skipped this round; the in-flight delta's success handler
                // compares balances and saves again if they drifted.
                Debug.Log("Wait for CurrencyValueUploading...");
            }

            var changeUserData = new Dictionary<string, string>();
            
            //currentStageId
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.CURRENT_STAGE_ID, UserCommonInfo.currentStageId);

            //TotalStar
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.TOTAL_STAR, UserCommonInfo.TotalStar);

            //TotalExperience
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.TOTAL_EXPERIENCE, UserCommonInfo.TotalExp);

            //LineLevel
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.LINE_LEVEL, UserCommonInfo.LineLevel);

            //cp create
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.CURRENCY_PHYSICAL_CREATE_START_TIME, UserCommonInfo.CPCreateStartTime);
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.CURRENCY_PHYSICAL_MAX, UserCommonInfo.CPMax);
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.CURRENCY_PHYSICAL_EXTRA_GROUP_COUNT, UserCommonInfo.CPExtraGroupCount);
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.CURRENCY_PHYSICAL_EXTRA_GIFT, UserCommonInfo.CPExtraGift);

            //GroceriesA_1
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.GROCERIES_A_1, UserCommonInfo.GA1);
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.GROCERIES_A_2, UserCommonInfo.GA2);
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.GROCERIES_A_3, UserCommonInfo.GA3);

            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.GROCERIES_HAVEBOX_1, UserCommonInfo.HaveBox1);
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.GROCERIES_HAVEBOX_2, UserCommonInfo.HaveBox2);
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.GROCERIES_HAVEBOX_3, UserCommonInfo.HaveBox3);
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.LAST_OPEN_BOX_START_TIME, UserCommonInfo.LastOpenBoxStartTime);
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.HAVE_OPENED_BOX_COUNT, UserCommonInfo.HaveOpenedBoxCount);
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.IS_OPENING_BOX, UserCommonInfo.IsOpeningBox);

            //GroceriesA
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.GROCERIES_A_POWER, UserCommonInfo.GAPower);
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.GROCERIES_A_CREATE_START_TIME, UserCommonInfo.GACreateStartTime);
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.GROCERIES_A_SIZE, UserCommonInfo.GASize);

            //GroceriesB
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.GROCERIES_B_1, UserCommonInfo.GB1);
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.GROCERIES_B_2, UserCommonInfo.GB2);
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.GROCERIES_B_3, UserCommonInfo.GB3);
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.GROCERIES_B_POWER, UserCommonInfo.GBPower);
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.GROCERIES_B_CREATE_START_TIME, UserCommonInfo.GBCreateStartTime);
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.GROCERIES_B_SIZE, UserCommonInfo.GBSize);

            //GroceriesC
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.GROCERIES_C_1, UserCommonInfo.GC1);
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.GROCERIES_C_2, UserCommonInfo.GC2);
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.GROCERIES_C_3, UserCommonInfo.GC3);
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.GROCERIES_C_POWER, UserCommonInfo.GCPower);
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.GROCERIES_C_CREATE_START_TIME, UserCommonInfo.GCCreateStartTime);
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.GROCERIES_C_SIZE, UserCommonInfo.GCSize);
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.GC_PROP_USE_COUNT, UserCommonInfo.GCPropUseCount);

            //Groceries other
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.GROCERIES_X, UserCommonInfo.GX);
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.GROCERIES_BOX, UserCommonInfo.GBox);
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.GROCERIES_BOX_OPEN_START_TIME1, UserCommonInfo.GBoxOpenStartTime1);
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.GROCERIES_BOX_OPEN_START_TIME2, UserCommonInfo.GBoxOpenStartTime2);
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.GROCERIES_BOX_OPEN_START_TIME3, UserCommonInfo.GBoxOpenStartTime3);
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.LAST_GET_FREE_TICKET_TIME, UserCommonInfo.LastGetFreeTicketTime);
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.GROCERIES_BOX_IS_OPENING1, UserCommonInfo.GBoxIsOpening1);
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.GROCERIES_BOX_IS_OPENING2, UserCommonInfo.GBoxIsOpening2);
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.GROCERIES_BOX_IS_OPENING3, UserCommonInfo.GBoxIsOpening3);

            //解锁蜗牛的皮肤
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.SNAIL_SKIN, UserCommonInfo.SnailSkin);
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.OWN_ALL_SNAIL_SKIN, UserCommonInfo.OwnAllSanilSkin);

            //是否可以更改用户名
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.CAN_MODIFY_USER_NAME, UserCommonInfo.CanModifyUserName);

            //GB开始使用的时间
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.GB_START_USE_TIME, UserCommonInfo.GBStartUseTime);

            //GC开始使用的时间
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.GC_START_USE_TIME, UserCommonInfo.GCStartUseTime);

            //限时礼包    ExpireEndTime
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.EXPIRE_GIFT_ID, UserCommonInfo.ExpireGiftID);
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.EXPIRE_END_TIME, UserCommonInfo.ExpireEndTime);
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.OPEN_BLACKHOLE_TIP_COUNT, UserCommonInfo.OpenBHTipCount);
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.OWN_SNAIL_SKIN_ID_ARRAY, JsonConvert.SerializeObject(UserCommonInfo.OwnSnailSkinIdArray));

            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.LEVEL_LOSE_TIME_ARRAY, JsonConvert.SerializeObject(UserCommonInfo.LevelLoseTimeArray));
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.GC_LEVEL_ID_ARRAY, JsonConvert.SerializeObject(UserCommonInfo.GCLevelIdArray));
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.OWN_SKILL_ID_ARRAY, JsonConvert.SerializeObject(UserCommonInfo.OwnSkillIdArray));
           
            // Achievement progress is serialized only when flagged, and the flag is cleared at
            // once, before the upload answers.
            if (ASrv.AchievementData.NeedUpload)
            {
                UserCommonInfo.AchievementDynamicInfo = JsonConvert.SerializeObject(ASrv.AchievementData.DynamicItems);
                AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.ACHIEVEMENT_DYNAMIC_INFO, UserCommonInfo.AchievementDynamicInfo);
                ASrv.AchievementData.NeedUpload = false;
            }

            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.ONE_DRAW_LEVEL_COUNT, UserCommonInfo.OneDrawLevelCount);
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.TII_DATA, UserCommonInfo.TIIData);
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.TASK_DATA, UserCommonInfo.TaskData);
            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.BLACK_HOLE_DATA, UserCommonInfo.BlackHoleData);

            AutoAddToUserDataChangeDic(changeUserData, PlayFabItemId.SNAIL_BUBBLE_DYNAMIC, UserCommonInfo.SnailBubbleData);

            // A diff that serializes to the same JSON as the previous one is not sent again;
            // UserDataChangeDic still takes the new diff.
            if (changeUserData.Count > 0)
            {
                bool needRefreshServer = true;
                if (UserDataChangeDic == null)
                    UserDataChangeDic = changeUserData;
                else
                {
                    var _old = JsonConvert.SerializeObject(UserDataChangeDic);
                    var _new = JsonConvert.SerializeObject(changeUserData);
                    if (_old == _new)
                        needRefreshServer = false;

                    UserDataChangeDic = changeUserData;
                }

                if (needRefreshServer)
                {
                    // Counted before publishing, so the group cannot close before this answer
                    // arrives.
                    changeGroup.itemCount++;
                    PF_UpdateUserData updateUserData = new PF_UpdateUserData();
                    updateUserData.IsSet = true;
                    updateUserData.Change = changeUserData;
                    updateUserData.Permission = PlayFab.ClientModels.UserDataPermission.Public;
                    updateUserData.SuccessCallback = changeGroup.SuccessCallback;
                    updateUserData.FailureCallback = changeGroup.ErrorCallback;
                    Publish(updateUserData);
                }
            }

        }

        /// <summary>
        /// Delta between the local value and the cached server balance; zero adds nothing. Example:
        /// local 25 and cached 30 add -5.
        /// </summary>
        private void AutoAddToCurrencyChangeDic(Dictionary<string, int> targetDic, string playfabItemId, int field)
        {
            var currentValue = PFSrv.CachedPlayerInfo.InfoResultPayload.UserVirtualCurrency[playfabItemId];
            var changeValue = field - currentValue;
            if (changeValue != 0)
            {
                targetDic.Add(playfabItemId, changeValue);
            }
        }

        /// <summary>
        /// Compares string forms, so bools compare as "True"/"False", and a field absent from the
        /// cache is always included. Example: LineLevel 4 against a cached "3" adds "4".
        /// </summary>
        private void AutoAddToUserDataChangeDic<TUserCommonInfoFieldType>(Dictionary<string, string> targetDic, string playfabItemId, TUserCommonInfoFieldType field)
        {
            PlayFab.ClientModels.UserDataRecord userDataRecord;
            if (PFSrv.CachedPlayerInfo.InfoResultPayload.UserData.TryGetValue(playfabItemId, out userDataRecord))
            {
                if (field.ToString() != userDataRecord.Value)
                {
                    targetDic.Add(playfabItemId, field.ToString());
                }
            }
            else
            {
                targetDic.Add(playfabItemId, field.ToString());
            }
        }

        // 好友列表

        public override void D_GetFriendsListHandler(D_GetFriendsList data)
        {
            base.D_GetFriendsListHandler(data);
            // The callbacks only report status strings; no friend data is passed through them.
            var getFriendsList = new PF_GetFriendsList();
            getFriendsList.ResultCallback = delegate(PlayFab.ClientModels.GetFriendsListResult request)
            {
                data.SuccessCallback.Invoke("#PF_GetFriendsList success");
            };
            getFriendsList.ErrorCallback = delegate(PlayFab.PlayFabError error)
            {
                data.SuccessCallback.Invoke("#PF_GetFriendsList failed");
            };
            Publish(getFriendsList);
        }

        /// <summary>
        /// Maps the cached friend list to FriendInfoEntry in its order; Facebook id and name are
        /// filled only for friends with Facebook info.
        /// </summary>
        public List<FriendInfoEntry> GetFriendList()
        {
            List<FriendInfoEntry> list = new List<FriendInfoEntry>();
            foreach (PlayFab.ClientModels.FriendInfo friendInfo in PFSrv.CachedFriendsInfo.Friends)
            {
                var fie = new FriendInfoEntry();
                fie.PlayFabId = friendInfo.FriendPlayFabId;
                fie.Username = friendInfo.Username;
                fie.DisplayName = friendInfo.TitleDisplayName;
                if (friendInfo.FacebookInfo != null)
                {
                    fie.FacebookId = friendInfo.FacebookInfo.FacebookId;
                    fie.FacebookName = friendInfo.FacebookInfo.FullName;
                }
                list.Add(fie);
            }
            return list;
        }

        /// <summary>
        /// Same mapping, keyed by FriendPlayFabId; Dictionary.Add throws if an id appears twice.
        /// </summary>
        public Dictionary<string, FriendInfoEntry> GetFriendDictionary()
        {
            Dictionary<string, FriendInfoEntry> dic = new Dictionary<string, FriendInfoEntry>();
            for (int idFriend = 0; idFriend < PFSrv.CachedFriendsInfo.Friends.Count; idFriend++)
            {
                PlayFab.ClientModels.FriendInfo friendInfo = PFSrv.CachedFriendsInfo.Friends[idFriend];

                var fie = new FriendInfoEntry();
                fie.PlayFabId = friendInfo.FriendPlayFabId;
                fie.Username = friendInfo.Username;
                fie.DisplayName = friendInfo.TitleDisplayName;
                if (friendInfo.FacebookInfo != null)
                {
                    fie.FacebookId = friendInfo.FacebookInfo.FacebookId;
                    fie.FacebookName = friendInfo.FacebookInfo.FullName;
                }

                dic.Add(friendInfo.FriendPlayFabId, fie);
            }
            return dic;
        }

        /// <summary>
        /// Requests another player's stored stat list for one stage. The data is not passed back;
        /// GetUserData_UserStatInfo later looks it up in PFSrv.GetUserDataRequestResultPairList.
        /// Both callbacks must be set.
        /// </summary>
        public override void D_GetUserData_UserStatInfoHandler(D_GetUserData_UserStatInfo data)
        {
            base.D_GetUserData_UserStatInfoHandler(data);

            var keyUserStatInfo = string.Format(PlayFabItemId.XXX_USER_STAT_INFO_LIST, data.StageId);


           var gStr = new PF_GetUserData()
           {
               PlayFabId = data.PlayFabId,
               RequestKeys = new List<string>() { keyUserStatInfo }
           };

           gStr.ResultCallback = delegate(PlayFab.ClientModels.GetUserDataResult result)
           {
               data.SuccessCallback.Invoke("#D_GetUserData_UserStatInfoHandler success", data.PlayFabId);
           };

           gStr.ErrorCallback = delegate(PlayFab.PlayFabError error)
           {
               data.FailureCallback.Invoke("#D_GetUserData_UserStatInfoHandler failed: " + error.ErrorMessage);
           };

           Publish(gStr);
        }

        /// <summary>
        /// Finds the cached GetUserData result for this player that contains the stage's stat key
        /// and returns the first record of its JSON list. That is the best one, because
        /// D_FinishStageHandler writes these lists sorted by score. A missing entry, bad JSON or an
        /// empty list returns null. More than one matching cached result makes SingleOrDefault
        /// throw.
        /// </summary>
        public UserStageStatInfo GetUserData_UserStatInfo(string playFabId,string stageId)
        {
            string userStatInfoKey = string.Format(PlayFabItemId.XXX_USER_STAT_INFO_LIST, stageId);
            var keys = new List<string>() { userStatInfoKey };
            E.print("PFSrv.GetUserDataRequestResultPairList:\n" + JsonConvert.SerializeObject(PFSrv.GetUserDataRequestResultPairList, Formatting.Indented), LogTag);
            string jsonStr = (from a in PFSrv.GetUserDataRequestResultPairList
                              where a.request.PlayFabId == playFabId
                                && JsonConvert.SerializeObject(a.request.Keys) == JsonConvert.SerializeObject(a.request.Keys)
                                && a.result.Data.ContainsKey(userStatInfoKey)
                              select a.result.Data[userStatInfoKey].Value).SingleOrDefault();

            if (jsonStr != null)
            {
                UserStageStatInfo data;
                try
                {
                    data = (JsonConvert.DeserializeObject<List<UserStageStatInfo>>(jsonStr)).First();
                }
                catch (Exception)
                {
                    data = null;
                }
                return data;
            }
            return null;
        }

        /// <summary>
        /// Forwards to PF_AddFriend with the caller's callbacks.
        /// </summary>
        public override void D_AddFriendHandler(D_AddFriend data)
        {
            base.D_AddFriendHandler(data);
            var addFriend = new PF_AddFriend();
            addFriend.PlayFabId = data.PlayFabId;
            addFriend.SuccessCallback = data.SuccessCallback;
            addFriend.FailureCallback = data.FailureCallback;
            Publish(addFriend);
        }

        /// <summary>
        /// Forwards to PF_RemoveFriend, passing the caller's failure action as given.
        /// </summary>
        public override void D_RemoveFriendHandler(D_RemoveFriend data)
        {
            base.D_RemoveFriendHandler(data);
            var rf = new PF_RemoveFriend();
            rf.PlayFabId = data.PlayFabId;
            rf.SuccessCallback = data.SuccessCallback;
            rf.FailureCallback = data.FailureCallabck;
            Publish(rf);
        }

        //facebook
        public override void D_LinkFacebookHandler(D_LinkFacebook data)
        {
            base.D_LinkFacebookHandler(data);

            // 开始一项 Facebook 互动后, 直接有下列一条和两条Command发出就可以

            var cwl = new FacebookInteractionCommand();
            cwl.itemToFacebookInteraction = FacebookInteractionItem.WillLogin;
            this.Publish(cwl);

            // WillLogin was sent before this request. On success, LoginSuccess is sent, task_002
            // counts, the Facebook id is set from FacebookService.Instance.PFUserId, and the name
            // is emptied. On failure, "#cancelled" sends CancelLogin and anything else sends
            // LoginFailed; then the message and code are forwarded.
            var linkFacebook = new PF_LinkFacebookAccount();

            linkFacebook.SuccessCallback = delegate(string s)
            {
                Debug.Log("D_LinkFacebookHandler: SuccessCallback: " + s);

                var slfbi = new FacebookInteractionCommand();
                slfbi.itemToFacebookInteraction = FacebookInteractionItem.LoginSuccess;
                this.Publish(slfbi);

                TaskManager.Instance.IncreaseTaskValue("task_002", 1);

                // 为避免重新登入后cache仍然缓存了旧的LinkFacebook数值, 所以要手动的先修改一下Cache并存回
                DataService.instance.UserCommonInfo.FacebookId = FacebookService.Instance.PFUserId;
                DataService.instance.UserCommonInfo.FacebookName = string.Empty;

                data.SuccessCallback.Invoke(s);
            };
            linkFacebook.FailureCallback = delegate(string eStr, int eCode)
            {
                
                if (eStr == "#cancelled")
                {
                    var cwl_ = new FacebookInteractionCommand();
                    cwl_.itemToFacebookInteraction = FacebookInteractionItem.CancelLogin;
                    this.Publish(cwl_);
                }
                else
                {
                    var lfbf = new FacebookInteractionCommand();
                    lfbf.itemToFacebookInteraction = FacebookInteractionItem.LoginFailed;
                    this.Publish(lfbf);
                }

                var errorMessage = "#LinkFacebook failed: " + eStr;
                Debug.Log(errorMessage + " Code: " + eCode);
                data.FailureCallback.Invoke(errorMessage, eCode);
            };
            Publish(linkFacebook);
        }

        public override void D_UnlinkFacebookHandler(D_UnlinkFacebook data)
        {
            base.D_UnlinkFacebookHandler(data);

            // Logout is sent before the unlink request. On success the local Facebook fields are
            // cleared, creating UserCommonInfo first if it is null; the failure action is
            // forwarded unchanged.
            var flfbcwl = new FacebookInteractionCommand();
            flfbcwl.itemToFacebookInteraction = FacebookInteractionItem.Logout;
            this.Publish(flfbcwl);

            var linkFacebook = new PF_UnlinkFacebookAccount();
            linkFacebook.SuccessCallback = delegate(string s)
            {
                if (this.UserCommonInfo == null)
                {
                    this.UserCommonInfo = new UserCommonInfo();
                }
                this.UserCommonInfo.FacebookId = null;
                this.UserCommonInfo.FacebookName = null;
                data.SuccessCallback.Invoke("#UnlinkFacebook success");
            };
            linkFacebook.FailureCallback = data.FailureCallback;
            Publish(linkFacebook);
        }

        public override void D_UpdateDisplayNameHandler(D_UpdateDisplayName data)
        {
            base.D_UpdateDisplayNameHandler(data);
            var updateDisplayName = new PF_UpdateUserTitleDisplayName();
            updateDisplayName.DisplayName = data.DisplayName;
            // On success the name is taken from the PlayFab cache rather than from
            // data.DisplayName, so UserCommonInfo mirrors whatever the cache holds after the
            // update.
            updateDisplayName.SuccessCallback = delegate(string s)
            {
                UserCommonInfo.DisplayName = PFSrv.CachedPlayerInfo.InfoResultPayload.AccountInfo.TitleInfo.DisplayName;
                data.SuccessCallback.Invoke(s);
            };
            updateDisplayName.FailureCallback = data.FailureCallback;
            Publish(updateDisplayName);
        }

        /// <summary>
        /// Returns the first open stage in list order, or FirstStageId when none is open.
        /// </summary>
        private string GetCurrentStageId()
        {
            IEnumerable<StageInfo> si = StageInfoList.Where(a => a.StageStatus == 1);
            int amountCurrentStageNode = si.Count();
            String outCurrentStageId = null;
            // 如果没有游戏到当前步骤关卡的最小step, 默认指向第一关关卡                      
            if (amountCurrentStageNode == 0)
            {
                outCurrentStageId = FirstStageId;
            }
            else
            {
                outCurrentStageId = si.Select(a => a.StageId).First();
            }
            return outCurrentStageId;
        }

        /// <summary>
        /// Adds experience and applies level-ups. The first positive gain after an animation
        /// snapshots the old experience and grade. HasNewChanged stays true until
        /// AfterExperienceAnimHandler runs, so several gains before the animation keep the earliest
        /// snapshot. CalcUpgrade then turns the total into a target grade and remaining experience,
        /// and every grade from the previous one to the new one, inclusive, grants its
        /// UnlockSkillId if not owned yet.
        /// </summary>
        public override void AddExperienceHandler(AddExperience data)
        {
            base.AddExperienceHandler(data);
            if (data.Xp > 0)
            {
                if (!ExperienceData.HasNewChanged)
                {
                    ExperienceData.LastExp = UserCommonInfo.TotalExp;
                    ExperienceData.LastGrade = UserCommonInfo.LineLevel;
                }
                ExperienceData.HasNewChanged = true;
            }
            UserCommonInfo.TotalExp += data.Xp;
            var result = ExperienceData.CalcUpgrade(UserCommonInfo.LineLevel, UserCommonInfo.TotalExp);
            if (result.increaseGrade)
            {
                PlayerSetLevelCommand scmd = new PlayerSetLevelCommand();
                scmd.level = result.TargetGrade;
                Publish(scmd);
            }
            int prevLevel = UserCommonInfo.LineLevel;
            // TotalExp is replaced by result.RemainExp, and LineLevel by result.TargetGrade.
            UserCommonInfo.TotalExp = result.RemainExp;
            UserCommonInfo.LineLevel = result.TargetGrade;
            int currLevel = UserCommonInfo.LineLevel;
            if (prevLevel < currLevel)
            {
                PlayerSetLevelCommand scmd = new PlayerSetLevelCommand();
                scmd.level = currLevel;
                Publish(scmd);
            }
            // The range includes the previous grade, whose skill is already owned and so is not
            // added twice. -1 means no skill. Each grade must appear exactly once in GradeInfos
            // for Single() to succeed.
            for (int lv = prevLevel; lv <= currLevel; lv++)
            {
                bool pass_level(GradeInfo gi)
                {
                    return gi.Grade == lv;
                }
                int skill_id = ExperienceData.GradeInfos.Where(pass_level).Single().UnlockSkillId;
                if (skill_id != -1)
                {
                    if (!UserCommonInfo.OwnSkillIdArray.Exists(id => id == skill_id))
                    {
                        UserCommonInfo.OwnSkillIdArray.Add(skill_id);
                        UserCommonInfo.OwnSkillIdArray.Sort();
                    }
                }
            }
        }

        /// <summary>
        /// Ends the experience animation window, so the next positive gain takes a new snapshot.
        /// </summary>
        public override void AfterExperienceAnimHandler(AfterExperienceAnim data)
        {
            base.AfterExperienceAnimHandler(data);
            ExperienceData.HasNewChanged = false;
        }

        /// <summary>
        /// Builds display rows in leaderboard order. Each row starts from defaults (level 1, 0
        /// stars, S-level 0, skin "0"). When the player has a DynamoDB stage entry, the row takes
        /// level, stars, skin, likes, watches, replay key and S-level from its best record. IsMe
        /// marks the logged-in player's row.
        /// </summary>
        private List<LeaderboardEntry> DBStageInfo2LeaderboardEntryList(List<PlayFab.ClientModels.PlayerLeaderboardEntry> entry_list, List<DBStageInfo> dbStageInfoList)
        {
            var newLeaderboardEntryList = new List<LeaderboardEntry>();
            for (int idx_pi = 0; idx_pi < entry_list.Count; idx_pi++)
            {
                PlayFab.ClientModels.PlayerLeaderboardEntry entry = entry_list[idx_pi];

                var lbe = new LeaderboardEntry();
                lbe.IsMe = entry.PlayFabId == UserCommonInfo.PlayFabId;
                lbe.PlayFabId = entry.PlayFabId;
                lbe.DisplayName = entry.DisplayName;
                lbe.Score = entry.StatValue;
                lbe.Position = entry.Position;
                lbe.LineLevel = 1;
                lbe.CurrentStar = 0;
                lbe.SLevel = 0;
                lbe.CurrentSkinId = "0";

                if (dbStageInfoList.Exists(a => a.playfab_id == entry.PlayFabId))
                {
                    var dbStageInfo = dbStageInfoList.SingleOrDefault(a => a.playfab_id == entry.PlayFabId);

                    if (dbStageInfo.user_stat_info_list != null && dbStageInfo.user_stat_info_list.Count > 0)
                    {
                        UserStageStatInfo us = dbStageInfo.user_stat_info_list[0];
                        lbe.LineLevel = us.LineLevel;
                        lbe.CurrentStar = us.CurrentStar;
                        lbe.CurrentSkinId = us.CurrentSkinId;
                        lbe.Liked = us.like;
                        lbe.Watched = us.watch;
                        lbe.ReplayS3Key = us.replay_s3_key;
                        lbe.ReplayS3Broken = us.replay_s3_broken;
                        lbe.CreateTime = us.CreateTime;
                        lbe.SLevel = us.SLevel;
                    }
                }

                newLeaderboardEntryList.Add(lbe);
            }

            return newLeaderboardEntryList;
        }

        /// <summary>
        /// When the player has no row, a zero-score row is appended with Position equal to the row
        /// count before the append. Example: five rows get a self row at Position 5.
        /// </summary>
        private void AddSelfLeaderboardData(List<LeaderboardEntry> lbeList)
        {
            if (lbeList.Find(entry => entry.IsMe) == null)
            {
                lbeList.Add(new LeaderboardEntry()
                {
                    IsMe = true,
                    PlayFabId = this.UserCommonInfo.PlayFabId,
                    DisplayName = this.UserCommonInfo.DisplayName,
                    Score = 0,
                    Position = lbeList.Count,
                    LineLevel = this.UserCommonInfo.LineLevel,
                    CurrentStar = 0,
                    SLevel = 0,
                    CurrentSkinId = this.UserCommonInfo.SnailSkin.ToString()
                });
            }
        }

        /// <summary>
        /// Overrides the player's own row with the local best score, S-level and stars, since local
        /// results may not have reached the server yet. Does nothing when the stage list is not
        /// loaded or the stage has no records.
        /// </summary>
        private void SetSelfLocalData(List<LeaderboardEntry> lbeList, string stage_id)
        {
            LeaderboardEntry self = lbeList.Find(a => a.IsMe);
            if (self != null)
            {
                StageInfo local_stage_info = GetStageInfoDirectly(stage_id);
                if (local_stage_info != null && local_stage_info.UserStatInfoList != null && local_stage_info.UserStatInfoList.Count > 0)
                {
                    self.Score = local_stage_info.UserStatInfoList[0].CurrentScore;
                    self.SLevel = local_stage_info.MaxSLevel;
                    self.CurrentStar = local_stage_info.MaxStar;
                }
            }
        }

        /// <summary>
        /// Works in two steps: fetch the leaderboard page for the stage's score statistic, then
        /// fetch the DynamoDB stage entries for the players on it and merge them. The page is read
        /// from PFSrv.GetLeaderboardRequestResultPairList[0], not from the callback argument.
        /// </summary>
        public override void D_GetLeaderboardExHandler(D_GetLeaderboardEx data)
        {
            base.D_GetLeaderboardExHandler(data);
            // The statistic name comes from the same per-stage format key that
            // D_FinishStageHandler updates.
            var keyUserStageStatisticsName = string.Format(PlayFabItemId.XXX_USER_STAT_SCORE, data.StageId);

            var gSLP = new PF_GetLeaderboard();
            gSLP.StatisticName = keyUserStageStatisticsName;
            gSLP.StartPosition = data.StartPosition;
            gSLP.MaxResultsCount = data.MaxResultCount;
            gSLP.SuccessCallback = delegate(string s)
            {
                // 取出 StatisticsLeaderBoard
                var entry_list = PFSrv.GetLeaderboardRequestResultPairList[0].result.Leaderboard;

                // 然后根据 PlayFabId 来从 DynamoDB 提取用户统计数据
                List<string> playFabIds = entry_list.Select(entry => entry.PlayFabId).ToList();

                var gssis = new DynamoDB_GetStageInfos();
                gssis.StageId = data.StageId;
                gssis.PlayFabIds = playFabIds;
            
                gssis.SuccessCallback = delegate(List<DBStageInfo> _s)
                {
                    var dbStageInfoList = _s;
                    List<LeaderboardEntry> newLeaderboardEntryList = this.DBStageInfo2LeaderboardEntryList(entry_list, dbStageInfoList);
                    this.SetSelfLocalData(newLeaderboardEntryList, data.StageId);
                    data.SuccessCallback.Invoke(newLeaderboardEntryList);
                };
                gssis.FailureCallback = data.FailureCallback;
                this.Publish(gssis);
            };
            gSLP.FailureCallback = data.FailureCallback;
            Publish(gSLP);
        }

        /// <summary>
        /// Same two-step merge for the page around the current player, read from
        /// GetLeaderboardAroundCurrentUserRequestResultPairList[0].
        /// </summary>
        public override void D_GetLeaderboardAroundCurrentUserExHandler(D_GetLeaderboardAroundCurrentUserEx data)
        {
            base.D_GetLeaderboardAroundCurrentUserExHandler(data);

            var keyUserStageStatisticsName = string.Format(PlayFabItemId.XXX_USER_STAT_SCORE, data.StageId);


            var gSLP = new PF_GetLeaderboardAroundCurrentUser();
            gSLP.StatisticName = keyUserStageStatisticsName;
            gSLP.MaxResultsCount = data.MaxResultCount;
            gSLP.SuccessCallback = delegate(string s)
            {
                var entry_list = PFSrv.GetLeaderboardAroundCurrentUserRequestResultPairList[0].result.Leaderboard;

                // 然后根据 PlayFabId 来从 DynamoDB 提取用户统计数据
                List<string> playFabIds = entry_list.Select(entry => entry.PlayFabId).ToList();

                var gssis = new DynamoDB_GetStageInfos();
                gssis.StageId = data.StageId;
                gssis.PlayFabIds = playFabIds;

                gssis.SuccessCallback = delegate(List<DBStageInfo> _s)
                {
                    var dbStageInfoList = _s;
                    List<LeaderboardEntry> newLeaderboardEntryList = this.DBStageInfo2LeaderboardEntryList(entry_list, dbStageInfoList);
                    this.SetSelfLocalData(newLeaderboardEntryList, data.StageId);
                    data.SuccessCallback.Invoke(newLeaderboardEntryList);
                };
                gssis.FailureCallback = data.FailureCallback;
                this.Publish(gssis);
            };
            gSLP.FailureCallback = data.FailureCallback;
            Publish(gSLP);
        }

        /// <summary>
        /// Same two-step merge for friends. Unlike the other two, it adds a zero-score row for the
        /// player when missing, before local data overrides it.
        /// </summary>
        public override void D_GetFriendLeaderboardExHandler(D_GetFriendLeaderboardEx data)
        {
            base.D_GetFriendLeaderboardExHandler(data);

            var keyUserStageStatisticsName = string.Format(PlayFabItemId.XXX_USER_STAT_SCORE, data.StageId);


            var gSLP = new PF_GetFriendLeaderboard();
            gSLP.StatisticName = keyUserStageStatisticsName;
            gSLP.MaxResultCount = data.MaxResultCount;
            gSLP.SuccessCallback = delegate(string s)
            {
                var entry_list = PFSrv.GetFriendLeaderboardRequestResultPairList[0].result.Leaderboard;

                // 然后根据 PlayFabId 来从 DynamoDB 提取用户统计数据
                List<string> playFabIds = entry_list.Select(entry => entry.PlayFabId).ToList();

                var gssis = new DynamoDB_GetStageInfos();
                gssis.StageId = data.StageId;
                gssis.PlayFabIds = playFabIds;

                gssis.SuccessCallback = delegate(List<DBStageInfo> _s)
                {
                    var dbStageInfoList = _s;
                    List<LeaderboardEntry> newLeaderboardEntryList = this.DBStageInfo2LeaderboardEntryList(entry_list, dbStageInfoList);
                    this.AddSelfLeaderboardData(newLeaderboardEntryList);
                    this.SetSelfLocalData(newLeaderboardEntryList, data.StageId);
                    data.SuccessCallback.Invoke(newLeaderboardEntryList);
                };
                gssis.FailureCallback = data.FailureCallback;
                this.Publish(gssis);
            };
            gSLP.FailureCallback = data.FailureCallback;
            Publish(gSLP);
        }

        /// <summary>
        /// Packs up to three dot-separated parts as major*1000000 + minor*1000 + patch. Example:
        /// "1.2.3" gives 1002003 and "2.10" gives 2010000. Parts must be numeric, and minor and
        /// patch must stay below 1000 to keep the order.
        /// </summary>
        public int VersionToInteger(string version)
        {
            string[] vs = version.Split(".".ToCharArray());
            int vc = 0;
            vc += Convert.ToInt32(vs[0]) * 1000000;
            if (vs.Length > 1)
            {
                vc += Convert.ToInt32(vs[1]) * 1000;
            }
            if (vs.Length > 2)
            {
                vc += Convert.ToInt32(vs[2]);
            }
            return vc;
        }

        /// <summary>
        /// True when the running version, as packed by VersionToInteger, is below MiscTable's
        /// PFStatisticsMinimumVersion. Example: 1.1.9 (1001009) against 1.2.0 (1002000) is limited.
        /// </summary>
        public bool BeStatisitcsLimited()
        {
            Debug.LogFormat("Version Limited: user:{0} server min:{1}",
                UserCommonInfo.Version, GeneralInfo.MiscTable["PFStatisticsMinimumVersion"]["v0"].Value<string>());

            int ucv = VersionToInteger(UserCommonInfo.Version);
            int min = VersionToInteger(GeneralInfo.MiscTable["PFStatisticsMinimumVersion"]["v0"].Value<string>());
            if (ucv < min)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reconciles one stage with its DynamoDB entry; an outdated client fails at once. When the
        /// cloud has no entry or a lower status, local data is pushed: the replay file, if present,
        /// goes to S3 first under a fresh GUID key, then the stage record follows, and the score
        /// statistic is sent separately. Otherwise the cloud record list replaces the local one. A
        /// failed lookup only logs, so neither callback runs and the stage stays pending.
        /// </summary>
        public override void D_SyncLocalStageInfoHandler(D_SyncLocalStageInfo data)
        {
            base.D_SyncLocalStageInfoHandler(data);

            if (this.BeStatisitcsLimited())
            {
                this.Publish(new Noti_PostNotification()
                    {
                        Content = "Need a new version to update user data"
                    });
                data.FailureCallback.Invoke("版本被限制同步,请升级最新的游戏版本");
                return;
            }
            // to get current cloud data ...
            var getStage = new DynamoDB_GetStageInfo();
            getStage.PlayFabId = this.UserCommonInfo.PlayFabId;
            getStage.StageId = data.StageId;
            getStage.SuccessCallback = delegate(DBStageInfo db_stage_info) {
                // "level_004" gives index 3.
                int stage_idx = Convert.ToInt32(data.StageId.Split('_')[1]) - 1;
                if (
                    db_stage_info == null
                    ||
                    (db_stage_info.stage_status < this.StageInfoList[stage_idx].StageStatus)
                    )
                {
                    // The local replay file is located through RecordService's file naming for the
                    // stage's record id.
                    string fileName = RecordService.Instance.GetFullFileName(RecordService.ToRecordStageId(data.StageId));
                    // before upload, check if file exist...
                    if (System.IO.File.Exists(fileName))
                    {
                        // 推送录像数据到 AWS S3
                        var binaryData = System.IO.File.ReadAllBytes(fileName);

                        // A new GUID per upload keeps each replay under a distinct S3 key.
                        var objectKey = S3Service.GetFileKey(this.UserCommonInfo.PlayFabId, data.StageId, Guid.NewGuid().ToString());

                        var sUploadRecFile = new S3_UploadRecFile();
                        sUploadRecFile.ObjectKey = objectKey;
                        sUploadRecFile.Data = new System.IO.MemoryStream(binaryData);

                        // The stage's best record takes the new key and a like count of 0 before
                        // the record is written; at least one record must exist.
                        sUploadRecFile.SuccessCallback = delegate(string s) {
                            var si = this.StageInfoList[stage_idx];
                            si.UserStatInfoList[0].like = 0;
                            si.UserStatInfoList[0].replay_s3_key = objectKey;

                            var setStageInfo = new DynamoDB_SetStageInfo();
                            setStageInfo.PlayFabId = this.UserCommonInfo.PlayFabId;
                            setStageInfo.StageInfo = this.StageInfoList[stage_idx];
                            setStageInfo.SuccessCallback = delegate(string s1) {
                                Debug.Log(s1);
                                data.SuccessCallback.Invoke("与服务器同步,补传录像数据与关卡数据完成. " + data.StageId);
                            };
                            setStageInfo.FailureCallback = delegate(string f1) {
                                Debug.Log(f1);
                                data.FailureCallback.Invoke("与服务器同步录像数据失败 1#. " + data.StageId);
                            };
                            this.Publish(setStageInfo);

                        };
                        sUploadRecFile.FailureCallback = delegate(string f) {
                            data.FailureCallback.Invoke("与服务器同步录像数据失败 2#. " + data.StageId);
                        };

                        this.Publish(sUploadRecFile);
                    }
                    else
                    {
                        Debug.Log("本地录像损坏: " + data.StageId);

                        var setStageInfo = new DynamoDB_SetStageInfo();
                        setStageInfo.PlayFabId = this.UserCommonInfo.PlayFabId;
                        setStageInfo.StageInfo = this.StageInfoList[stage_idx];
                        setStageInfo.SuccessCallback = delegate(string s1)
                        {
                            Debug.Log(s1);
                            data.SuccessCallback.Invoke("与服务器同步,补传录像数据与关卡数据完成. " + data.StageId);
                        };
                        setStageInfo.FailureCallback = delegate(string f1) {
                            Debug.Log(f1);
                            data.FailureCallback.Invoke("与服务器同步录像数据失败 1#. " + data.StageId);
                        };
                        this.Publish(setStageInfo);
                    }

                    // 推送统计数据,与游戏流程无关了
                    if (
                        this.StageInfoList[stage_idx].UserStatInfoList != null
                        && this.StageInfoList[stage_idx].UserStatInfoList.Count > 0
                       )
                    {
                        // Sent without callbacks, so its outcome does not affect what the caller
                        // hears.
                        var updateStat = new PF_UpdateUserStatistics();
                        updateStat.Data = new Dictionary<string, int>();
                        updateStat.Data.Add(string.Format(PlayFabItemId.XXX_USER_STAT_SCORE, data.StageId), this.StageInfoList[stage_idx].UserStatInfoList[0].CurrentScore);
                        this.Publish(updateStat);
                    }

                }
                else
                {
                    // 云端有关卡进度, 且大于本地数据, 拉过来覆盖本地数据
                    this.StageInfoList[stage_idx].UserStatInfoList = db_stage_info.user_stat_info_list;

                    string userStageListJson = JsonConvert.SerializeObject(db_stage_info.user_stat_info_list);
                    PlayerPrefs.SetString(string.Format(PlayFabItemId.XXX_USER_STAT_INFO_LIST, data.StageId), userStageListJson);

                    data.SuccessCallback.Invoke("与服务器同步,下载数据完成. " + data.StageId);
                }
            };
            getStage.FailureCallback = delegate(string fs) {
                Debug.Log("D_SyncLocalStageInfo: " + fs);
            };
            Publish(getStage);
        }

        /// <summary>
        /// Price from IAPGoodsTable by platform: cny_google on Android, cny_apple on iOS, 0
        /// elsewhere.
        /// </summary>
        public float getCNYbyIAPGoodsName(string goodsName)
        {
            if (UnityEngine.Application.platform == RuntimePlatform.Android)
            {
                return this.GeneralInfo.IAPGoodsTable[goodsName]["cny_google"].Value<float>();
            }
            else if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer)
            {
                return this.GeneralInfo.IAPGoodsTable[goodsName]["cny_apple"].Value<float>();
            }
            else
            {
                return 0.0f;
            }
        }

        /// <summary>
        /// SelectToken with an empty path returns the table itself. Its properties are scanned for
        /// an "id" equal to goodsId; the last match wins because the loop does not stop. The
        /// matching property name is priced by getCNYbyIAPGoodsName, and no match returns 0.
        /// </summary>
        public float getCNYbyIAPGoodsID(string goodsId)
        {
            JToken _collection = this.GeneralInfo.IAPGoodsTable.SelectToken(string.Empty);
            string goodsName = string.Empty;
            for (int i = 0; i < _collection.Count(); i++)
            {
                JToken jToken = _collection.ElementAt(i);
                JProperty jProp = jToken as JProperty;
                if (jProp.Value["id"].Value<string>() == goodsId)
                {
                    goodsName = jProp.Name;

                }
            }
            if (!string.IsNullOrEmpty(goodsName))
            {
                return this.getCNYbyIAPGoodsName(goodsName);
            }
            return 0.0f;
        }

        /// <summary>
        /// Diamonds granted for a purchase. The IAP id leads to a product key in IAPGoodsTable,
        /// which selects the DiamondPriceTable row with that product_id; with no match, the first
        /// row is used. The bonus "increment" counts only while expire_datetime lies after the
        /// server time. Example: quantity 100 and increment 20 with expiry tomorrow give 120; after
        /// expiry, 100.
        /// </summary>
        public int GetIAPDiamondGoodsGetCountByIAPId(string IAPId)
        {
            string product_id = string.Empty;

            //第一步 iapid->product_id
            foreach (var i in this.GeneralInfo.IAPGoodsTable)
            {
                if (i.Value["id"].Value<string>() == IAPId)
                {
                    product_id = i.Key;
                    break;
                }
            }
            //第二步, 获取 DiamondPriceTable设定
            JToken xpt = this.GeneralInfo.DiamondPriceTable[0];
            foreach (var i in this.GeneralInfo.DiamondPriceTable)
            {
                if (i["product_id"].Value<string>() == product_id)
                {
                    xpt = i;
                    break;
                }
            }

            // 第三步 returnresult
            int _increment = 0;
            if (xpt["increment"] != null)
            {
                _increment = xpt["increment"].Value<int>();
            }
            int _diamond_quantity = xpt["diamond_quantity"].Value<int>();

            bool _ev = false;
            if (xpt["expire_datetime"] != null)
            {
                string _expire_datetime = xpt["expire_datetime"].Value<string>();
                // The offset is cast to whole seconds, and only a strictly positive remainder
                // keeps the bonus.
                _ev = (int)DateTime.Parse(_expire_datetime).Subtract(timeService.GetCurrentTime()).TotalSeconds > 0;

            }
            // 在特价活动有效期间内则发放增量+额外
            _increment = _ev ? _increment : 0;

            return _increment + _diamond_quantity;
        }

        /// <summary>
        /// Grants every shell listed in ShellPriceTable, reports a real-money payment priced by the
        /// ALL_SHELLS_OF_SNAILS entry, and sets OwnAllSanilSkin, which the next save uploads as
        /// OWN_ALL_SNAIL_SKIN.
        /// </summary>
        public void GetAllShopSnailSkin()
        {
            for (int i = 0; i < this.GeneralInfo.ShellPriceTable.Count; i++)
            {
                int shop_snail_skin_id = this.GeneralInfo.ShellPriceTable[i]["shell_id"].Value<int>();
                SnailSkinUIService.Instance.TryGetNewSnailSkin(shop_snail_skin_id);
            }
            var payRealMoneyCommand = new PayRealMoneyCommand();
            payRealMoneyCommand.cash = this.getCNYbyIAPGoodsName("ALL_SHELLS_OF_SNAILS");
            payRealMoneyCommand.itemToPay = PayItem.MaxLivesLimition;
            payRealMoneyCommand.count = 1;
            this.Publish(payRealMoneyCommand);

            this.UserCommonInfo.OwnAllSanilSkin = true;
        }

        /// <summary>
        /// Loads the three tables kept in the titlejsonfiles bundle and sets the flag that
        /// LoadToStageInfoList_SuccessCallback polls, so every PlayFab-path D_Load waits for this
        /// call.
        /// </summary>
        public void LoadToGeneralInfoFromLocal()
        {
            this.GeneralInfo.SnailSkinTable = JObject.Parse(AssetBundleManager.GetAssetByType<TextAsset>("titlejsonfiles", "SnailSkinTable", "default").text);
            this.GeneralInfo.SkinDic = JObject.Parse(AssetBundleManager.GetAssetByType<TextAsset>("titlejsonfiles", "SkinDic", "default").text);
            this.GeneralInfo.SnailBubbleTable = JObject.Parse(AssetBundleManager.GetAssetByType<TextAsset>("titlejsonfiles", "SnailBubbleTable", "default").text);
            AlreadyLoadToGeneralInfoFromLocal = true;
        }

        /// <summary>
        /// Alias for this, used by the helper methods below.
        /// </summary>
        private DataService DSrv
        {
            get
            {
                return this;
            }
        }

		/// <summary>
		/// Only "eng" and "chs" change the language; any other code is ignored.
		/// </summary>
		public void Localize(string language)
		{
			switch (language)
			{
			case "eng":
				I2.Loc.LocalizationManager.CurrentLanguage = "English";
				break;
			case "chs":
				I2.Loc.LocalizationManager.CurrentLanguage = "Chinese";
				break;
			}
		}

        /// <summary>
        /// Plays the stage-one tutorial replay. It opens the record HUD, calls
        /// ExecuteReplayMode(false), and copies level 1's mechanism data from GDE, a lookup that
        /// must succeed. It then labels the HUD with the record id of "level_001" and refreshes the
        /// screen once playback starts.
        /// </summary>
        public void StartStageTutorial()
        {
            RequestMenuScreenCommand c0 = new RequestMenuScreenCommand();
            c0.ScreenType = typeof(RecordHudScreenViewModel);
            this.Publish(c0);

            GameController.GetGame().ExecuteReplayMode(false);
            // 教程录像是第一关的: 录像名取自第一关的关卡数据 (TIIReplaySuff), 主界面上的当前游戏并无关卡数据
            GDELevelSceneData sceneData;
            GDEDataManager.DataDictionary.TryGetCustom("Level_001", out sceneData);
            GameController.GetGame().mechanismData = sceneData.Mechanism;

            var rpPlayFortutorial = new RP_PlayForTutorial();
            rpPlayFortutorial.StageId = "level_001";
            rpPlayFortutorial.RequestMark = RecordPlayService.Instance.recordRequestMark;
            (MenuService.Instance.GetMenuScreenViewModel(typeof(RecordHudScreenViewModel)) as RecordHudScreenViewModel).LevelNum = RecordService.ToRecordStageId(rpPlayFortutorial.StageId);
            rpPlayFortutorial.Callback = (s) =>
            {
                switch (s)
                {
                    case RP_CommandStatus.PlayStart:
                        this.Publish(new RefreshScreenCommand());
                        break;
                }
            };
            this.Publish(rpPlayFortutorial);
        }

        /// <summary>
        /// Publishes a forced start of the tutorial with the given key.
        /// </summary>
        public void TIIKeyTest(string key)
        {
            TII_TryStartTutorial cmd = new TII_TryStartTutorial();
            cmd.key = key;
            cmd.force = true;
            Publish(cmd);                     
        }

        /// <summary>
        /// Restarts the game from the intro scene. Logout runs after the save answers, whether it
        /// succeeded or failed. The logout callback clears the screen roots, unloads every listed
        /// scene, resets the uFrame kernel and the scene flow, clears need_load_asset_bundle, loads
        /// IntroScene, and makes it active one second later, once it exists.
        /// </summary>
        public void RestartFullGame()
        {
            Debug.Log("RestartFullGame!!");
            F_Logout fLogout = new F_Logout();
            fLogout.LogoutCallback = delegate(string s)
            {
                C.print("Facebook logout.");
                MapRoot.Screens.Clear();
                MenuRoot.Screens.Clear();
                SceneManager.UnloadScene("AudioScene");
                SceneManager.UnloadScene("AchievementScene");
                SceneManager.UnloadScene("FriendScene");
                SceneManager.UnloadScene("LoadingScene");
                SceneManager.UnloadScene("TutorialScene");
                SceneManager.UnloadScene("MapScene");
                SceneManager.UnloadScene("MenuScene");
                SceneManager.UnloadScene("TransitionScene");
                SceneManager.UnloadScene("IntroScene");

                uFrame.Kernel.uFrameKernel.Instance.ResetKernel();
                this.SFSrv.ResetSceneFlowService();

                PlayerPrefs.SetInt("need_load_asset_bundle", 0);
                SceneManager.LoadScene("IntroScene");

                Observable.Timer(TimeSpan.FromSeconds(1)).Subscribe(_ =>
                {
                    SceneManager.SetActiveScene(SceneManager.GetSceneByName("IntroScene"));
                }
                );
            };
            // 先存完尚未执行的 D_Save 再重启, 重新 Load 时才读得到
            var save = new D_Save();
            save.SuccessCallback = s => Publish(fLogout);
            save.FailureCallback = f => Publish(fLogout);
            Publish(save);
        }

        /// <summary>
        /// Publishes the map and menu reset commands.
        /// </summary>
        public void Reload()
        {
            Debug.Log("Reload");
            Publish(new RequestMapResetCommand());
            Publish(new RequestResetMenuCommand());
        }

        /// <summary>
        /// Stores the custom id, publishes D_Load, and then loads the local tables. The D_Load
        /// handler clears the local-tables flag, and its success step waits until this call sets it
        /// again. Success reloads map and menu; failure only logs.
        /// </summary>
        public void LoginWithUser(string custom_id)
        {
            PlayerPrefs.SetString("custom_id", custom_id);

            D_Load _data = new D_Load();
            _data.SuccessCallback = (s) => {
                Reload();
            };
            _data.FailureCallback = (f) => {
                Debug.Log("LoginWithUser failed: " + f);
            };
            Publish(_data);
            LoadToGeneralInfoFromLocal();
        }

        /// <summary>
        /// Same as the other overload, with the caller's callbacks placed on the D_Load.
        /// </summary>
        public void LoginWithUser(string custom_id, Action<string> SuccessCallback, Action<string> FailureCallback)
        {
            PlayerPrefs.SetString("custom_id", custom_id);

            D_Load _data = new D_Load();
            _data.SuccessCallback = SuccessCallback;
            _data.FailureCallback = FailureCallback;
            Publish(_data);
            LoadToGeneralInfoFromLocal();
        }

        /// <summary>
        /// Logs out and unloads the same scenes as RestartFullGame, but without resetting the
        /// kernel or loading another scene.
        /// </summary>
        public void CloseSceneForReplaceUser()
        {
            F_Logout fLogout = new F_Logout();
            fLogout.LogoutCallback = delegate(string s)
            {
                MapRoot.Screens.Clear();
                MenuRoot.Screens.Clear();
                SceneManager.UnloadScene("AudioScene");
                SceneManager.UnloadScene("AchievementScene");
                SceneManager.UnloadScene("FriendScene");
                SceneManager.UnloadScene("LoadingScene");
                SceneManager.UnloadScene("TutorialScene");
                SceneManager.UnloadScene("MapScene");
                SceneManager.UnloadScene("MenuScene");
                SceneManager.UnloadScene("TransitionScene");
                SceneManager.UnloadScene("IntroScene");               
            };
            Publish(fLogout);

        }

        /// <summary>
        /// Computes the loot for level 1 and logs it. The stage number comes from the id by regex,
        /// and the LootDropTable row whose from_stage..to_stage range contains it is chosen. Gold
        /// is split with one size. Each color's share, loot_energy times the color ratio rounded,
        /// is split over small, middle and big sizes, and each returned index names a loot key.
        /// Example: loot_energy 10 and red 0.3 give 3 red units.
        /// </summary>
        public void TestLootDrop()
        {
			string StageId = "level_001";
			int stage_number = Convert.ToInt32(Regex.Match(StageId, "[l|L]evel\\s*_\\s*([0-9]+)").Groups[1].Value);

			var loot_drop = DSrv.GeneralInfo.LootDropTable.Where(
				t => t["from_stage"].Value<int>() <= stage_number
				&& t["to_stage"].Value<int>() >= stage_number
			).FirstOrDefault() as JObject;

			var loot_key_list = new List<string>();
			var size_count_array = new int[] { DSrv.GeneralInfo.FragmentPowerTable["small"]["gold"].Value<int>() };
			int loot_gold_count = loot_drop["loot_gold"].Value<int>();
			List<int> count_array = LootDropCalc.CalcCount(loot_gold_count, size_count_array.ToList());
			count_array.ForEach(i =>
			{
				switch (i)
				{
					case 0:
						loot_key_list.Add("_gold");
						break;
					case 1:
						break;
					case 2:
						break;
				}
			});

			var color_dic_array = new JArray(
				new JObject(new JProperty("color", "red"), new JProperty("loot_key_list", new JArray("a1", "a2", "a3"))),
				new JObject(new JProperty("color", "blue"), new JProperty("loot_key_list", new JArray("b1", "b2", "b3"))),
				new JObject(new JProperty("color", "yellow"), new JProperty("loot_key_list", new JArray("c1", "c2", "c3")))
			);
			foreach (JObject color_dic in color_dic_array)
			{
				string color = color_dic["color"].Value<string>();
				var j_loot_key_list = color_dic["loot_key_list"] as JArray;
				size_count_array = new int[] {
					DSrv.GeneralInfo.FragmentPowerTable["small"][color].Value<int>(),
					DSrv.GeneralInfo.FragmentPowerTable["middle"][color].Value<int>(),
					DSrv.GeneralInfo.FragmentPowerTable["big"][color].Value<int>()
				};
				// Mathf.RoundToInt rounds halves to even, so 2.5 gives 2 and 3.5 gives 4.
				int loot_color_count = Mathf.RoundToInt(loot_drop["loot_energy"].Value<float>() * loot_drop[color].Value<float>());
				count_array = LootDropCalc.CalcCount(loot_color_count, size_count_array.ToList());
				count_array.ForEach(i =>
				{
					loot_key_list.Add(j_loot_key_list[i].Value<string>());
				});
			}

			Debug.Log("loot_key_list: " + JsonConvert.SerializeObject(loot_key_list));
        }

        /// <summary>
        /// Downloads the object at the key built from "_playfabid", "_stageid" and "_filename",
        /// reads S3Srv.hotCacheStream as ASCII, and shows the text in a notice.
        /// </summary>
        public void TestS3Download()
        {
            var dS3 = new S3_DownloadRecFile();
            dS3.SuccessCallback = (s) => {
                E.print("S3_DownloadRecFile SuccessCallback: " + s);

                string r = string.Empty;
                using (var sr = new System.IO.StreamReader(S3Srv.hotCacheStream, System.Text.Encoding.ASCII))
                {
                    r = sr.ReadToEnd();
                }
                var nr = new Noti_PostNotification();
                nr.Content = "Data at S3: " + r;
                Publish(nr);
            };
            dS3.FailureCallback = (f) => {
                E.print("S3_DownloadRecFile FailureCallback: " + f);
            };
            dS3.ObjectKey = S3Service.GetFileKey("_playfabid", "_stageid", "_filename");
            Publish(dS3);
        }

        /// <summary>
        /// Reads TestUpload/HelloWorld.txt beside the project, LZMA-compresses it on a worker
        /// thread via Observable.Start, and returns to the main thread. It logs sizes, ratio and
        /// time, then uploads the compressed bytes. Example: 1000 bytes compressed to 400 log a
        /// 40.00% rate.
        /// </summary>
        public void TestS3Upload()
        {
            string fPath = Application.dataPath + "/../TestUpload/HelloWorld.txt";
            byte[] origin_byte = System.IO.File.ReadAllBytes(fPath);
            byte[] compressed_byte = new byte[] { };
            var t0 = Time.time;
            Observable.Start(() => {
                lzma.compressBuffer(origin_byte, ref compressed_byte);
                return string.Empty;
            }).ObserveOnMainThread().Subscribe(_ => {
                var t1 = Time.time;
                System.IO.Stream io = new System.IO.MemoryStream(compressed_byte);
                Debug.Log(string.Format("compress resByteIn:{0}, resByteOut:{1}, rate:{2:0.00%}, time:{3}",
                     origin_byte.Length, compressed_byte.Length, (float)compressed_byte.Length / origin_byte.Length,
                     t1-t0)); 
                var dS3 = new S3_UploadRecFile();
                dS3.SuccessCallback = (s) => {
                    E.print("S3_UploadRecFile SuccessCallback: " + s + "(" + (Time.time-t1) + ")");
                };
                dS3.FailureCallback = (f) => {
                    E.print("S3_UploadRecFile FailureCallback: " + f + "(" + (Time.time-t1) + ")");
                };
                dS3.ObjectKey = S3Service.GetFileKey("_playfabid", "_stageid", "_filename");
                dS3.Data = io;
                Publish(dS3);         
            
            });
        }

        /// <summary>
        /// Shows one stage in a notice. An empty argument uses the current stage; otherwise the
        /// number is padded, so "7" looks up "level_007". An unknown id shows "Can not find".
        /// </summary>
        public void GetStageInfo(string stageId)
        {
            string stage_id = string.Empty;
            if (string.IsNullOrEmpty(stageId))
            {
                stage_id = DSrv.UserCommonInfo.currentStageId;
            }
            else
            {
                stage_id = string.Format("level_{0:000}", int.Parse(stageId));
            }

            StageInfo _si = DSrv.StageInfoList.Where(si => si.StageId == stage_id).SingleOrDefault();
            if (_si == null)
            {
                Publish(new Noti_PostNotification()
                {
                    Content = string.Format("Can not find: {0}", stage_id)
                });
                return;
            }

            string notificationContent = string.Format("SID:{0}, SS:{1}, ISN:{2}\n", _si.StageId, _si.StageStatus, _si.IsNew);

            if (_si.UserStatInfoList != null && _si.UserStatInfoList.Count > 0)
            {
                UserStageStatInfo userStageStatInfo = _si.UserStatInfoList.First();
                notificationContent += string.Format("CT:{0}, STAR:{1}, Score:{2}", userStageStatInfo.CreateTime.ToString("G"), userStageStatInfo.CurrentStar, userStageStatInfo.CurrentScore);
            }
            else
            {
                notificationContent += "< no UserStageStatInfo yet >";
            }
            Publish(new Noti_PostNotification()
            {
                Content = notificationContent
            });

        }

        /// <summary>
        /// Asks the level-select screen view model to update every stage.
        /// </summary>
        public void UpdateAllStage()
        {
            LevelSelectScreenViewModel lssvm = MapSrv.GetMapScreenViewModel(typeof(LevelSelectScreenViewModel)) as LevelSelectScreenViewModel;
            lssvm.ExecuteUpdateAllStage();
        }

        /// <summary>
        /// Wraps D_ClearStage. RecordService turns the number into a PlayFab stage id, and a parse
        /// error is caught and logged.
        /// </summary>
        public void ClearStage(string stageId)
        {
            "清除关卡数据".TagLog(Color.white, "StageId: " + stageId);

            try
            {
                D_ClearStage d_cs = new D_ClearStage();
                d_cs.StageId = RecordService.ToPlayFabStageId(int.Parse(stageId));
                d_cs.SuccessCallback = (s) =>
                {
                    var noti = new Noti_PostNotification();
                    noti.Content = "Clear stage data SUCCESS, StageId: " + stageId;
                    Publish(noti);
                };
                d_cs.FailureCallback = (e) =>
                {
                    var noti = new Noti_PostNotification();
                    noti.Content = "Clear stage data FAILED: " + e;
                    Publish(noti);
                };
                Publish(d_cs);
            }
            catch (Exception e)
            {
                "清除关卡数据失败".TagLog(Color.red, e.Message + "\n" + e.StackTrace);
            }
        }

        /// <summary>
        /// Wraps D_ForceSetCurrentStage. UpdateAllStage runs right after publishing without waiting
        /// for the result, and also after a caught parse error.
        /// </summary>
        public void ForceSetCurrentStage(string stageId)
        {
            try
            {
				string ps_stageId = RecordService.ToPlayFabStageId(int.Parse(stageId));
                var noti2 = new Noti_PostNotification();
				noti2.Content = "ForceSetCurrentStage StageId: " + ps_stageId;
                Publish(noti2);

                D_ForceSetCurrentStage d_fscs = new D_ForceSetCurrentStage();
				d_fscs.StageId = ps_stageId;
                d_fscs.SuccessCallback = (s) =>
                {
                    var noti = new Noti_PostNotification();
                    noti.Content = "Force set current stage success, StageId: " + stageId;
                    Publish(noti);
                };
                d_fscs.FailureCallback = (e) =>
                {
                    var noti = new Noti_PostNotification();
                    noti.Content = "Force set current stage FAILED: " + e;
                    Publish(noti);
                };
                Publish(d_fscs);
            }
            catch (Exception e)
            {
                "强制设置当前关卡失败,".TagLog(Color.red, e.Message);
            }

            UpdateAllStage();
        }

        #endregion

        #region QA -- Debug -- facebook

        /// <summary>
        /// Links Facebook through D_LinkFacebook, and on success stores login priority 1.
        /// </summary>
        public void LinkFacebook()
        {
            PogoTools.PRDebug.Log("连接facebook");

            D_LinkFacebook dLinkFacebook = new D_LinkFacebook();
            dLinkFacebook.SuccessCallback = delegate(string s)
            {                
                var noti = new Noti_PostNotification();
                noti.Content = "link to facebook SUCCESS! " + s;
                Publish(noti);

                //使用facebook id登陆
                PlayerPrefs.SetInt(PlayerPrefId.FACEBOOK_LOGIN_PATH_PRIORITY, 1);          
            };
            dLinkFacebook.FailureCallback = delegate(string eStr, int eCode)
            {
                var noti = new Noti_PostNotification();
                noti.Content = "link to facebook FAILED! " + eStr + " Code:" + eCode;
                Publish(noti);
            };

            Publish(dLinkFacebook);
        }

        /// <summary>
        /// Unlinks Facebook through D_UnlinkFacebook, and on success stores login priority 0.
        /// </summary>
        public void UnlinkFacebook()
        {
            PogoTools.PRDebug.Log("与facebook解除连接");

            D_UnlinkFacebook dUnlinkFacebook = new D_UnlinkFacebook();
            dUnlinkFacebook.SuccessCallback = delegate(string s)
            {                
                var noti = new Noti_PostNotification();
                noti.Content = "facebook unlink SUCCESS!";
                Publish(noti);

                //重置为用 custom id登陆
                PlayerPrefs.SetInt(PlayerPrefId.FACEBOOK_LOGIN_PATH_PRIORITY, 0);
            };
            dUnlinkFacebook.FailureCallback = delegate(string e)
            {
                var noti = new Noti_PostNotification();
                noti.Content = "facebook unlink FAILED!";
                Publish(noti);
            };
            Publish(dUnlinkFacebook);
        }

        /// <summary>
        /// Changes the display name through D_UpdateDisplayName and shows the outcome in a notice.
        /// </summary>
        public void UpdateDisplayName(string displayName)
        {
            PogoTools.PRDebug.Log("更新用户显示名称");

            D_UpdateDisplayName dn = new D_UpdateDisplayName();
            dn.DisplayName = displayName;
            dn.SuccessCallback = delegate(string s)
            {                
                var noti = new Noti_PostNotification();
                noti.Content = "DisplayName Update SUCCESS: " + s;
                Publish(noti);
            };
            dn.FailureCallback = delegate(string e)
            {
                var noti = new Noti_PostNotification();
                noti.Content = "DisplayName Update FAILED! " + e;
                Publish(noti);
            };
            Publish(dn);
        }

        /// <summary>
        /// Marks Facebook as the preferred login, tells the player to restart, and quits after four
        /// seconds.
        /// </summary>
        public void ReLoginWithFacebook()
        {
            PlayerPrefs.SetInt(PlayerPrefId.FACEBOOK_LOGIN_PATH_PRIORITY, 1);

            var noti = new Noti_PostNotification();
            noti.Content = "Please restart the game.";
            Publish(noti);


            Observable.Timer(TimeSpan.FromSeconds(4)).Subscribe(s => { Application.Quit(); } );
        }

        /// <summary>
        /// Shows the server time from TSrv beside the device time, so drift between them is
        /// visible.
        /// </summary>
        public void ShowCurrentTime()
        {
            var noti = new Noti_PostNotification();
            noti.Content = string.Format("Server Time: {0}\n Local Time: {1}",
                TSrv.GetCurrentTime().ToString("yyyy/MM/dd hh:mm:ss"),
                System.DateTime.Now.ToString("yyyy/MM/dd hh:mm:ss")
            );
            Publish(noti);
        }

        /// <summary>
        /// Starts a creation slot for ids a1–a3, b1–b3 or c1–c3, in any case. The letter picks the
        /// slot and the digit becomes its size. The start time is stored as the server time's
        /// default string form, which GetRemainSecond parses through DateTime.Parse. Other ids
        /// change no slot. A D_Save is published at once.
        /// </summary>
        public void FreeCreate(string id)
        {
            id = id.ToLower();
            if (id == "a1" || id == "a2" || id == "a3")
            {
                DSrv.UserCommonInfo.GACreateStartTime = TSrv.GetCurrentTime().ToString();
                DSrv.UserCommonInfo.GASize = int.Parse(id.Substring(1));
            }
            else if (id == "b1" || id == "b2" || id == "b3")
            {
                DSrv.UserCommonInfo.GBCreateStartTime = TSrv.GetCurrentTime().ToString();
                DSrv.UserCommonInfo.GBSize = int.Parse(id.Substring(1));
            }
            else if (id == "c1" || id == "c2" || id == "c3")
            {
                DSrv.UserCommonInfo.GCCreateStartTime = TSrv.GetCurrentTime().ToString();
                DSrv.UserCommonInfo.GCSize = int.Parse(id.Substring(1));
            }

            ShowCreateRemainTime(id.Substring(1));

            // 立刻save
            var saveDSrv = new D_Save();
            saveDSrv.SuccessCallback = s => 
            {
                ShowCreateRemainTime(id.Substring(1));
            };
            Publish(saveDSrv);
            
        }

        /// <summary>
        /// A slot counts as creating whenever its start string is non-empty; the default set by
        /// LoadToUserCommonInfo is empty.
        /// </summary>
        public bool IsACreating()
        {
            if (!string.IsNullOrEmpty(DSrv.UserCommonInfo.GACreateStartTime))
            {
                return true;
            }
            return false;
        }

        public bool IsBCreating()
        {
            if (!string.IsNullOrEmpty(DSrv.UserCommonInfo.GBCreateStartTime))
            {
                return true;
            }
            return false;
        }

        public bool IsCCreating()
        {
            if (!string.IsNullOrEmpty(DSrv.UserCommonInfo.GCCreateStartTime))
            {
                return true;
            }
            return false;
        }
 
        /// <summary>
        /// Returns int.MaxValue until GamePropsDic is loaded; otherwise the seconds left of the
        /// ticket creation time.
        /// </summary>
        public int GetARemainTime()
        {
            if(DSrv.GeneralInfo.GamePropsDic == null)
            {
                return int.MaxValue; 
            }
            string start_time = DSrv.UserCommonInfo.GACreateStartTime;
            return GetRemainSecond(start_time, DSrv.GeneralInfo.GamePropsDic["ticket"]["need_second"].Value<int>());
        }
			
        /// <summary>
        /// Stores "0" as the gift end time, which FromStringToDateTime reads as file time 0.
        /// </summary>
        public void  ResetExpireGiftTimeToZero()
        {
            DataService.instance.UserCommonInfo.ExpireEndTime = "0";        
        }

        /// <summary>
        /// Seconds until the stored end time by the server clock, never negative. Example: an end
        /// 90 s ahead gives 90; a past end gives 0.
        /// </summary>
        public int GetExpireGiftTime()
        {
            DateTime startTime = this.FromStringToDateTime(DataService.instance.UserCommonInfo.ExpireEndTime);

            DateTime currentTime = this.TSrv.GetCurrentTime();
            int actualTime = (int)startTime.Subtract(currentTime).TotalSeconds;
            return actualTime <= 0 ? 0 : actualTime;
            
        }
         
        /// <summary>
        /// Same as GetARemainTime, using the "infinite" need_second.
        /// </summary>
        public  int GetBRemainTime()
        {
            if(DSrv.GeneralInfo.GamePropsDic == null)
            {
                return int.MaxValue; 
            }
            string start_time = DSrv.UserCommonInfo.GBCreateStartTime;
            return GetRemainSecond(start_time, DSrv.GeneralInfo.GamePropsDic["infinite"]["need_second"].Value<int>());
        }

        /// <summary>
        /// Same as GetARemainTime, using the "explorer" need_second.
        /// </summary>
        public int GetCRemainTime()
        {
            if(DSrv.GeneralInfo.GamePropsDic == null)
            {
                return int.MaxValue;
            }
            string start_time = DSrv.UserCommonInfo.GCCreateStartTime;           
            return GetRemainSecond(start_time, DSrv.GeneralInfo.GamePropsDic["explorer"]["need_second"].Value<int>());
            
        }

        /// <summary>
        /// Remaining seconds of a timer. The start string is read as a Windows file time when
        /// numeric and through DateTime.Parse otherwise; an empty string counts as "0". The result
        /// is createTime minus the elapsed seconds, clamped at 0. Example: 3600 required and 1000 s
        /// elapsed give 2600.
        /// </summary>
        public  int GetRemainSecond(string startTimeStr,int createTime)
        {
            if(DSrv.GeneralInfo.GamePropsDic == null)
            {
                return int.MaxValue;
            }
            if(startTimeStr == string.Empty)
            {
                startTimeStr = "0";
            }
            long startTimeLong = 0;
            DateTime startTime = DateTime.MaxValue;
            if (long.TryParse(startTimeStr, out startTimeLong))
            {
                startTime = DateTime.FromFileTime(startTimeLong);
            }
            else
            {
                startTime = DateTime.Parse(startTimeStr);
            }
            DateTime currentTime = TSrv.GetCurrentTime();
            TimeSpan nowTime = currentTime - startTime;
            int nowSecond = (int)nowTime.TotalSeconds;
            int currantTime = createTime - nowSecond;
            currantTime = currantTime >= 0 ? currantTime : 0;
            return  currantTime;
        }


        /// <summary>
        /// Same parsing rules as GetRemainSecond, returning the DateTime itself.
        /// </summary>
        public DateTime FromStringToDateTime(string startTimeStr)
        {
            if (startTimeStr == string.Empty)
            {
                startTimeStr = "0";
            }
            long startTimeLong = 0;
            DateTime startTime = DateTime.MaxValue;
            if (long.TryParse(startTimeStr, out startTimeLong))
            {
                startTime = DateTime.FromFileTime(startTimeLong);
            }
            else
            {
                startTime = DateTime.Parse(startTimeStr);
            }
            return startTime;
        }

        /// <summary>
        ///  根据现有时间和开始时间差值与给定时间 给出剩余时间
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="createTime">给定时间</param>
        /// <returns></returns>
        public int GetRemainSecond(DateTime startTime,int createTime)
        {
            // Same arithmetic as the string overload, without its GamePropsDic check.
            DateTime currentTime = TSrv.GetCurrentTime();
            TimeSpan nowTime = currentTime - startTime;
            int nowSecond = (int)nowTime.TotalSeconds;
            int currantTime = createTime - nowSecond;
            currantTime = currantTime >= 0 ? currantTime : 0;
            return currantTime;
        }

        /// <summary>
        /// Accepts "a", "b" or "c" in any case. A slot that is not creating, or any other id,
        /// reports size 0 and time 0.
        /// </summary>
        public void ShowCreateRemainTime(string id)
        {
            id = id.ToLower();
            int time = 0;
            int size = 0;
            bool isCreater = false;
            if (id == "a")
            {
                if (IsACreating())
                {
                    time = GetARemainTime();
                    size = DSrv.UserCommonInfo.GASize;
                    isCreater = true;
                }
                else
                {
                    time = 0;
                    isCreater = false;
                }           
            }
            if (id == "b")
            {
                if (IsBCreating())
                {
                    time = GetBRemainTime();
                    size = DSrv.UserCommonInfo.GBSize;
                    isCreater = true;
                }
                else
                {
                    time = 0;
                    isCreater = false;
                }
            }
            if (id == "c")
            {
                if (IsCCreating())
                {
                    time = GetCRemainTime();
                    size = DSrv.UserCommonInfo.GCSize;
                    isCreater = true;
                }
                else
                {
                    time = 0;
                    isCreater = false;
                }
            }
            var noti = new Noti_PostNotification();
            noti.Content = string.Format("id:{0}, size:{1}, isCreating:{2} \n Remain Time: {3}",
                id, size, isCreater, time);
            Publish(noti);
        }

        /// <summary>
        /// Opens level 1 only while it is locked. It marks the stage new, makes it current, and
        /// zeroes its stored draw, star and S-level values, without bumping the data version or
        /// touching cloudSaved.
        /// </summary>
        public void UnLockLevel001()
        {
            StageInfo stageInfo = StageInfoList[0];

            String StageId = stageInfo.StageId;
            if (stageInfo.StageStatus == 0)
            {
                this.UserCommonInfo.currentStageId = StageId;

                stageInfo.StageStatus = 1;
                stageInfo.IsNew = true;
                PlayerPrefs.SetInt(string.Format(PlayFabItemId.XXX_STATE_STATUS, StageId), 1);
                PlayerPrefs.SetInt(string.Format(PlayFabItemId.XXX_STATE_IS_NEW, StageId), 1);
                PlayerPrefs.SetInt(string.Format(PlayFabItemId.XXX_STATE_DRAW_NUMBER, StageId), 0);
                PlayerPrefs.SetInt(string.Format(PlayFabItemId.XXX_STAGE_MAX_STAR, StageId), 0);
                PlayerPrefs.SetInt(string.Format(PlayFabItemId.XXX_STAGE_MAX_SLEVEL, StageId), 0);
            }
        }

        /// <summary>
        /// Joins several asynchronous answers into one. Each success or error raises currentCount,
        /// errors also raise errorCount, and when currentCount equals itemCount the outer success
        /// fires if there were no errors, otherwise the outer failure. The text passed on is the
        /// last answer received, so a failure may carry a success message when the error came
        /// earlier. Answers beyond itemCount trigger nothing.
        /// </summary>
        public class PlayFabChangeGroup
        {
            public int itemCount;
            public int currentCount;
            public int errorCount;
            public Action<string> successCallback;
            public Action<string> failureCallback;
            public DataService outerService;
            public string result;

            public PlayFabChangeGroup(DataService service)
            {
                this.outerService = service;
            }

            /// <summary>
            /// A dictionary answer is kept as its JSON text.
            /// </summary>
            public void SuccessCallback(Dictionary<string, int> result)
            {
                this.result = JsonConvert.SerializeObject(result);
                checkTheEndCallback(true);
            }

            public void SuccessCallback(string result)
            {
                this.result = result;
                checkTheEndCallback(true);
            }

            public void ErrorCallback(string error)
            {
                this.result = error;
                checkTheEndCallback(false);
            }

            private void checkTheEndCallback(bool isSuccess)
            {
                if(!isSuccess)
                {
                    errorCount++;
                }
                currentCount++;
                if (currentCount == itemCount)
                {
                    if (errorCount == 0)
                    {
                        successCallback(result);
                    }
                    else
                    {
                        failureCallback(result);
                    }
                }
            }

        }


        /// <summary>
        /// Per-stage log file beside the project: stage 7 gives ../Documents/level_007.txt under
        /// Application.dataPath.
        /// </summary>
        public string filePath(int stage_number)
        {
            return System.IO.Path.Combine(Application.dataPath, string.Format(  "../Documents/level_{0:000}.txt", stage_number));     
        }          

        public int part;

        /// <summary>
        /// Walks one leaderboard page of up to 100 entries, loading one DynamoDB stage record every
        /// 0.1 s. When a record's best entry has replay_s3_broken equal to 1, the player and stage
        /// are passed with fake_s3_key to S3Service.DynamoDB_FixReplayUseFakeS3Key. Load errors log
        /// and play a sound.
        /// </summary>
        public void set_fake_replay_if_broken_1(int stage_number = 7, int start_position = 0, string fake_s3_key = "")
        {
            string stage_id = string.Format("level_{0:000}", stage_number);
            // must less than 100
            int BATCH_COUNT = 100;
            var getLeaderboardRequest = new PlayFab.ClientModels.GetLeaderboardRequest();
            getLeaderboardRequest.StartPosition = start_position;
            getLeaderboardRequest.StatisticName = string.Format("level_{0:000}_user_stat_score", stage_number);
            getLeaderboardRequest.MaxResultsCount = BATCH_COUNT;
            PlayFab.PlayFabClientAPI.GetLeaderboard(
                getLeaderboardRequest,
                (result) =>
                {
                    Observable.Interval(TimeSpan.FromSeconds(0.1f))
                        .Take(result.Leaderboard.Count)
                        .Subscribe(a =>
                        {
                            PlayFab.ClientModels.PlayerLeaderboardEntry entry = result.Leaderboard[(int)a];                              
                            S3Service.Instance.DBContext.LoadAsync<DBStageInfo>(entry.PlayFabId, stage_id,
                               (res) =>
                               {
                                   if (res.Exception != null)
                                   {
                                       Debug.Log(res.Exception.Message);
                                       MasterAudio.PlaySound("star_blink");
                                   }
                                   else if (res.Result != null)
                                   {
                                       if (res.Result.user_stat_info_list != null && res.Result.user_stat_info_list.Count > 0 && res.Result.user_stat_info_list[0].replay_s3_broken == 1)
                                       {
                                           S3Service.Instance.DynamoDB_FixReplayUseFakeS3Key(entry.PlayFabId, stage_id, fake_s3_key);
                                       }
                                   }
                               });
                        }
                    );
                },
                (error) => 
                {
                    Debug.Log(error.ErrorMessage);
                },
                null
             );
        }

        /// <summary>
        /// Walks one leaderboard page, one entry every 0.1 s. An entry without a DynamoDB stage
        /// record gets the cloud script SetPlayerStatNeg for that stage's score statistic. Entries
        /// with a record only log whether their best entry has a replay key.
        /// </summary>
        public void remove_leaderboard_item_if_no_replay(int stage_number = 34, int start_position = 0)
        {
            string stage_id = string.Format("level_{0:000}", stage_number);
            // must less than 100
            int BATCH_COUNT = 100;
            var getLeaderboardRequest = new PlayFab.ClientModels.GetLeaderboardRequest();
            getLeaderboardRequest.StartPosition = start_position;
            getLeaderboardRequest.StatisticName = string.Format("level_{0:000}_user_stat_score", stage_number);
            getLeaderboardRequest.MaxResultsCount = BATCH_COUNT;

            PlayFab.PlayFabClientAPI.GetLeaderboard(
                getLeaderboardRequest,
                (result) =>
                {
                    Observable.Interval(TimeSpan.FromSeconds(0.1f))
                        .Take(result.Leaderboard.Count)
                        .Subscribe(a =>
                            {
                                PlayFab.ClientModels.PlayerLeaderboardEntry entry = result.Leaderboard[(int)a];
                                // read data from DynamoDB
                              S3Service.Instance.DBContext.LoadAsync<DBStageInfo>(entry.PlayFabId, stage_id,
                               (res) =>
                               {
                                   if (res.Exception != null)
                                   {
                                       Debug.Log(res.Exception.Message);
                                       MasterAudio.PlaySound("star_blink");
                                   }
                                   else if (res.Result == null)
                                   {
                                        Debug.LogFormat("playfab_id:{0} stage_id:{1}, 数据库中无此项.",
                                            entry.PlayFabId, stage_id);
                                        // 删除此成绩
                                        var exec = new PlayFab.ClientModels.ExecuteCloudScriptRequest();
                                        exec.FunctionName = "SetPlayerStatNeg";
                                        exec.FunctionParameter = new {
                                            StatisticName= string.Format("{0}_user_stat_score", stage_id),
                                            PlayFabId = entry.PlayFabId
                                        };
                                        PlayFab.PlayFabClientAPI.ExecuteCloudScript(
                                            exec,
                                            (ec_res) => {
                                                Debug.LogFormat("playfab_id:{0} stage_id:{1}, 完成删除.",
                                                    entry.PlayFabId, stage_id);
                                            },
                                            (ec_err) => {
                                                Debug.LogFormat("playfab_id:{0} stage_id:{1}, 删除成绩出错.",
                                                    entry.PlayFabId, stage_id);
                                            },
                                            null
                                        );
                                   }
                                   else if (res.Result.user_stat_info_list != null && res.Result.user_stat_info_list.Count > 0)
                                   {
                                       if(string.IsNullOrEmpty(res.Result.user_stat_info_list[0].replay_s3_key) )
                                       {
                                            Debug.LogFormat("playfab_id:{0} stage_id:{1}, 无 s3_key.",
                                             entry.PlayFabId, stage_id);
                                            
                                       }
                                       else
                                       {
                                            Debug.LogFormat("playfab_id:{0} stage_id:{1}, 正常 s3_key.",
                                             entry.PlayFabId, stage_id);
                                       }
                                   }
                                   else
                                   {
                                        Debug.LogFormat("playfab_id:{0} stage_id:{1}, 有结果但无 关卡统计 数据.",
                                            entry.PlayFabId, stage_id);
                                   }
                               });
                            }
                        );
                },
                (error) =>
                {
                    Debug.LogFormat("stage_id:{0}, GetLeaderboard失败. from:{1} ", stage_id, stage_number);
                },
                null
             );
        }

        /// <summary>
        /// Status per leaderboard position, stored as JSON through save_info_log, so a rerun skips
        /// positions already OK or FIXED.
        /// </summary>
        private Dictionary<int, ReplayFixInfo> rfil;

        /// <summary>
        /// Checks one page of up to 100 leaderboard entries, one every 0.1 s; positions already OK
        /// or FIXED are skipped. Others are marked CHECK and their DynamoDB stage record is loaded;
        /// a present record is OK, a load error ERR_4. A missing record is looked up as
        /// DBStageInfoOld: version "1.1.11" is copied into a new DBStageInfo (FIXED, or ERR_1 on a
        /// save error), another version gives ERR_2, an empty list ERR_3, and no old record ERR_0.
        /// Every outcome goes through check_batch_flag.
        /// </summary>
        public void fix_replay(int stage_number = 1, int start_position = 0)
        {
            // The log file is read only while rfil is still null; later calls reuse the dictionary
            // in memory.
            if (rfil == null)
            {
                if (System.IO.File.Exists(filePath(stage_number)))
                {
                    var f_info = System.IO.File.ReadAllText(filePath(stage_number));
                    rfil = JsonConvert.DeserializeObject<Dictionary<int, ReplayFixInfo>>(f_info);
                }
                else
                {
                    rfil = new Dictionary<int, ReplayFixInfo>();
                }
            }

            Debug.LogFormat("fix replay: {0}, {1}", stage_number, start_position);               
            string stage_id = string.Format("level_{0:000}", stage_number);
            // must less than 100
            int batch_count = 100;
            var getLeaderboardRequest = new PlayFab.ClientModels.GetLeaderboardRequest();
            getLeaderboardRequest.StartPosition = start_position;
            getLeaderboardRequest.StatisticName = string.Format("level_{0:000}_user_stat_score", stage_number);
            getLeaderboardRequest.MaxResultsCount = batch_count;
            // Counts this page's unfinished entries; the closures share it, and check_batch_flag
            // decrements it through ref.
            int batch_flag = batch_count;

            PlayFab.PlayFabClientAPI.GetLeaderboard(
                getLeaderboardRequest,
                (result) =>
                {
                    Observable.Interval(TimeSpan.FromSeconds(0.1f))
                        .Take(result.Leaderboard.Count)
                        .Subscribe(a =>
                          {
                              PlayFab.ClientModels.PlayerLeaderboardEntry entry = result.Leaderboard[(int)a];

                              if (rfil.ContainsKey(entry.Position))
                              {
                                  if (rfil[entry.Position].status == ReplayFixStatus.OK || rfil[entry.Position].status == ReplayFixStatus.FIXED)
                                  {
                                      check_batch_flag(ref batch_flag, batch_count, stage_number, start_position);
                                      return;
                                  }
                              }

                              Debug.LogFormat("playfab_id:{0} stage_id:{1}, 开始检查录像.",
                                 entry.PlayFabId, stage_id);

                              if (rfil.ContainsKey(entry.Position))
                              {
                                  rfil[entry.Position].status = ReplayFixStatus.CHECK;
                              }
                              else
                              {
                                  rfil.Add(entry.Position, new ReplayFixInfo()
                                      {
                                          pos = entry.Position,
                                          playfab_id = entry.PlayFabId,
                                          status = ReplayFixStatus.CHECK
                                      }
                                  );
                              }
                              S3Service.Instance.DBContext.LoadAsync<DBStageInfo>(entry.PlayFabId, stage_id,
                               (res) =>
                               {
                                   if (res.Exception != null)
                                   {
                                       Debug.Log(res.Exception.Message);
                                       Debug.LogFormat("pos:{2} playfab_id:{0} stage_id:{1}, 初次检查未能成功执行.",
                                               entry.PlayFabId, stage_id, entry.Position
                                           );
                                       rfil[entry.Position].status = ReplayFixStatus.ERR_4;
                                       check_batch_flag(ref batch_flag, batch_count, stage_number, start_position);
                                       MasterAudio.PlaySound("star_blink");
                                   }
                                   else if (res.Result == null)
                                   {
                                        Debug.LogFormat("pos:{2} playfab_id:{0} stage_id:{1} , 有排名但无录像,需要修复. score: {3} ",
                                            entry.PlayFabId, stage_id, entry.Position, entry.StatValue, batch_flag, entry.StatValue
                                        );

                                       // 要修复的关卡,查找旧版本Record
                                       // read data from DynamoDB
                                       S3Service.Instance.DBContext.LoadAsync<DBStageInfoOld>(entry.PlayFabId, stage_id,
                                        (res_old) =>
                                        {
                                            if (res_old.Result == null)
                                            {
                                                Debug.LogFormat("pos:{2} playfab_id:{0} stage_id:{1}, 原版本为空,无法修复,可以删除此成绩. score: {3} . batch remain: {4}",
                                                        entry.PlayFabId, stage_id, entry.Position, entry.StatValue, batch_flag
                                                    );
                                                rfil[entry.Position].status = ReplayFixStatus.ERR_0;
                                                check_batch_flag(ref batch_flag, batch_count, stage_number, start_position);
                                            }
                                            else if (res_old.Result.user_stat_info_list != null && res_old.Result.user_stat_info_list.Count > 0)
                                            {
                                                if (res_old.Result.user_stat_info_list[0].version == "1.1.11")
                                                {
                                                   // 旧版本的录像,进行修复
                                                   // 策略 : 复制一份新数据落到新版本中就行了 DynamoDBStageInfo==DBStageInfo
                                                   string json_str = JsonConvert.SerializeObject(res_old.Result);
                                                   var ss = JsonConvert.DeserializeObject<DBStageInfo>(json_str);
                                                   S3Service.Instance.DBContext.SaveAsync<DBStageInfo>(ss, res_fix =>
                                                       {
                                                           if (res_fix.Exception == null)
                                                           {
                                                               Debug.LogFormat("pos:{2} playfab_id:{0} stage_id:{1}, 已经修复. score: {3} . batch remain: {4}",
                                                                    entry.PlayFabId, stage_id, entry.Position, entry.StatValue, batch_flag
                                                               );
                                                               rfil[entry.Position].status = ReplayFixStatus.FIXED;
                                                               check_batch_flag(ref batch_flag, batch_count, stage_number, start_position);
                                                               MasterAudio.PlaySound("hit_wood");
                                                           }
                                                           else
                                                           {
                                                               Debug.LogFormat("pos:{2} playfab_id:{0} stage_id:{1}, 修复步骤出现错误. score: {3} . batch remain: {4}",
                                                                    entry.PlayFabId, stage_id, entry.Position, entry.StatValue, batch_flag    
                                                               );
                                                               rfil[entry.Position].status = ReplayFixStatus.ERR_1;
                                                               check_batch_flag(ref batch_flag, batch_count, stage_number, start_position);
                                                               MasterAudio.PlaySound("StepAlert1");
                                                           }
                                                       }
                                                   );
                                                }
                                                else
                                                {
                                                    Debug.LogFormat("pos:{2} playfab_id:{0} stage_id:{1}, 不符合本次可修复范围,本次无法修复. score: {3} . batch remain: {4}",
                                                        entry.PlayFabId, stage_id, entry.Position, entry.StatValue, batch_flag
                                                    );
                                                    rfil[entry.Position].status = ReplayFixStatus.ERR_2;
                                                    check_batch_flag(ref batch_flag, batch_count, stage_number, start_position);
                                                }
                                            }
                                            else
                                            {
                                                Debug.LogFormat("pos:{2} playfab_id:{0} stage_id:{1}, 原版本数据有误,无法修复,可以删除此成绩. score: {3} . batch remain: {4}",
                                                    entry.PlayFabId, stage_id, entry.Position, entry.StatValue, batch_flag
                                                );
                                                    rfil[entry.Position].status = ReplayFixStatus.ERR_3;
                                                    check_batch_flag(ref batch_flag, batch_count, stage_number, start_position);
                                            }                                            
                                        }
                                       );
                                   }
                                   else
                                   {
                                       Debug.LogFormat("pos:{2} playfab_id:{0} stage_id:{1}, 本地存在录像,不需修复. score: {3} . batch remain: {4}",
                                        entry.PlayFabId, stage_id, entry.Position, entry.StatValue, batch_flag);

                                       rfil[entry.Position].status = ReplayFixStatus.OK;
                                       check_batch_flag(ref batch_flag, batch_count, stage_number, start_position);
                                   }
                               });
                          }
                        );
                },
                (error) =>
                {
                    Debug.LogFormat("stage_id:{0}, 开始检查录像. from:{1} ",stage_id, stage_number);
                },
                null
             );
        }

              

        /// <summary>
        /// Each finished entry lowers the page counter. When it hits exactly 40, which is after 60
        /// of 100 entries, the log is saved and the page at start_position + batch_count starts, at
        /// most once per start position. Example: page 0 starts page 100 after its 60th entry. A
        /// page with fewer than 60 entries never reaches 40, which ends the chain.
        /// </summary>
        private void check_batch_flag(ref int current_batch_flag, int batch_count, int stage_number, int start_position)
        {
            current_batch_flag -= 1;
            if (current_batch_flag == 40)
            {
                save_info_log(stage_number);
                if (!already_starting_position.Contains(start_position + batch_count))
                {
                    MasterAudio.PlaySound("snail_pass_portal");
                    already_starting_position.Add(start_position + batch_count);
                    fix_replay(stage_number, start_position + batch_count);
                }
            }
                
        }

        /// <summary>
        /// Writes rfil as indented JSON to the stage's log file; nothing is written while rfil is
        /// still null.
        /// </summary>
        public void save_info_log(int stage_number = 1)
        {
            if (rfil != null)
            {
                string f_info = JsonConvert.SerializeObject(rfil, Formatting.Indented);
                System.IO.File.WriteAllText(filePath(stage_number), f_info);
            }
        }

        /// <summary>
        /// Start positions already launched by check_batch_flag, so no page is started twice.
        /// </summary>
        private List<int> already_starting_position = new List<int>();
        /// <summary>
        /// OK and FIXED are the states fix_replay skips on a rerun; CHECK and the ERR values are
        /// checked again.
        /// </summary>
        public enum ReplayFixStatus // 后端检查补全回放状态
        {
            CHECK  = 0, // 检查
            OK     = 1, // 无需修改，本地存在录像
            FIXED  = 2, // 修改
            ERR_0  = 10, // 修复过程中出现错误旧版本为空,需考虑删除此成绩
            ERR_1  = 11, // 修复过程中出现错误
            ERR_2  = 12, // 旧版本的回放文件存在,但版本不符合本次修复要求 
            ERR_3  = 13, // 旧版本的回放文件存在,但为错误文件
            ERR_4  = 14 // 检查录像中出现错误

        }

        /// <summary>
        /// One entry per leaderboard position in the fix log, serialized with the rest of rfil.
        /// </summary>
        public class ReplayFixInfo
        {
            public int pos;
            public string playfab_id;
            public ReplayFixStatus status;
        }

        #endregion
    }
}
