/*
 * Runs a developer console: a panel with a text field slides into a canvas, and when it closes,
 * the trimmed text is parsed as a command and dispatched to game, data, tutorial, purchase and
 * backend services. Open reuses the panel in LastNotificationPanel or builds a new one under a
 * canvas cached in NotificationCanvasTransform, then Go animates it in from OutPosition to
 * InPosition. Close runs AnalysisCode on non-empty input, animates the panel out, destroys it and
 * clears LastNotificationPanel. AnalysisCode picks a case from the lowercased first token and
 * reads later tokens as arguments. Setup must run before Open, because the two positions are zero
 * until Setup assigns them.
 */
using UnityEngine;
using uFrame.Kernel ;
using System;
using System.Collections.Generic;
using System.Collections;
using uFrame.IOC;
using System.Linq;
using DG.Tweening;
using UnityEngine.UI;
using sylalia;
using Newtonsoft.Json;
using PlayFab;
using PlayFab.ClientModels;

namespace RenleDor.AEX
{
    /// <summary>
    /// Service holding the console panel state and the command table; most commands publish a
    /// command object through the uFrame event system or call an injected or singleton service
    /// directly.
    /// </summary>
    public class DeveloperCodeService : DeveloperCodeServiceBase
    {
        /// <summary>
        /// Debug, info and error tags are passed as the second argument to E.print and C.print, so
        /// console output from this service can be grouped by tag.
        /// </summary>
        public const string LogTagDebug = "Developer Code Service Debug";
        public const string LogTagInfo = "Developer Code Service Info";
        public const string LogTagError = "Developer Code Service Error";

        /// <summary>
        /// Name of the Resources asset that GetCanvasTransform instantiates, at most once while the
        /// cached transform stays set, to host the panel.
        /// </summary>
        private const string CanvasName = "DeveloperCodeCanvas";
        /// <summary>
        /// Name of the Resources prefab that CreateNotificationPanel instantiates for each new
        /// console panel.
        /// </summary>
        private const string PrefabName = "DeveloperCodePanel";
        private const float DefaultLastTime = 3;

        /// <summary>
        /// Tag used by the catch block in AnalysisCode, so failed commands are logged under their
        /// own label.
        /// </summary>
        public const string LogTagAnalysis = "Developer Code Service Analysis";
        
        /// <summary>
        /// Anchored position where the panel sits before it slides in and where it goes when it
        /// slides out; Setup sets it to y = 50.
        /// </summary>
        private Vector3 OutPosition;
        /// <summary>
        /// Anchored position the panel slides to when it opens; Setup sets it to y = -50, so the
        /// panel moves 100 units down on open and 100 units up on close.
        /// </summary>
        private Vector3 InPosition;

        /// <summary>
        /// Cached by GetCanvasTransform after the first successful load, so later panels share one
        /// canvas instead of each making its own.
        /// </summary>
        public Transform NotificationCanvasTransform;
        /// <summary>
        /// The panel now on screen or still reusable; Go sets it, Close clears it, and Open reuses
        /// it when it is not null.
        /// </summary>
        public GameObject LastNotificationPanel;

        /// <summary>
        /// Filled by the uFrame container; AnalysisCode mostly uses DSrv, PFSrv, RecordSrv and
        /// RecordPlaySrv, along with static singletons such as DataService.instance.
        /// </summary>
        [Inject]
        public DataService DSrv;
        [Inject]
        public PlayFabService PFSrv;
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
        /// <summary>
        /// Named injection: the container supplies the view model registered under this key.
        /// </summary>
        [Inject("MenuRoot")]
        public MenuRootViewModel MenuRoot;
        [Inject("MapRoot")]
        public MapRootViewModel MapRoot;
        /// <summary>
        /// Read by the "win" and "giveup" commands, which act only while CurrentGame is not null.
        /// </summary>
        [Inject("LevelManagerRoot")]
        public LevelManagerViewModel LevelManagerRoot;
        
        [Inject]
        public static DeveloperCodeService Instance;

        /// <summary>
        /// Publishes a PF_RunCloudScript command with a fixed action id and JSON parameters, then
        /// prints the raw reply and two fields parsed from it.
        /// </summary>
        public void TestRunCloudScript()
        {
            E.print("== PF_RunCloudScript =="
                , DeveloperCodeService.LogTagInfo );

            var prscCmd = new PF_RunCloudScript();
            prscCmd.ActionId = "GetRecordInfoForMe";
            // The anonymous object is serialized into a JSON string with a single "ss" property,
            // and that string is sent as the encoded parameters.
            prscCmd.ParamsEncoded = JsonConvert.SerializeObject(new
            {
                ss = "user/0123456789ABCDEF/rec/level_005/87c817e6-de7e-4efb-8e11-33bc9804ddef"
            });
            // The callback runs only after the published command gets a reply, so its prints
            // arrive after TestRunCloudScript has already returned.
            prscCmd.SuccessCallback = s =>
            {
                E.print("result: " + s);
                // The reply is parsed into a Hashtable; the indexer of a Hashtable returns null
                // for a missing key, so an absent is_like or is_buy prints as an empty value and
                // does not throw.
                var hs = JsonConvert.DeserializeObject<Hashtable>(s);
                E.print("Hashtable: " + hs);
                E.print("is_like: " + hs["is_like"]);
                E.print("is_buy: " + hs["is_buy"]);
            };
            prscCmd.FailureCallback = f =>
            {
                E.print("PF_RunCloudScript failed: " + f);
            };

            // Sends the command into the event system, where a handler outside this class carries
            // out the call and invokes one of the two callbacks.
            Publish(prscCmd);
        }
        
        /// <summary>
        /// Calls base.Setup first so the base class finishes its own setup, then sets the two slide
        /// positions Go and Close depend on.
        /// </summary>
        public override void Setup()
        {
            base.Setup();

            OutPosition = new Vector3(0, 50, 0);
            InPosition = new Vector3(0, -50, 0);
        }

        /// <summary>
        /// Returns the panel prefab, or null after logging an error when Resources.Load finds no
        /// asset by that name; CreateNotificationPanel checks the null.
        /// </summary>
        GameObject LoadPrefab()
        {
            GameObject go = Resources.Load<GameObject>(DeveloperCodeService.PrefabName);
            if (go == null)
            {
                E.print("无法得到prefab. name = " + DeveloperCodeService.PrefabName,
                    DeveloperCodeService.LogTagError);
            }

            return go;
        }

        /// <summary>
        /// Lazily creates the shared canvas. A failed load returns null without caching anything,
        /// so each later call tries the load again.
        /// </summary>
        Transform GetCanvasTransform()
        {
            if (NotificationCanvasTransform == null)
            {

                var canvasGo=Resources.Load<GameObject>(CanvasName);

                if (canvasGo == null)
                {
                    E.print("resource load failed: " + CanvasName, DeveloperCodeService.LogTagError);

                    return null;
                }

                // The instance is made from the loaded prefab, and its transform is kept; the
                // prefab itself is never parented or changed.
                GameObject instance=GameObject.Instantiate(canvasGo);

                // The prefab root must carry a Canvas component, because its transform is read
                // from that component straight away.
                var canvas=instance.GetComponent<Canvas>();

                NotificationCanvasTransform = canvas.transform;
            }

            return NotificationCanvasTransform;
        }

        /// <summary>
        /// Gives Open a panel to animate: the existing one if there is one, otherwise a new
        /// instance.
        /// </summary>
        GameObject GetNotificationPanel()
        {
            GameObject go = null;
            
            if (LastNotificationPanel != null)
            {
                go = LastNotificationPanel;
				// Kill(false) stops the running DOTween sequence on the reused panel without
				// jumping it to its end state, so Go can restart the slide from OutPosition
				// without an old tween fighting the new one.
				go.GetComponent<NotificationPanel>().sequence.Kill(false);
            }
            else
            {
                go = CreateNotificationPanel();
            }
            
            return go;  
        }

        /// <summary>
        /// Builds a panel under the canvas and wires its button to Close; it returns null when
        /// either the canvas or the prefab could not be loaded.
        /// </summary>
        GameObject CreateNotificationPanel()
        {
            var canvasTrans = GetCanvasTransform(); 
            var go = LoadPrefab();
            if (canvasTrans != null && go != null)
            {
                GameObject newGo = GameObject.Instantiate(go);
                // SetParent keeps the world position by default, so localScale is reset to one
                // afterwards; otherwise the canvas scale could shrink or stretch the new panel.
                newGo.transform.SetParent(canvasTrans);
                newGo.transform.localScale = Vector3.one;

                // The first Button in the panel's children closes the panel, and closing is what
                // runs the typed command.
                Button btn = newGo.GetComponentInChildren<Button>();
                btn.onClick.AddListener(() =>
                {
                    Close();
                });
                E.print("Instantiate prefab over", LogTagDebug);

                return newGo;
            }

            return null;
        }

        /// <summary>
        /// Places the panel at OutPosition and plays its opening animation. The callback starts the
        /// two fades as separate tweens, so they run alongside the 0.3 second slide and do not
        /// delay it.
        /// </summary>
        void Go(GameObject panelObject)
        {
            RectTransform rt = panelObject.GetComponent<RectTransform>();
            // Jumping to OutPosition first makes every open start from the same place, even when a
            // reused panel was stopped halfway through an earlier animation.
            rt.anchoredPosition = OutPosition;

            var seq = DOTween.Sequence();
            seq.AppendCallback(() =>
            {
                // Both the background Image and the first child Text fade to full alpha over 0.3
                // seconds; the prefab needs both components or this callback throws.
                panelObject.GetComponent<Image>().DOFade(1, 0.3f);
                panelObject.GetComponentInChildren<Text>().DOFade(1, 0.3f);
            });
            // The slide uses OutCubic, so it starts fast and slows down as it reaches InPosition.
            seq.Append(rt.DOAnchorPos(InPosition, 0.3f).SetEase(Ease.OutCubic));

            // Stored before the animation finishes, so a Close during the slide still finds the
            // panel.
            LastNotificationPanel = panelObject;

            var input = panelObject.GetComponentInChildren<InputField>();
            // Focuses the input field so the developer can type right away without clicking it.
            input.ActivateInputField();
        }

        /// <summary>
        /// Entry point for showing the console; repeated calls while a panel is open reuse it and
        /// restart its slide.
        /// </summary>
        public void Open()
        {
            GameObject go = GetNotificationPanel();
            Go(go);
        }

        /// <summary>
        /// Does nothing when no panel is recorded. Otherwise the trimmed text is run as a command
        /// before the exit animation starts, so the command's effects and notifications begin while
        /// the panel is still leaving.
        /// </summary>
        public void Close()
        {
            if (LastNotificationPanel != null)
            {
            	var panelObject = LastNotificationPanel;
                var input = panelObject.GetComponentInChildren<InputField>();
                // Input made only of whitespace trims to empty and is skipped, so closing an empty
                // panel runs no command.
                if (!string.IsNullOrEmpty(input.text.Trim()))
                {
                    AnalysisCode(input.text.Trim());
                }

                try
                {
                    RectTransform rt = panelObject.GetComponent<RectTransform>();


                    // The exit mirrors Go: fades to alpha 0 over 0.3 seconds run alongside a 0.4
                    // second InCubic slide back to OutPosition, and the final callback destroys
                    // the panel once the slide ends.
                    var seq = DOTween.Sequence();
                    seq.AppendCallback(() =>
                    {
                        panelObject.GetComponent<Image>().DOFade(0, 0.3f);
                        panelObject.GetComponentInChildren<Text>().DOFade(0, 0.3f);
                    });
                    seq.Append(rt.DOAnchorPos(OutPosition, 0.4f).SetEase(Ease.InCubic));
                    seq.AppendCallback(() =>
                    {
                        // The lambda captures the local panelObject rather than the field, so it
                        // destroys this panel even if a newer panel has been stored by then.
                        GameObject.Destroy(panelObject);
                    });
                    // Play is called explicitly, although DOTween sequences also start on their
                    // own by default.
                    seq.Play();

                    // Cleared right away instead of after the animation, so an Open during the
                    // exit makes a fresh panel while the old one finishes sliding out and is
                    // destroyed.
                    LastNotificationPanel = null;
                }
                catch (Exception e)
                {
                    Debug.Log(e.Message);
                }
            }
        }

        public void Update()
        {
            	    
        }

        /// <summary>
        /// Wraps the text in a Unity rich-text color tag before logging, so the line shows tinted
        /// in consoles that render rich text.
        /// </summary>
        public static void RedLog(string log)
        {
            Debug.Log("<color=#aaaa44>" + log + "</color>");
        }

        /* User may be:
           id
           name
           clearStage <stageId>
           checkFacebook
           linkFacebook
           unlinkFacebook
           updateDisplayName <displayName>
           showDataVersion
           win
           giveUp
           time
           freeCreate <levelType>
           <levelType> : V/A/M/T
           showCreateRemainTime <levelType>
        */
        /*
         id
         name
         cs <stageId>
         cfb
         lfb
         ulfb
         udn <displayName>
         rlwfb
         sdv
         sdr
         win
         giveUp
         time
         fc <levelType>
        <levelType> : V/A/M/T
        scrt <levelType>
         sdr
         sldr <dataRevision>
        fscs <stageId>
        uas
        gsi <stageId>  :
            When stageId is empty ,if at the game state ,show current game stage data,
                                    if at the menu state ,show max game stage data.
        grct : GetReplayCurrentTime
        srs <speed> : SetReplaySpeed
        lrfn : LocalRecordFileNameList
        */
        public void AnalysisCode(string code)
        {
			// Splits on spaces and commas. Each separator splits on its own, so "cs  5" with two
			// spaces gives ["cs", "", "5"] and strs[1] is empty, while "fc V" gives ["fc", "V"].
			string[] strs = code.Split(new char[] { ' ',',' });
			// Every case runs inside this try, so a missing argument (an index past the end of
			// strs), a parse failure or a null lookup is logged below instead of escaping into
			// Close.
			try 
            {
				    // Only the command word is lowercased, so "CS" and "cs" both match, while
				    // arguments such as display names or ids keep their case.
				    switch (strs[0].ToLower()) 
                    {
                        #region basic
                        // Both words post the same notification, which shows the PlayFab id and
                        // display name from DSrv.UserCommonInfo.
                        case "id":
                        case "name":
                        {
                            var nc = new Noti_PostNotification();
                            nc.Content = "PlayFabId: " + this.DSrv.UserCommonInfo.PlayFabId + "\n" +
                                        " DisplayName: " + this.DSrv.UserCommonInfo.DisplayName;
                            this.Publish(nc);
                        }
                        break ;
                        #endregion

                        #region stage
                        // Needs one argument; "cs" on its own reads strs[1] past the end of the
                        // array, and the resulting exception is logged by the catch.
                        case "clearstage":
                        case "cs":
                            this.DSrv.ClearStage(strs[1]);
                        break ;
                        #endregion

                        #region facebook
                        // Shows the linked Facebook id and name as a notification; values that
                        // were never set come out empty in the string.
                        case "checkfacebook":
                        case "cfb":
                        {
                            var nc = new Noti_PostNotification();
                            nc.Content = "FacebookId: " + this.DSrv.UserCommonInfo.FacebookId + "\n" +
                                        " FacebookName: " + this.DSrv.UserCommonInfo.FacebookName;
                            this.Publish(nc);
                        }
                        break ;
                        case "linkfacebook":
                        case "lfb":
                            this.DSrv.LinkFacebook();
                        break ;
                        case "unlinkfacebook":
                        case "ulfb":
                            this.DSrv.UnlinkFacebook();
                        break ;
                        // Only the first token after the command becomes the name: "udn Big Snail"
                        // passes just "Big", because the split has already cut on the space.
                        case "updatedisplayname":
                        case "udn":
                            this.DSrv.UpdateDisplayName(strs[1]);
                        break ;
                        case "reloginwithfacebook":
                        case "rlwfb":
                            this.DSrv.ReLoginWithFacebook();
                        break ;
                        #endregion
                        
                        #region data revision
                        // Shows the local stage-info data version kept by DSrv.
                        case "showdataversion":
                        case "sdv":
                        {
                            var nc = new Noti_PostNotification();
                            nc.Content = "StageInfoDataVersionOnLocal: " + DSrv.StageInfoDataVersionOnLocal;
                            this.Publish(nc);
                        }
                        break ;
                        // Shows the server revision from PFSrv's cached title data next to the
                        // locally stored revision; here the local value defaults to 0 when nothing
                        // is stored, while "sdr" below defaults to -1.
                        case "showserverdatarevision":
                        case "ssdr":
                        {
                            string showStr = string.Format("serverDataRevision:{0}\nlocalDataRevision:{1}",
                                                             PFSrv.CachedTitleData.Data[PlayFabItemId.GENERAL_SERVER_DATA_REVISION],
                                                             PlayerPrefs.GetInt(PlayFabItemId.GENERAL_SERVER_DATA_REVISION, 0));

                            
                            var nc = new Noti_PostNotification();
                            nc.Content = showStr;
                            this.Publish(nc);
                        }
                        break ;
                        // Emits a WinGameCommand on the current game's WinGame stream, but only
                        // while a game exists; from the menu it posts a failure notice instead.
                        case "win":
                        {
                            if (LevelManagerRoot.CurrentGame != null)
                            {
                                LevelManagerRoot.CurrentGame.WinGame.OnNext(new WinGameCommand());
                            }
                            else
                            {
                                var nc = new Noti_PostNotification();
                                nc.Content = "Use Cheat Code: Win Game : Failed. Be used after game start.";
                                this.Publish(nc);
                            }

                        }
                        break ;
                        // Publishes a give-up purchase step only during a game, and otherwise
                        // posts a failure notice the same way "win" does.
                        case "giveup":
                        {
                            if (LevelManagerRoot.CurrentGame != null)
                            {
                                this.Publish(new BuyStep_Giveup());
                            }
                            else
                            {
                                var nc = new Noti_PostNotification();
                                nc.Content = "Use Cheat Code: Give Up : Failed. Be used after game start.";
                                this.Publish(nc);
                            }

                        }
                        break ;
                        case "time":
                            this.DSrv.ShowCurrentTime();
                        break ;
                        // Passes the level type token straight to DSrv; the comment above lists V,
                        // A, M and T as the expected values.
                        case "freecreate":
                        case "fc":
                            this.DSrv.FreeCreate(strs[1]);
                        break ;
                        case "showcreateremaintime":
                        case "scrt":
                            this.DSrv.ShowCreateRemainTime(strs[1]);
                        break ;
                        // The -1 default lets the notification tell a revision that was never
                        // stored apart from a stored 0.
                        case "serverdatarevision":
                        case "sdr":
                        {
                            var nc = new Noti_PostNotification();
                            nc.Content = string.Format("ServerDataRevision: {0}\nLocalDataRevision: {1}",
                                                       PFSrv.CachedTitleData.Data[PlayFabItemId.GENERAL_SERVER_DATA_REVISION],
                                                       PlayerPrefs.GetInt(PlayFabItemId.GENERAL_SERVER_DATA_REVISION, -1));
                            this.Publish(nc);
                        }
                        break ;
                        // Int32.Parse stores the argument as the local revision and then echoes
                        // both values, so "sldr 12" shows LocalDataRevision: 12; text that is not
                        // an integer throws and nothing is stored.
                        case "setlocaldatarevision":
                        case "sldr":
                        {
                            PlayerPrefs.SetInt(PlayFabItemId.GENERAL_SERVER_DATA_REVISION, Int32.Parse(strs[1]));
                            var nc = new Noti_PostNotification();
                            nc.Content = string.Format("ServerDataRevision: {0}\nLocalDataRevision: {1}",
                                                       PFSrv.CachedTitleData.Data[PlayFabItemId.GENERAL_SERVER_DATA_REVISION],
                                                       PlayerPrefs.GetInt(PlayFabItemId.GENERAL_SERVER_DATA_REVISION, -1));
                            this.Publish(nc);
                        }
                        break ;
                        #endregion

                        #region debug
                        // Passes the stage id through to DSrv.ForceSetCurrentStage unchanged,
                        // without checking it here.
                        case "forcesetcurrentstage":
                        case "fscs":
                        {
                            DSrv.ForceSetCurrentStage(strs[1]);
                        }
                        break ;
                        case "updateallstage":
                        case "uas":
                        {
                            DSrv.UpdateAllStage();
                        }
                        break ;
                        // With no argument, an empty string is passed; "gsi" followed by a
                        // separator also yields an empty second token, so both forms reach DSrv
                        // the same way.
                        case "getstageinfo":
                        case "gsi":
                        {
                            if (strs.Length == 1)
                            {
                                DSrv.GetStageInfo(string.Empty);
                            }
                            else
                            {
                                DSrv.GetStageInfo(strs[1]);
                            }
                        }
                        break ;
                        // Shows current and maximum replay frames, for example "cf: 120 / 900";
                        // with no replay loaded the command does nothing at all.
                        case "getreplaycurrenttime":
                        case "grct":
                        {
                            if (RecordPlaySrv.ReplayInfo != null)
                            {
                                var nc = new Noti_PostNotification();
                                nc.Content = "cf: " + RecordPlaySrv.ReplayInfo.CurrentFrame +
                                             " / " + RecordPlaySrv.ReplayInfo.MaxFrame;
                                this.Publish(nc);
                            }
                        }
                        break ;
                        // Convert.ToInt32 turns "srs 2" into speed 2; a non-numeric argument
                        // throws a FormatException and no speed command is published.
                        case "setreplayspeed":
                        case "srs":
                        {
                            RP_SetSpeed rp_speed=new RP_SetSpeed();
                            rp_speed.speed=Convert.ToInt32(strs[1]);
                            Publish(rp_speed);
                        }
                        break ;
                        // Serializes the recorded file-name list to JSON and sends it both as an
                        // on-screen notification and to the log.
                        case "localrecordfilename":
                        case "lrfn":
                        {
                            var nc = new Noti_PostNotification();
                            nc.Content = "LocalFileNameList: "+Newtonsoft.Json.JsonConvert.SerializeObject(RecordSrv.LocalFileNameList);
                            this.Publish(nc);


                            C.print("LocalFileNameList: "+Newtonsoft.Json.JsonConvert.SerializeObject (RecordSrv.LocalFileNameList), DeveloperCodeService.LogTagInfo);
                            
                        }
                        break ;
                        case "tests3upload":
                        case "s3u":
                        {
                            DSrv.TestS3Upload();
                        }
                        break ;
                        // Has no short alias, unlike the upload command above.
                        case "tests3download":
                        {
                            DSrv.TestS3Download();
                        }
                        break ;
                        case "testruncloudscript":
                        case "trcs":
                        {
                            TestRunCloudScript();
                        }
                        break;
                        #endregion                    
                        
                        #region TII
                        // Writes 0 to the tutorial_passed preference so the tutorial counts as not
                        // passed; "tutorialoff" writes 1 to mark it passed.
                        case "tutorialon":
                        case "to":
                        {
                            PlayerPrefs.SetInt("tutorial_passed", 0);
                        }
                        break;
                        case "tutorialoff":
                        case "tof":
                        {
                            PlayerPrefs.SetInt("tutorial_passed", 1);
                        }
                        break;
                        #endregion


                        #region Category
                        // Publishes an app-invite command whose callbacks only log success or the
                        // error text.
                        case "facebookappinvite":
                        case "fai":
                        {
                            F_AppInvite f_app_invite_command = new F_AppInvite();
                            f_app_invite_command.SuccessCallback = () =>
                            {
                                Debug.Log("F_AppInvite success.");
                            };
                            f_app_invite_command.ErrorCallback = (string s) =>
                            {
                                Debug.Log("F_AppInvite failed. " + s);
                            };
                            this.Publish(f_app_invite_command);
                        }
                        break;

                        // Requests the friend leaderboard and logs the entries as indented JSON on
                        // success, or the error string on failure.
                        case "testgetleaderboardex":
                        case "tgle":
                        {
                            D_GetFriendLeaderboardEx getFriendLeaderboardExCommand = new D_GetFriendLeaderboardEx();
                            getFriendLeaderboardExCommand.SuccessCallback = (List<LeaderboardEntry> s) =>
                            {
                                Debug.Log("s: " + JsonConvert.SerializeObject(s, Newtonsoft.Json.Formatting.Indented));
                            };
                            getFriendLeaderboardExCommand.FailureCallback = (string e) =>
                            {
                                Debug.Log("e: " + e);
                            };
                            Publish(getFriendLeaderboardExCommand);
                        }
                        break;

                        // Delegates straight to DSrv.TestLootDrop with no arguments and no result
                        // handling here.
                        case "testlootdrop":
                        case "tld":
                        {
                            DSrv.TestLootDrop();
                        }
                        break;

                        case "restartfullgame":
                        case "rfg":
                        {
                            DSrv.RestartFullGame();
                        }
                        break;

                        case "reload":
                        {
                            DSrv.Reload();
                        }
                        break;


                        // Overwrites the owned skill list with ids 0 through 6 in memory, then
                        // publishes D_Save so the change is persisted.
                        case "unlockskill":
                        case "uls":
                        {
                            UserCommonInfo ucinfo = DSrv.UserCommonInfo;
                            ucinfo.OwnSkillIdArray = new List<int>() { 0, 1, 2, 3, 4, 5, 6 };
                            this.Publish(new D_Save());
                        }
                        break;

                        // Needs one argument, which is handed to DSrv.LoginWithUser as it stands.
                        case "lwu":
                        {
                            DSrv.LoginWithUser(strs[1]);
                        }
                        break;

                        // Publishes a command with Argument set to true; the replay-button case
                        // below does the same with its own command type.
                        case "showtiitext":
                        case "stt":
                        {
                            var cmd = new ShowTiiTextCommand();
                            cmd.Argument = true;
                            Publish(cmd);
                        }
                        break;

                        case "showtiireplaybutton":
                        case "strb":
                        {
                            var cmd = new ShowReplayButtonCommand();
                            cmd.Argument = true;
                            Publish(cmd);
                        }
                        break;

                        // Publishes a fixed sample text so the tutorial text display can be
                        // tested.
                        case "settiitext":
                        {
                            var cmd = new SetTiiTextCommand();
                            cmd.Argument = "成功展示教程内容!!";
                            Publish(cmd);
                        }
                        break;

                        case "tii":
                            DSrv.TIIKeyTest(strs[1]);
                        break;

                        case "startstagetutorial":
                        case "sst":
                            DSrv.StartStageTutorial();
                        break;

                        // Sets each listed permission flag to true in the shared custom_data
                        // dictionary, then assigns that same dictionary to TIIService's
                        // dynamicData so the service reads the updated flags.
                        case "ingamelimit":
                        case "igl":
                            TIISettings.Instance.custom_data[TIIService.user_can_draw_line] = true;
                            TIISettings.Instance.custom_data[TIIService.user_can_cut] = true;
                            TIISettings.Instance.custom_data[TIIService.user_can_cut] = true;
                            TIISettings.Instance.custom_data[TIIService.user_can_longtap_circle] = true;
                            TIISettings.Instance.custom_data[TIIService.user_can_make_custom] = true;
                            TIISettings.Instance.custom_data[TIIService.user_can_make_rect] = true;
                            TIIService.instance.dynamicData = TIISettings.Instance.custom_data;
                        break;

                        // Restarts through the running game controller returned by
                        // GameController.GetGame.
                        case "restart":
                            GameController.GetGame().ExecuteRestartGame();
                        break;

                        case "localization":
                        case "loc":
                            DSrv.Localize(strs[1]);
                        break;

                        // Formats the number as three digits, so "csb 7" builds "level_007";
                        // numbers of four or more digits print in full, as in "level_1234".
                        case "createsketchboard":
                        case "csb":
                            LevelLoaderService.Instance.CreateSketchBoard(string.Format("level_{0:000}",
                                                                    Convert.ToInt32(strs[1])),
                                                                MiniMapSketchType.START_SCREEN);
                        break;

                        // Recognized but does nothing, so it neither logs nor reaches the default
                        // branch.
                        case "share":
                            break;

                        // Resets today's completed count to 0 before PushNew, so a new task can be
                        // pushed even after the day's tasks were done.
                        case "gettask":
                        case "gt":
                        TaskManager.Instance.data.todayCompleted = 0;
                        TaskManager.Instance.PushNew();
                        break;


                        case "testbutton":
                        case "tb":
                        {
                            Publish(new TestButtonToggleCommand());
                        }
                        break;

                        case "tctch":
                        {
                            TIIService.instance.SetKeyValue(TIIService.user_tutorial_collect_hand, false);
                        }
                        break;

                        // bc1 to bc4 each start a consumable purchase of one fixed product through
                        // PurchaserManager.
                        case "bc1":
                        {
                            PurchaserManager.Instance.BuyConsumable(PurchaserManager.SMALL_DIAMOND_PACK);
                        }
                        break;

                        case "bc2":
                        {
                            PurchaserManager.Instance.BuyConsumable(PurchaserManager.MIDDLE_DIAMOND_PACK);
                        }
                        break;

                        case "bc3":
                        {
                            PurchaserManager.Instance.BuyConsumable(PurchaserManager.LARGE_DIAMOND_PACK);
                        }
                        break;

                        case "bc4":
                        {
                            PurchaserManager.Instance.BuyConsumable(PurchaserManager.INCREASE_MAX_LIFE);
                        }
                        break;
                        // Needs two arguments: "sa ACH_X 3" sets AchievementID to ACH_X and Value
                        // to 3 with IsIncrease true; a missing value or a non-numeric one throws
                        // before anything is published.
                        case "sa":
                        {
                            var achi_command = new Achievement_SetValueCommand();
                            achi_command.AchievementID = strs[1];
                            achi_command.Value = Convert.ToInt32(strs[2]);
                            achi_command.IsIncrease = true;

                            Publish(achi_command);
                        }
                        break;
                        // Clears one achievement named by the first argument.
                        case "ca":
                        {
                            Achievement_Clear achi_clear_command =
                                new Achievement_Clear();
                            achi_clear_command.AchievementID = strs[1];
                            Publish(achi_clear_command);
                        }
                        break;
                        // Publishes the clear command without an AchievementID, unlike "ca", which
                        // names one.
                        case "caa":
                        {
                            Achievement_Clear achi_clear_command =
                                new Achievement_Clear();
                            this.Publish(achi_clear_command);
                        }
                        break;
                        // Starts a purchase of one non-consumable product.
                        case "bnc":
                        {
                            PurchaserManager.Instance.BuyNonConsumable(PurchaserManager.ALL_SHELLS_OF_SNAILS);
                        }
                        break;
                        // Writes three user-data keys on PlayFab with IsSet true, sending null for
                        // OwnSnailSkinIdArray; the callbacks only log the outcome with a colored
                        // tag.
                        case "skincl":
                        {
                            PF_UpdateUserData pf_update_user = new PF_UpdateUserData();
                            pf_update_user.IsSet = true;
                            pf_update_user.Change = new Dictionary<string, string>()
                            {
                                {"OwnSnailSkinIdArray", null},
                                {"SnailSkin", "0"},
                                {"OwnAllSanilSkin", "false"}
                            };

                            // On success, the local UserCommonInfo has OwnSkillIdArray reset to a
                            // list holding only 0 and SnailSkin set to 0.
                            pf_update_user.SuccessCallback = s =>
                            {
                                DataService.instance.UserCommonInfo.OwnSkillIdArray = new List<int>() {0};
                                DataService.instance.UserCommonInfo.SnailSkin = 0;
                                PogoTools.PRDebug.TagLog("清空蜗牛皮肤", Color.green, "成功,请直接关闭游戏.");
                            };
                            pf_update_user.FailureCallback =
                                f => { PogoTools.PRDebug.TagLog("清空蜗牛皮肤", Color.red, "失败"); };

                            Publish(pf_update_user);
                        }
                        break;
                        // Stores the owned skin list as the JSON string "[0,1,2,3,4,5,6,7,8]" on
                        // the server; local user data is left unchanged here.
                        case "skinall":
                        {
                            PF_UpdateUserData pf_update_user = new PF_UpdateUserData();
                            pf_update_user.IsSet = true;
                            pf_update_user.Change = new Dictionary<string, string>()
                            {
                                {"OwnSnailSkinIdArray", "[0,1,2,3,4,5,6,7,8]"},
                                {"SnailSkin", "0"},
                                {"OwnAllSanilSkin", "false"}
                            };

                            pf_update_user.SuccessCallback = s =>
                            {
                                PogoTools.PRDebug.TagLog("获得所有皮肤", Color.green, "成功,请直接关闭游戏.");
                            };
                            pf_update_user.FailureCallback =
                                f => { PogoTools.PRDebug.TagLog("获得所有皮肤", Color.red, "失败"); };

                            Publish(pf_update_user);
                        }
                        break;
                        // 关卡内新手收集动画点击次数置0 
                        case "stuhand":
                        {
                            // Resets the flag on TIIService and uploads at once, then deletes both
                            // PlayerPrefs keys and zeroes the matching fields on DataService, so
                            // the stored values and the in-memory values agree.
                            TIIService.instance.SetKeyValue(TIIService.user_tutorial_collect_hand, false);
                            TII_UploadData command = new TII_UploadData();
                            command.UploadImmediately = true;
                            Publish(command);
                            PlayerPrefs.DeleteKey("collect_count_for_tutorial_hand");
                            PlayerPrefs.DeleteKey("collect_game_tutorial_passed");
                            DataService.instance.collect_count_for_tutorial_hand = 0;
                            DataService.instance.collect_game_tutorial_passed = 0;
                            PogoTools.PRDebug.TagLog("显示教程手",Color.green,"设置成功,可以直接测试.");
                        }
                            break;
                        // 清空 stageTCAlreadyHave
                        case "stccl":
                        {
                            // Empties the collection in memory, then uploads the task data so the
                            // server copy matches.
                            TaskManager.Instance.data.stageTCAlreadyHave.Clear();
                            TaskManager.Instance.UploadTaskData();
                            PogoTools.PRDebug.TagLog("重置关卡宝箱数据",Color.green,"设置成功,请直接关闭游戏.");
                        }
                            break;
                        //重置任务系统相关记录
                        case "taskstart":
                        {
                            // Asks TaskManager to run its first-time start path; whether anything
                            // starts is decided inside TryStartSystemFirstTime.
                            TaskManager.Instance.TryStartSystemFirstTime();
                        }
                            break;
                        case "taskstop":
                        {
                            // Shuts the task system off and logs a tagged message through PRDebug.
                            TaskManager.Instance.ShutOff();
                            PogoTools.PRDebug.TagLog("TaskManager", "任务系统已关闭,请重新启动游戏.");
                        }
                            break;
                        // Matches an empty first token, for example input starting with a comma
                        // such as ",cs 5", which splits to ["", "cs", "5"] and is ignored without
                        // a message.
                        case "":
                        break;
                        // GameObject.Find returns null for missing or inactive objects, so a
                        // second run, or a scene without one of these objects, throws on
                        // SetActive; the catch logs it, and any objects after that one stay
                        // active.
                        case "clearmode":
                        {
                            GameObject.Find("SRDebugger").SetActive(false);
                            GameObject.Find("Advanced FPS Counter").SetActive(false);
                            GameObject.Find("unity_replay_kit").SetActive(false);
                            GameObject.Find("TestContent(Clone)").SetActive(false);
                        }
                        break;
                        // Disables the MovieEffect on the map scene's camera and deactivates the
                        // menu scene's camera; both are found as a direct child named "Main
                        // Camera" under each root.
                        case "cume":
                        {
                            var go = GameObject.Find("_MapSceneRoot");
                            go.transform.FindChild("Main Camera").GetComponent<MovieEffect>().enabled = false;
                            var go2 = GameObject.Find("_MenuSceneRoot");
                            go2.transform.FindChild("Main Camera").gameObject.SetActive(false);
                        }
                        break;
                        // Reactivates only the menu camera; the MovieEffect that "cume" disabled
                        // stays off.
                        case "oume":
                        {
                            var go2 = GameObject.Find("_MenuSceneRoot");
                            go2.transform.FindChild("Main Camera").gameObject.SetActive(true);
                        }
                        break;
                        // Formats the number as three digits for a forced black-hole level id, so
                        // "bhfl 5" stores "BHLevel_005".
                        case "bhfl":
                        {
                            DataService.instance.debugParams.debug_black_hole_game_force_level_id =
                                string.Format("BHLevel_{0:000}", Convert.ToInt32(strs[1]));
                        }
                        break;
                        // Sets BHRemainTime on the running game to 1.
                        case "exitbh":
                        {
                            GameController.GetGame().BHRemainTime = 1;
                        }
                        break;
                        case "fbh":
                        {
                            DataService.instance.force_black_hole = true;
                        }
                        break;
                        // Each use flips the flag, so two uses return it to its first value;
                        // "no001" and "no002" toggle their debug flags the same way.
                        case "ets":
                        {
                            TutorialService.EnterTestStage = !TutorialService.EnterTestStage;
                        }
                        break;
                        
                        case "no001":
                        {
                            DataService.instance.debugParams.no001 = !DataService.instance.debugParams.no001;
                        }
                        break;
                        
                        case "no002":
                        {
                            DataService.instance.debugParams.no002 = !DataService.instance.debugParams.no002;
                        }
                        break;
                        // Toggles one instance: the first use loads and instantiates the "bm001"
                        // resource and keeps it on DataService, and the next use destroys it and
                        // clears the reference; "bm002" works the same way.
                        case "bm001":
                            if (DataService.instance.bm001_go == null)
                            {
                                var bm001_g = Resources.Load<GameObject>("bm001");
                                DataService.instance.bm001_go = GameObject.Instantiate(bm001_g);
                            }
                            else
                            {
                                GameObject.Destroy(DataService.instance.bm001_go);
                                DataService.instance.bm001_go = null;
                            }
                        break;
                        case "bm002":
                            if (DataService.instance.bm002_go == null)
                            {
                                var bm002_g = Resources.Load<GameObject>("bm002");
                                DataService.instance.bm002_go = GameObject.Instantiate(bm002_g);
                            }
                            else
                            {
                                GameObject.Destroy(DataService.instance.bm002_go);
                                DataService.instance.bm002_go = null;
                            }
                        break;
                        // Stores an integer from the first argument; "part" below does the same
                        // for DataService.instance.part.
                        case "fes":
                        {
                            DataService.instance.debugParams.force_es = Convert.ToInt32(strs[1]);
                        }
                        break;
                        case "part":
                        {
                            DataService.instance.part = Convert.ToInt32(strs[1]);
                        }
                        break;
                        // Looks the id up in the extra user info dictionary and logs it as JSON;
                        // an unknown id logs nothing.
                        case "getfbn":
                        {
                            string fbId = strs[1];
                            ExtraUserInfo ei;
                            if (DataService.instance.ExtraUserInfoDic.TryGetValue(fbId, out ei))
                            {
                                Debug.Log(JsonConvert.SerializeObject(ei));
                            }
                        }
                        break;
                        // Uses the player's own PlayFab id unless an id is given as the first
                        // argument.
                        case "getfbp":
                        {
							string getfbp_pfid = DataService.instance.UserCommonInfo.PlayFabId;
                            if (strs.Length > 1)
                            {
                                getfbp_pfid = strs[1];
                            }
                            PF_RetrieveFBUserPicture getfbp_cmd = new PF_RetrieveFBUserPicture();
							getfbp_cmd.PlayFabId = getfbp_pfid;
                            // On success, the Facebook id passed to the callback is used to look
                            // up a cached sprite, which is shown on a newly instantiated
                            // "FacebookUserPicture" prefab; the callback runs later, outside the
                            // try around this switch.
                            getfbp_cmd.SuccessCallback = (s) =>
                            {
                                Debug.LogFormat("PlayFabId:{0}, FacebookId:{1} get picture success.",getfbp_pfid,s);
                                var sprite = FacebookService.Instance.cached_user_picture_texs[s];
                                var picture_go = Resources.Load<GameObject>("FacebookUserPicture");
                                var go_insted = GameObject.Instantiate(picture_go);
                                go_insted.GetComponent<SpriteRenderer>().sprite = sprite;
                            };
                            getfbp_cmd.FailureCallback = (f) =>
                            {
                                Debug.LogFormat("PlayFabId:{0}, FacebookId:{1} get picture failed.", getfbp_pfid, f);
                            };
                            Publish(getfbp_cmd);
                        }
                        break;
                        case "friends":
                        {
                            // Logs the cached friend list as JSON, reading the cache only without
                            // making a new request.
                            Debug.Log(JsonConvert.SerializeObject(PFSrv.CachedFriendsInfo.Friends));
                        }
                        break;
                        
                        // Resets the tip counter to 0 and publishes D_Save so the reset is
                        // persisted.
                        case "cobhc":
                        {
                            DataService.instance.UserCommonInfo.OpenBHTipCount = 0;
                            Publish(new D_Save());
                        }
                        break;

                        case "rnu":
                        {
                            Debug.Log(JsonConvert.SerializeObject(DataService.instance.replay_need_upload));
                        }
                        break;
                        
                        // Clears the in-memory count and deletes its ES2 save file, so the value
                        // is not read back from disk.
                        case "delapc":
                        {
                            TIIService.instance.tii_anim_passed_count = null;
                            ES2.Delete("tii_anim_passed_count.txt");
                        }
                        break;

                        // Requests all stage info for one fixed PlayFab id and logs the raw result
                        // or error string.
                        case "gadbsi":
                        {
                            DynamoDB_GetAllDBStageInfo getAllDBStageInfoCmd = new DynamoDB_GetAllDBStageInfo();
                            getAllDBStageInfoCmd.PlayFabId = "FEDCBA9876543210";
                            getAllDBStageInfoCmd.SuccessCallback = s =>
                            {
                                Debug.Log("DynamoDB_GetAllDBStageInfo success..................................\n" + s);
                            };
                            getAllDBStageInfoCmd.FailureCallback = f =>
                            {
                                Debug.Log("DynamoDB_GetAllDBStageInfo failed...................................\n" + f);
                            };
                            Publish(getAllDBStageInfoCmd);
                        }
                            break;
                            
                        // Starts the tutorial level by hand: selects level 0 of type Tutorial,
                        // asks for it to load and begins "L000", then publishes a menu screen
                        // request with a null ScreenType, hides the character, prepares the game
                        // HUD and requests the gameplay map screen.
                        case "testtl":
                        {
                            SubmitSelectedLevelID selectLevelCmd = new SubmitSelectedLevelID();
                            selectLevelCmd.SelectedLevelID = 0;
                            selectLevelCmd.SelectedLevelType = LevelType.Tutorial;
                            Publish(selectLevelCmd);
                            Publish(new RequestLoadCurrentLevelCommand());
                            LevelBeginCommand levelBeginCmd = new LevelBeginCommand();
                            levelBeginCmd.levelID = "L000";
                            Publish(levelBeginCmd);

                            var mainScreen = MenuService.Instance.GetMenuScreenViewModel(typeof(MainScreenViewModel)) as MainScreenViewModel;
                            mainScreen.IsFixed = false;
                            RequestMenuScreenCommand menuScreenCmd = new RequestMenuScreenCommand();
                            menuScreenCmd.ScreenType = null;
                            Publish(menuScreenCmd);

                            RequestCharacterInGUICommand characterCmd = new RequestCharacterInGUICommand();
                            characterCmd.GUIHolderFlag = "Hide";
                            characterCmd.AnimationSequenceFlag = "Hide";
                            Publish(characterCmd);

                            var gameHud = MenuService.Instance.GetMenuScreenViewModel(typeof(GameHudScreenViewModel)) as GameHudScreenViewModel;
                            // The HUD is activated only when LimitActive is false, but
                            // ExecuteInitFromGameControllerCmd runs either way.
                            if (!gameHud.LimitActive)
                            {
                                gameHud.IsActive = true;
                            }
                            gameHud.ExecuteInitFromGameControllerCmd();

                            RequestMapScreenCommand mapScreenCmd = new RequestMapScreenCommand();
                            mapScreenCmd.ScreenType = typeof(GamePlayScreenViewModel);
                            Publish(mapScreenCmd);
                        }
                            break;
                        
                        // Each "cdm" command calls one ReplayAdsLockCD method and then logs
                        // MiscUserDataManager, so the stored state after the call can be checked.
                        case "cdmstartcd":
                        {
                            ReplayAdsLockCD.My.StartCD();
                            PogoTools.Singleton<MiscUserDataManager>.Instance.Log();
                        }
                        break;
                        
                        case "cdmexist":
                        {
                            // Logs whether a limit exists for the key given as the first argument.
                            Debug.Log(ReplayAdsLockCD.My.ExistLimit(strs[1]));
                            PogoTools.Singleton<MiscUserDataManager>.Instance.Log();
                        }
                        break;
                        
                        case "cdmuseticket":
                        {
                            ReplayAdsLockCD.My.TicketUsed(strs[1]);
                            PogoTools.Singleton<MiscUserDataManager>.Instance.Log();
                        }
                        break;
                        
                        case "cdmstagepassed":
                        {
                            ReplayAdsLockCD.My.StagePassed();
                            PogoTools.Singleton<MiscUserDataManager>.Instance.Log();
                        }
                        break;
                        
                        case "cdmremain":
                        {
                            // Logs the remaining time for the given key, then the current
                            // CDRemainTime value.
                            Debug.Log(ReplayAdsLockCD.My.GetCDRemainTime(strs[1]));
                            Debug.Log(ReplayAdsLockCD.My.CDRemainTime.Value);
                            PogoTools.Singleton<MiscUserDataManager>.Instance.Log();
                        }
                        break;
                        
                        case "cdm":
                        {
                            PogoTools.Singleton<MiscUserDataManager>.Instance.Log();
                        }
                        break;
                        
                        case "ttcag":
                        {
                            // Logs the result of TutorialTC's IsAlreadyGet check; "clearttc" below
                            // clears it.
                            Debug.Log(TutorialTC.My.IsAlreadyGet());
                        }
                        break;
                        
                        case "clearttc":
                        {
                            TutorialTC.My.ClearTC();
                        }
                        break;
                        // Runs the steps that follow the story: bind the game start screens, stop
                        // MenuService's static stopwatch, then try to start the menu scene.
                        case "storyfin":
                        {
                            MenuService.Instance.GameStartBindScreens();
                            MenuService.StopWatch.Stop();
                            MenuService.Instance.TryStartMenuScene();
                        }
                        break;
                        
                        // Zeroes the in-memory count and deletes the stored key, so both the field
                        // and the preference start over.
                        case "storyon":
                        {
                            DataService.instance.story_showed_times = 0;
                            PlayerPrefs.DeleteKey("story_showed_times");
                        }
                        break;
                        // Builds an Android local notification with fixed arguments, sets its
                        // sound, small icon and large icon names, then schedules it through
                        // AndroidNotificationManager.
                        case "setlocalnoti":
                        {
                            AndroidNotificationBuilder notice = new AndroidNotificationBuilder(99,
                                "Local Notification Title", "This is local notification", 10);
                            notice.SetSoundName("snailcurious");
                            notice.SetIconName("icon_noti_m");
                            notice.SetLargeIcon("icon_noti_l");

                            AndroidNotificationManager.Instance.ScheduleLocalNotification(notice);
                        }
                        break;
                        // Replays the last recording kept by the recording plugin; "epshare" opens
                        // that plugin's sharing dialog.
                        case "epplay":
                        {
                            Everyplay.PlayLastRecording();
                        }
                        break;
                        case "epshare":
                        {
                            Everyplay.ShowSharingModal();
                        }
                        break;
                        case "alpreload":
                        {
                            
                        }
                        break;
                        case "alhaspreload":
                        {
                            
                        }
                        break;
                        case "alshow":
                        {
                            
                        }
                        break;
                        // Sets a static flag on IntroSceneFlow so that flow checks permissions.
                        case "checkp":
                        {
                            IntroSceneFlow.need_check_permission=true;
                        }
                        break;
                        // Refreshes dynamic extra priority points for the key "a".
                        case "testrdepp":
                        {
                            sylalia.PogoAdsX.Instance.RefreshDynamicExtraPriorityPoints("a");
                        }
                        break;
                        // Asks the Google Play manager singleton to load a token.
                        case "oauthcode":
                        {
                            SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.LoadToken();
                        }
                        break;
                        // Adds handlers with +=, so each use of this command adds one more pair,
                        // and running it twice logs every payment result twice.
                        case "setpaycallback":
                        {
                            sylalia.KunpoPlugin.MY.OnPaySuccess += order_id =>
                            {
                                Debug.Log("alipay OnPaySuccess!! "+order_id);
                            };
                            sylalia.KunpoPlugin.MY.OnPayFailure+= msg =>
                            {
                                Debug.Log("alipay OnPayFailure!! "+msg);
                            };
                        }
                        break;
                        // Starts a test payment with a fixed order id, amount, title and body;
                        // "wxpay" below does the same with a different amount.
                        case "alipay":
                        {
                            sylalia.KunpoPlugin.MY.AlipayPay("1001","0.02","test prod","test prod body");
                        }
                        break;
                        case "wxpay":
                        {
                            sylalia.KunpoPlugin.MY.WXPay("1001","0.03","test prod","test prod body");
                        }
                        break;
                        #endregion

						// Any unknown command word is only logged, and the panel gives no
						// on-screen feedback.
						default:
                            C.print ("无效指令", "default");
                        break;
				    }
			} 
            catch (Exception e) 
            {
							// Logs the whole original input together with the exception message
							// and stack trace, so a failing argument can be traced back to the
							// text that was typed.
							C.print ("尝试分析开发者代码失败(" + code + ")," + "原因: " + e.Message +"\n"+e.StackTrace, DeveloperCodeService.LogTagAnalysis);
			}
        }
    }
}
