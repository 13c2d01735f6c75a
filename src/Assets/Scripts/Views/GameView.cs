/*
 * Runs the in-game scene view. It reacts to each game-flow state (idle, running, paused, buy-step,
 * won, lost, finished, collecting, black-hole stage) by switching renderers, containers, audio and
 * time scale, and by publishing commands. It also turns EasyTouch gestures into commands on the
 * Game view model. Player-drawn path objects come from a pool that is refilled a few frames apart
 * and pruned by RemoveNullObjectExecuted. On first boot DoRestartHandle snapshots the positions of
 * world objects, stars, targets and the ball into stage_ori_data and plays staggered intro tweens;
 * on restart it rebuilds the level from that snapshot, so the first-boot pass must have run
 * before. Gesture handlers share stroke, long-tap and two-finger state held in fields, and many
 * later steps run on UniRx timers tied to Game or this GameObject.
 */
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.IOC;

using uFrame.Kernel;
using UniRx;
using DG.Tweening;
using Invert.StateMachine;
using UnityEngine.UI;
using Action = System.Action;
using UnityEngine;
using System.Collections;
using PogoTools;
using Newtonsoft.Json.Linq;

namespace RenleDor.AEX
{
    using System;

    using DarkTonic.MasterAudio;

    using HedgehogTeam.EasyTouch;

    using System.Collections.Generic;
    using System.Linq;
    using Unity.Linq;


    using EventSystem = UnityEngine.EventSystems.EventSystem;

    using Object = UnityEngine.Object;
    using Random = UnityEngine.Random;
    using Touch = HedgehogTeam.EasyTouch.Touch;

    public class GameView : GameViewBase
    {

        /// <summary>
        /// Tags passed to the debug print helpers, so that messages from general flow, from the
        /// collect phase and from touch handling can be told apart in the log.
        /// </summary>
        public const string LogTag = "Game View";

        public const string LogTagCollectGame = "Collecting Game";

        public const string LogTagEasyTouch = "Game View - EasyTouch";

        /// <summary>
        /// Copy of Game.game_guid_str taken when a touch starts. HandleOn_TouchUp creates a path
        /// object only while it still equals the current id, so a touch that began before OnIdle
        /// issued a new id is ignored on release.
        /// </summary>
        public string touch_game_guid = string.Empty;

        /// <summary>
        /// Layer name given to LayerNameToIntMask for every 3D raycast that turns a screen point
        /// into a world point on the playfield.
        /// </summary>
        public string groundLayerName = "Water";

        [Inject]
        public MenuService MenuService;

        public Transform TrailNode;

        private Vector3 mousePosition;

        /// <summary>
        /// Parameters of the collect phase; OnCollectingGame and ReCollectingGame both create one
        /// with GameTime set to 4.
        /// </summary>
        public class CollectingGameParam
        {

            public float GameTime;

        }

        /// <summary>
        /// Cached in AfterBind and looked up again at the end of a restart. WorldObjectsRecMark
        /// walks it and StageToNormalExecuted reads its direct children.
        /// </summary>
        public Transform WorldObjectsContainerTransform;

        /// <summary>
        /// Parent for the PlayerCMD marker objects spawned by double-tap deletes and by cuts.
        /// </summary>
        public Transform CMDContainer;

        /// <summary>
        /// Set by OnPaused and OnBuyStep and cleared by OnIdle. While it is true, OnRunning treats
        /// the run as a resume and does not restart replay recording, and touch start does not
        /// publish RP_StartRecord.
        /// </summary>
        public bool HasPaused;

        /// <summary>
        /// Inactive, pre-instantiated path object views. FillPathObjectPool tops it up toward 10,
        /// and PlayerGeneratedsCreateView takes views from its end before it falls back to
        /// instantiating.
        /// </summary>
        public List<PathObjectView> PathObjectPool;

        /// <summary>
        /// Subscription of the frame-spaced pool filler. It is kept so a new fill, or OnDestroy,
        /// can stop one that is still running; it is cleared when the fill completes.
        /// </summary>
        private IDisposable fillPoolCanceller;

        /// <summary>
        /// Enabled state of the SnailInGame mesh captured by OnPaused. OnRunning restores it and
        /// shows the Ball sprite only when it is false.
        /// </summary>
        private bool enable_snail_in_game_renderer = false;
        /// <summary>
        /// Camera orthographic sizes, background scale and the background particle object saved
        /// when the black hole stage starts; BlackHoleGameOver puts them back.
        /// </summary>
        public float camera_size_before_bh;
        public float camera_main_size;
        public Vector3 bgc_size;
        public GameObject stage_background_particle;
        /// <summary>
        /// One-second countdown subscription of the black hole stage. It disposes itself when the
        /// remaining time reaches zero.
        /// </summary>
        private IDisposable bhProcess;

        /// <summary>
        /// Static, so it outlives any single GameView. The first path view created becomes the
        /// reference trail, and every later view copies its settings through ImitateTrail.
        /// </summary>
        public static SplineTrailRenderer SharedSplineTrailRenderer2 = null;
        /// <summary>
        /// Counts removed player-generated views; every 20th removal triggers an unused-asset
        /// unload.
        /// </summary>
        int playerGeneratedRemovedCount = 0;
        /// <summary>
        /// Three inactive hit-effect instances created in AfterBind and destroyed in OnDestroy.
        /// </summary>
        public List<GameObject> hitGFXs;

        /// <summary>
        /// Set after a long tap or a long-tap end has already committed the path. HandleOn_TouchUp
        /// then skips its own path creation, so one gesture does not create two path objects; the
        /// next touch start clears it.
        /// </summary>
        public bool CancelHandleTouchUp;

        public CollectingGameParam MyCollectingGameParam;

        /// <summary>
        /// Latch that keeps CurrentFreeTimeChanged from publishing the replay button more than
        /// once. Nothing in this view resets it, so it holds for the life of the view.
        /// </summary>
        private bool already_tb_free_seconds_up;

        /// <summary>
        /// World-space finger positions with z flattened to 0, written by Set2FingerPosition and
        /// sent in every CreateRectPathCommand.
        /// </summary>
        GameObject GainObjectsComeOutTrail;
        Vector3 FingerPositionA;
        Vector3 FingerPositionB;

        /// <summary>
        /// Points drawn as wire spheres by OnDrawGizmos; MouseButtonDownHandler replaces it with an
        /// empty list at each stroke start.
        /// </summary>
        public List<Vector3> GameViewMousePointList;

        /// <summary>
        /// True while the current stroke began on, and has not yet left, a stage element.
        /// ColliderCheck starts breaking a solid path only after this turns false.
        /// </summary>
        public bool startAtOtherObject = false;

        /// <summary>
        /// Enables ColliderCheck for the current stroke. It is set on button down and cleared on
        /// button up or once a solid break has executed.
        /// </summary>
        public bool NeedColliderCheck = false;

        /// <summary>
        /// Set when the stroke reaches a solid path 0.2 s or more after it started without an
        /// ongoing break; collider checks then stop for the rest of the stroke.
        /// </summary>
        public bool BreakTooSlow = false;

        /// <summary>
        /// Whether the previous ColliderCheck sample was inside a solid path. A change from true to
        /// false marks the exit point where the break executes.
        /// </summary>
        public bool lastBreaking = false;

        /// <summary>
        /// Solid path currently being cut by the stroke; null when no break is in progress.
        /// </summary>
        public PathObjectViewModel lastTargetPathObject;

        /// <summary>
        /// Becomes true once the break trail has been started on lastTargetPathObject, so later
        /// samples only move the trail end.
        /// </summary>
        public bool startBreaking;

        public Vector3 lastP1;

        /// <summary>
        /// Radius sent with the long-tap circle preview. It starts at 1 and is changed by
        /// increase_radius.
        /// </summary>
        public float LongTapRadius;

        /// <summary>
        /// Direction of increase_radius: true grows the radius and false shrinks it.
        /// </summary>
        public bool LongTapIncrease;

        /// <summary>
        /// True between a long-tap start that was allowed to draw a circle and its end or cancel.
        /// The long-tap update, swipe, end and cancel handlers act only while it holds.
        /// </summary>
        public bool AfterLongTapStart;

        /// <summary>
        /// Snapshot of the level layout, taken on first boot and read back on restart. Values are
        /// serialized vectors under keys such as "wo_2_pos", "wo_2_0_rot", "star_1_pos",
        /// "target_count" and "ball_pos".
        /// </summary>
        public Dictionary<string, string> stage_ori_data;

        /// <summary>
        /// Static delay in seconds handed to the next intro tween; each DoAnim_Move adds 0.1 and
        /// each DoAnim_Star or DoAnim_Stone adds 0.2, which staggers the objects. ball_need_delay
        /// keeps the value reached once all world objects are scheduled.
        /// </summary>
        public static float do_anim_delay = 0;
        public static float ball_need_delay = 0;

        /// <summary>
        /// Outside both standalone modes it binds the HUD data view found under "_MenuRoot" to this
        /// same Game view model, silently and then with bindings, so the HUD reflects this game's
        /// properties.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            Debug.Log("Game InitializeViewModel");

            if (!TutorialService.StandaloneMode && !TIIService.StandaloneMode)
            {
                var engameHud = GameObject.Find("_MenuRoot").GetComponentInChildren<GameHudDataView>();
                engameHud.SetViewModelObjectSilently(model);
                engameHud.SetupBindings();
            }
        }

        /// <summary>
        /// Game 状态切换的时候
        /// </summary>
        public override void GameFlowStateChanged(State arg1)
        {
            // For a UnityEngine.Object, "this == null" is true once the component has been
            // destroyed, so a state change arriving after destruction is dropped before any scene
            // access.
            if (this == null || this.gameObject == null) return;
            base.GameFlowStateChanged(arg1);
            sylalia.PRDebug.print("GameFlowStateChanged:" + arg1.Name, LogTag);
            // Touch gestures are subscribed only while the game is running or in the black hole
            // stage; every other state unsubscribes them, so drawing is impossible outside play.
            if (arg1 is Running || arg1 is BlackHoleStage)
            {
                GameEasyTouchComponent.EasyTouchSubscribeEvent();
            }
            else
            {
                GameEasyTouchComponent.EasyTouchUnsubscribeEvent();
            }

            // Time stops in Paused and BuyStep and resumes in Running and BlackHoleStage; states
            // such as Won, Lost or CollectingGame keep whatever scale was last set.
            if (arg1 is Paused || arg1 is BuyStep)
            {
                Time.timeScale = 0;
            }
            else if (arg1 is Running || arg1 is BlackHoleStage)
            {
                Time.timeScale = 1;
            }
        }

        /// <summary>
        /// Tops the pool up to 10 views, one every 20 update frames, so instantiation cost is
        /// spread out. With 7 pooled views need is 3, and views are added after about 20, 40 and 60
        /// frames.
        /// </summary>
        public void FillPathObjectPool()
        {
            int count = 10;
            if (PathObjectPool == null)
            {
                PathObjectPool = new List<PathObjectView>();
            }
            int need = count - PathObjectPool.Count;
            GameObject PathObjectView4 = AssetBundleManager.GetResPreloadedAsset("PathObject4") as GameObject;
            // Cancels a fill still in progress so that two fillers never add views for the same
            // shortfall.
            if (fillPoolCanceller != null)
            {
                fillPoolCanceller.Dispose();
                fillPoolCanceller = null;
            }
            // Take(need) ends the sequence after the missing count; each view is instantiated
            // inactive, and the completion callback clears the canceller so OnDestroy does not
            // dispose a finished subscription.
            fillPoolCanceller = Observable.IntervalFrame(20, FrameCountType.Update)
                .Take(need)
                .Subscribe(
                    _ =>
                        {
                            PathObjectView pathView =
                                Object.Instantiate(PathObjectView4).GetComponent<PathObjectView>();
                            pathView.gameObject.SetActive(false);
                            PathObjectPool.Add(pathView);
                        },
                    () => { fillPoolCanceller = null; });
        }

        /// <summary>
        /// 当Game被Boot之后
        /// </summary>
        public override void OnIdle()
        {
            // Runs when the game boots. It refills the path pool, restores the containers swapped
            // out by a black hole stage, runs the first-boot or restart handling, starts the scene
            // music, zeroes the clocks and issues a new game id.
            base.OnIdle();
            FillPathObjectPool();
            Transform WorldObjectsContainer_ori = transform.FindChild("WorldObjectsContainer_ori");
            Transform ProhibitedZoneContainer_ori = transform.FindChild("ProhibitedZoneContainer_ori");
            Transform TargetsContainer_ori = transform.FindChild("TargetsContainer_ori");
            Transform CollectablesContainer_ori = transform.FindChild("CollectablesContainer_ori");

            // The "_ori" containers exist only after OnBlackHoleStage renamed and hid the real
            // ones. The black hole level's containers are destroyed, the originals are reactivated
            // under their normal names, and the GizmoBlackHole children of the restored world
            // container are destroyed.
            if (WorldObjectsContainer_ori != null)
            {
                Transform WorldObjectsContainer = transform.FindChild("WorldObjectsContainer");
                Transform ProhibitedZoneContainer = transform.FindChild("ProhibitedZoneContainer");
                Transform TargetsContainer = transform.FindChild("TargetsContainer");
                Transform CollectablesContainer = transform.FindChild("CollectablesContainer");

                Object.Destroy(WorldObjectsContainer.gameObject);
                Object.Destroy(ProhibitedZoneContainer.gameObject);
                Object.Destroy(TargetsContainer.gameObject);
                Object.Destroy(CollectablesContainer.gameObject);

                WorldObjectsContainer_ori.gameObject.SetActive(true);
                ProhibitedZoneContainer_ori.gameObject.SetActive(true);
                TargetsContainer_ori.gameObject.SetActive(true);
                CollectablesContainer_ori.gameObject.SetActive(true);
                WorldObjectsContainer_ori.gameObject.name = "WorldObjectsContainer";
                ProhibitedZoneContainer_ori.gameObject.name = "ProhibitedZoneContainer";
                TargetsContainer_ori.gameObject.name = "TargetsContainer";
                CollectablesContainer_ori.gameObject.name = "CollectablesContainer";
                WorldObjectsContainer_ori.gameObject.Children("GizmoBlackHole").Destroy();
            }
            // Must follow the container restore, because DoRestartHandle finds the containers by
            // their normal names.
            DoRestartHandle();
            if (!TutorialService.StandaloneMode && !TIIService.StandaloneMode)
            {
                MasterAudio.TriggerPlaylistClip("GameScene");
            }
            // CurrentFreeTime counts seconds without a touch; CurrentFreeTimeChanged compares it
            // against the replay-button thresholds.
            Game.CurrentTime = 0;
            Game.CurrentTimeMilli = 0;
            Game.CurrentFreeTime = 0;
            HasPaused = false;
            // The mask is closed three update frames later.
            Observable.TimerFrame(3, FrameCountType.Update).Subscribe(
                _ =>
                {
                    Publish(new CloseMaskCommand());
                });
            Game.DrawNumber = 0;
            // A fresh id per boot lets HandleOn_TouchUp ignore a release whose touch began in an
            // earlier session.
            Game.game_guid_str = Guid.NewGuid().ToString();
            Game.demo_anim_cleared = false;
        }

        /// <summary>
        /// 当Game被Start之后
        /// </summary>
        public override void OnRunning()
        {
            // Runs when play starts and again when play resumes from Paused or BuyStep. Only a
            // fresh start, with HasPaused false, resets recording and stars; both paths show the
            // renderers again and start a new clock.
            base.OnRunning();

            // In tutorial levels the HUD is allowed to take input, and 0.2 s later its progress is
            // set to the selected level id.
            if (LevelLoaderService.Instance.SelectedLevelType == LevelType.Tutorial)
            {
                var vm = MenuService.Instance.GetMenuScreenViewModel(typeof(GameHudScreenViewModel));
                GameHudScreenViewModel gameHudScreen = vm as GameHudScreenViewModel;
                gameHudScreen.CanReceiveEvent = true;
                Observable.Timer(TimeSpan.FromSeconds(0.2f)).Subscribe(
                    _ =>
                        {
                            gameHudScreen.LevelProgress = LevelLoaderService.Instance.SelectedLevelID;
                        });
            }

            if (!HasPaused)
            {
                // A fresh run stops any replay still playing, reloads the replay manager and
                // registers world objects for recording; pre-tutorial levels skip the recording
                // part but still zero the stars.
                if (!TutorialService.StandaloneMode && !TIIService.StandaloneMode)
                {
                    //track#root_rec
                    EZReplayManager.get.stop(); //确保上一次的回放停了

                    if (!Game.IsPreTutorialLevel)
                    {
                        Game.MapServiceInstance.ReloadEZReplayManager();
                        WorldObjectsRecMark(WorldObjectsContainerTransform);
                    }

                    Game.CurrentStar = 0;
                }
            }

            gameObject.SetActive(true);

            // The true argument includes inactive children, so every renderer hidden by OnPaused
            // comes back; SnailInGame returns to the enabled state captured at pause, but only
            // outside standalone modes.
            MeshRenderer[] meshRenderers = transform.GetComponentsInChildren<MeshRenderer>(true);

            foreach (MeshRenderer childRenderer in meshRenderers)
            {
                childRenderer.enabled = true;
                if (!TutorialService.StandaloneMode && !TIIService.StandaloneMode
                        && childRenderer.gameObject.name == "SnailInGame")
                {
                    childRenderer.enabled = enable_snail_in_game_renderer;
                }
            }

            // The replay-hand sprites and the red cross keep their own state. The Ball sprite is
            // shown only when the snail mesh is off, so exactly one of the two is visible.
            SpriteRenderer[] spriteRenderers = transform.GetComponentsInChildren<SpriteRenderer>(true);
            foreach (SpriteRenderer childRenderer in spriteRenderers)
            {
                if (childRenderer.transform.parent.name == "ig_replay_hand"
                    || childRenderer.transform.name == "LimitTrailEndRedCross")
                {
                    continue;
                }
                childRenderer.enabled = true;
                if (childRenderer.gameObject.name == "Ball")
                {
                    childRenderer.enabled = !enable_snail_in_game_renderer;
                }
            }
            // Brings back the black hole effect that OnPaused switched off; SetBHActive tolerates
            // a level without a GizmoBlackHole.
            SetBHActive(gameObject.Child("WorldObjectsContainer").Child("GizmoBlackHole"), true);
            // Game clock kept in whole seconds plus milliseconds. With a fixed step of 0.02 s,
            // FloorToInt(0.02) adds 0 seconds and the fraction adds about 20 ms per step; after 50
            // steps the milliseconds reach 1000, one second is carried and the milliseconds wrap
            // to 0. The carried seconds also feed CurrentFreeTime. The subscription is disposed
            // when the flow state changes, so each OnRunning starts a new one.
            Observable.EveryFixedUpdate().Subscribe(
                l =>
                    {
                        var time_before_change = Game.CurrentTime;
                        Game.CurrentTime += Mathf.FloorToInt(Time.fixedDeltaTime);
                        Game.CurrentTimeMilli += Mathf.FloorToInt((Time.fixedDeltaTime - Mathf.Floor(Time.fixedDeltaTime)) * 1000.0f);
                        Game.CurrentTime += Mathf.FloorToInt(Game.CurrentTimeMilli / 1000);
                        Game.CurrentTimeMilli = (Game.CurrentTimeMilli) % 1000;
                        var time_after_change = Game.CurrentTime;
                        var delta_time = time_after_change - time_before_change;
                        Game.CurrentFreeTime += delta_time;
                    }).DisposeWhenChanged(Game.GameFlowStateProperty);
            // Restores the ball scale and opaque white colour, which the black hole and win
            // sequences can change.
            Transform Ball = GetComponentInChildren<MainObjectView>(true).BallTran;
            Ball.localScale = Vector3.one;
            SpriteRenderer v = Ball.GetComponent<SpriteRenderer>();
            v.color = new UnityEngine.Color(1,1,1,1);
            // Hides the start, end and red-cross markers of the path currently being drawn.
            GameObject pathObject_Active = GameObject.Find("PathObject#Active");
            if (pathObject_Active != null)
            {
                pathObject_Active.transform.FindChild("CreatedStartPoint").GetComponent<SpriteRenderer>().enabled = false;
                pathObject_Active.transform.FindChild("CreatedEndPoint").GetComponent<SpriteRenderer>().enabled = false;
                pathObject_Active.transform.FindChild("LimitTrailEndRedCross").GetComponent<SpriteRenderer>().enabled = false;
            }
            var win_trail_mesh = GameObject.Find("_XWeaponTrailMesh: TrailRoot");
            Object.Destroy(win_trail_mesh);

            // Unload runs after the scene is set up, once the previous level's assets are no
            // longer referenced.
            LevelLoaderService.Instance.UnloadUnusedAssets();
        }

        /// <summary>
        /// Walks the transform tree depth-first and registers gizmos with the replay recorder,
        /// tagging each with "{EPD}|" followed by its serialized element data, level name and
        /// index.
        /// </summary>
        void WorldObjectsRecMark(Transform currentTransform)
        {
            // The "(Clone)" suffix of instantiated objects is stripped first, so clones match the
            // gizmo names below.
            string name = currentTransform.name.Replace("(Clone)", string.Empty);

            // After marking GizmoCommon, GizmoRotate or GizmoBelt the walk still descends into
            // their children; GizmoWood, GizmoAxis, the portal names and GizmoBlob return at once,
            // so nothing beneath them is visited.
            if (name == "GizmoCommon")
            {
                string header = "{EPD}|";
                GameDataEditor.GDEElementPropertyData EPD = currentTransform.GetViewModel<GizmoViewModel>().EPD;
                string levelName = currentTransform.GetViewModel<GizmoViewModel>().LevelName;
                int LSDIdx = currentTransform.GetViewModel<GizmoViewModel>().LSDIdx;
                string EPDStr = GameRecordService.EPDToSimpleEPDSer(EPD, levelName, LSDIdx);
                EZReplayManager.get.mark4Recording(currentTransform.gameObject, header + EPDStr);
            }
            else if (name == "GizmoRotate")
            {
                string header = "{EPD}|";
                GameDataEditor.GDEElementPropertyData EPD = currentTransform.GetViewModel<GizmoViewModel>().EPD;
                string levelName = currentTransform.GetViewModel<GizmoViewModel>().LevelName;
                int LSDIdx = currentTransform.GetViewModel<GizmoViewModel>().LSDIdx;
                string EPDStr = GameRecordService.EPDToSimpleEPDSer(EPD, levelName, LSDIdx);
                EZReplayManager.get.mark4Recording(currentTransform.gameObject, header + EPDStr);
            }
            else if (name == "GizmoBelt")
            {
                string header = "{EPD}|";
                GameDataEditor.GDEElementPropertyData EPD = currentTransform.GetViewModel<GizmoViewModel>().EPD;
                string levelName = currentTransform.GetViewModel<GizmoViewModel>().LevelName;
                int LSDIdx = currentTransform.GetViewModel<GizmoViewModel>().LSDIdx;
                string EPDStr = GameRecordService.EPDToSimpleEPDSer(EPD, levelName, LSDIdx);
                EZReplayManager.get.mark4Recording(currentTransform.gameObject, header + EPDStr);
            }
            else if (name == "GizmoWood")
            {
                string header = "{EPD}|";
                GameDataEditor.GDEElementPropertyData EPD = currentTransform.GetViewModel<GizmoViewModel>().EPD;
                string levelName = currentTransform.GetViewModel<GizmoViewModel>().LevelName;
                int LSDIdx = currentTransform.GetViewModel<GizmoViewModel>().LSDIdx;
                string EPDStr = GameRecordService.EPDToSimpleEPDSer(EPD, levelName, LSDIdx);
                EZReplayManager.get.mark4Recording(currentTransform.gameObject, header + EPDStr);
                return;
            }

            else if (name == "GizmoAxis")
            {
                string header = "{EPD}|";
                GameDataEditor.GDEElementPropertyData EPD = currentTransform.GetViewModel<GizmoViewModel>().EPD;
                string levelName = currentTransform.GetViewModel<GizmoViewModel>().LevelName;
                int LSDIdx = currentTransform.GetViewModel<GizmoViewModel>().LSDIdx;
                string EPDStr = GameRecordService.EPDToSimpleEPDSer(EPD, levelName, LSDIdx);
                EZReplayManager.get.mark4Recording(currentTransform.gameObject, header + EPDStr);
                return;
            }
            else if (name == "GizmoPortal" || name == "GizmoPortal_Clone(Clone)")
            {
                string header = "{EPD}|";
                GameDataEditor.GDEElementPropertyData EPD = currentTransform.GetViewModel<GizmoViewModel>().EPD;
                string levelName = currentTransform.GetViewModel<GizmoViewModel>().LevelName;
                int LSDIdx = currentTransform.GetViewModel<GizmoViewModel>().LSDIdx;
                string EPDStr = GameRecordService.EPDToSimpleEPDSer(EPD, levelName, LSDIdx);
                EZReplayManager.get.mark4Recording(currentTransform.gameObject, header + EPDStr);
                return;
            }
            else if (name == "GizmoBlob")
            {
                string header = "{EPD}|";
                GameDataEditor.GDEElementPropertyData EPD = currentTransform.GetViewModel<GizmoViewModel>().EPD;
                string levelName = currentTransform.GetViewModel<GizmoViewModel>().LevelName;
                int LSDIdx = currentTransform.GetViewModel<GizmoViewModel>().LSDIdx;
                string EPDStr = GameRecordService.EPDToSimpleEPDSer(EPD, levelName, LSDIdx);
                EZReplayManager.get.mark4Recording(currentTransform.gameObject, header + EPDStr);
                return;
            }

            // Children of anything that is not a matched gizmo are visited recursively.
            for (int i = 0; i < currentTransform.childCount; i++)
            {
                WorldObjectsRecMark(currentTransform.GetChild(i));
            }
        }

        /// <summary>
        /// 当Game是Paused状态的时候
        /// </summary>
        public override void OnPaused()
        {
            // Pausing hides every mesh and sprite under the view, switches off the black hole
            // effect, stops particles and records the max-velocity achievement value; HasPaused
            // makes the next OnRunning act as a resume.
            base.OnPaused();
            HasPaused = true;

            MeshRenderer[] meshRenderers = transform.GetComponentsInChildren<MeshRenderer>(true);

            foreach (MeshRenderer childRenderer in meshRenderers)
            {
                // The snail's visibility is captured before it is switched off, because OnRunning
                // restores it from this field.
                if (childRenderer.gameObject.name == "SnailInGame")
                {
                    enable_snail_in_game_renderer = childRenderer.enabled;
                }
                childRenderer.enabled = false;
            }

            SpriteRenderer[] spriteRenderers = transform.GetComponentsInChildren<SpriteRenderer>(true);
            foreach (SpriteRenderer childRenderer in spriteRenderers)
            {
                // Sprites under the replay hand are left untouched so the guide hand keeps its
                // state while paused.
                if (childRenderer.transform.parent.name == "ig_replay_hand")
                {
                    continue;
                }
                childRenderer.enabled = false;
            }
            SetBHActive(gameObject.Child("WorldObjectsContainer").Child("GizmoBlackHole"), false);
            // Without the includeInactive flag only particle systems on active objects are found;
            // Clear also removes particles already emitted.
            var particlesystems = transform.GetComponentsInChildren<ParticleSystem>();
            foreach (ParticleSystem pt in particlesystems)
            {
                pt.Stop();
                pt.Clear();
            }

            // IsGetMax keeps the larger of the stored and new values; a MaxVelocity of 5.67 gives
            // FloorToInt(56.7) = 56.
            Achievement_SetValueCommand command = new Achievement_SetValueCommand();
            command.AchievementID = "a005";
            command.Value = Mathf.FloorToInt(Game.MainObject.MaxVelocity * 10f);
            command.IsGetMax = true;
            Publish(command);
        }

        /// <summary>
        /// 当Game是BuyStep状态的时候
        /// </summary>
        public override void OnBuyStep()
        {
            // Marks the game as paused so that returning to Running does not restart recording;
            // unlike OnPaused, nothing is hidden.
            base.OnBuyStep();
            HasPaused = true;
        }

        /// <summary>
        /// 当完成的时候
        /// </summary>
        public override void OnWon()
        {
            // On a win it saves the tutorial counters, reports the level finish, then runs a timed
            // chain: unload assets, hide gains, switch to the level-select map, close the mask,
            // and finally open the main, win and leaderboard screens before ending the game.
            base.OnWon();
            // The two tutorial counters are written to PlayerPrefs so that a later session reads
            // the same values.
            PlayerPrefs.SetInt("collect_count_for_tutorial_hand", DataService.instance.collect_count_for_tutorial_hand);
            PlayerPrefs.SetInt("collect_game_tutorial_passed", DataService.instance.collect_game_tutorial_passed);
            Transform click_game_win = transform.FindChild("ClickGameWin_1");
            if (click_game_win != null)
            {
                click_game_win.gameObject.Destroy();
            }
            //track#level_finish 预教学关卡是大于0的，无需发送
            if (!Game.IsPreTutorialLevel)
            {
                LevelFinishCommand lfc = new LevelFinishCommand();
                lfc.levelID = "L" + Game.StageInfo.StageId.Substring(1);
                Publish(lfc);
            }
            if (!TutorialService.StandaloneMode && !TIIService.StandaloneMode)
            {
                MasterAudio.TriggerPlaylistClip("GameMap");
            }

            // Covers the scene with the mask before the 0.3 s delay in which assets are unloaded
            // and the view switches away.
            Publish(new OpenMaskCommand());
            Observable.Timer(System.TimeSpan.FromSeconds(0.3)).Subscribe(
                l =>
                    {
                        if (!TutorialService.StandaloneMode && !TIIService.StandaloneMode)
                        {
                            Resources.UnloadUnusedAssets(); //win了以后卸载没用的
                            System.GC.Collect();
                            Transform gainsContainer = transform.FindChild("GainsContainer");
                            gainsContainer.gameObject.SetActive(false);
                            Game.MainObject.ExecuteSkeleton_Disappear();

                            var gainEffectContainer = transform.FindChild("GainEffectContainer");
                            gainEffectContainer.gameObject.SetActive(false);
                            // Tutorial levels also get their stage animation cleared.
                            if (Game.IsTutorialLevel)
                            {
                                Publish(new TII_ClearStageAnim());
                            }
                            // Each step waits one frame before the next, and the inner chain is
                            // disposed with Game, so a disposed game does not reach the screen
                            // requests.
                            Observable.TimerFrame(1, FrameCountType.Update).Subscribe(
                                frame =>
                                    {
                                        var vm = MenuService.Instance.GetMenuScreenViewModel(
                                            typeof(MainScreenViewModel));
                                        MainScreenViewModel mainScreen = vm as MainScreenViewModel;
                                        //关卡选择地图
                                        Publish(new RequestMapScreenCommand { ScreenType = typeof(LevelSelectScreenViewModel), });
                                        Observable.TimerFrame(1, FrameCountType.Update).Subscribe(
                                            frame2 =>
                                                {

                                                    Publish(new CloseMaskWithShaderTypeCommand { Argument = MaskShaderType.Wind });

                                                    // Screens open 0.6 s after the wind mask starts
                                                    // closing.
                                                    Observable.Timer(TimeSpan.FromSeconds(0.6f)).Subscribe(
                                                        _ =>
                                                            {
                                                                // A locked stage skips the main, win and leaderboard
                                                                // screens, but RequestEndGameCommand is published in
                                                                // both cases.
                                                                if (Game.StageInfo.StageStatus !=
                                                                    StageStatus.Locked)
                                                                {
                                                                    Publish(
                                                                        new RequestMenuScreenCommand
                                                                            {
                                                                                ScreenType =
                                                                                    typeof(MainScreenViewModel),
                                                                                IsFixed = true,
                                                                                NeedRefreshLeaderBoard = true
                                                                            });

                                                                    mainScreen.
                                                                        ExecuteRefreshMainScreenAtWinCmd();

                                                                    Publish(
                                                                        new RequestLeaderBoardRightScreenCommand
                                                                            {
                                                                                ScreenType =
                                                                                    typeof(WinScreenViewModel),
                                                                                OpenType = 1,
                                                                                NeedRefreshLeaderBoard = true
                                                                            });

                                                                    var vm2 =
                                                                        MenuService.Instance.GetMenuScreenViewModel(
                                                                            typeof(LeaderboardScreenViewModel));
                                                                    LeaderboardScreenViewModel leaderboardScreen =
                                                                        vm2 as LeaderboardScreenViewModel;
                                                                    leaderboardScreen.ExecuteQuickFoldLeaderboardCmd();
                                                                    Publish(new GameHudStarToWinCommand());
                                                                }
                                                                Publish(new RequestEndGameCommand());
                                                            });
                                                }).DisposeWith(Game);
                                    });
                        }
                    });
        }

        /// <summary>
        /// 当Game是OnBlackHoleStage状态的时候
        /// </summary>
        public override void OnBlackHoleStage()
        {
            // Switches into the timed black hole mini-level. It zooms and spins the camera into
            // the hole, swaps the normal containers for a generated level after one second, counts
            // the remaining time down each second, and calls BlackHoleGameOver when it reaches
            // zero.
            base.OnBlackHoleStage();
            PRDebug.TagLog("BlackHole", Color.cyan, "OnBlackHoleStage");
            EZReplayManager.get.stop(); //确保上一次的回放停了
            // A new reward list is filled during the stage and paid out by BHRewardDistribute.
            Game.bh_reward_getted = new List<BHRewardType>();
            MenuService.Instance.SwitchGameHudToBlackHole(true);
            // Steps are zeroed and the step limit is lifted for the current path object during the
            // stage.
            Game.CurrentStep = 0;
            Game.CurrentPathObject.BeStepLimit = false;
            Observable.Timer(TimeSpan.FromSeconds(0.8)).Subscribe(
                (_1)=>{
                    Publish(new OpenMaskCommand());
            }).DisposeWith(Game);
            // Camera sizes, background scale and the particle object are saved before any tween
            // changes them; BlackHoleGameOver restores exactly these values.
            Camera map_game_camera = GameObject.Find("_MapSceneRoot/Main Camera").GetComponent<Camera>();
            camera_size_before_bh = map_game_camera.orthographicSize;
            camera_main_size = Camera.main.orthographicSize;
            var background_container = GameObject.Find("_MapSceneRoot/GameWorld/BackgroundContainer").transform;
            bgc_size = background_container.localScale;
            stage_background_particle = GameObject.Find("stage_background_particle(Clone)");
            // Over 0.6 s the map camera zooms to size 0.3 and moves to the hole's centre, and
            // after 0.2 s it turns 60 degrees further.
            DOTween.To(() => map_game_camera.orthographicSize, (v) => map_game_camera.orthographicSize = v, 0.3f, 0.6f)
                .SetEase(Ease.InSine);
            map_game_camera.transform.DOMove(Game.CenterOfBlackHole, 0.6f).SetEase(Ease.InSine);
            map_game_camera.transform.DORotate(
                    new Vector3(0, 0, map_game_camera.transform.rotation.eulerAngles.z + 60f), 0.6f)
                .SetDelay(0.2f)
                .SetEase(Ease.InOutSine);
            Observable.Timer(TimeSpan.FromSeconds(1)).Subscribe(
                _0=>{
                    // At one second the normal containers are hidden and renamed with "_ori" so
                    // that the generated level can use the normal names. OnIdle later reverses the
                    // swap, and player objects other than the active path are destroyed.
                    Transform WorldObjectsContainer = transform.FindChild("WorldObjectsContainer");
                    Transform ProhibitedZoneContainer = transform.FindChild("ProhibitedZoneContainer");
                    Transform TargetsContainer = transform.FindChild("TargetsContainer");
                    Transform CollectablesContainer = transform.FindChild("CollectablesContainer");
                    Transform PlayergenObjectsContainer = transform.FindChild("PlayergenObjectsContainer");

                    WorldObjectsContainer.gameObject.SetActive(false);
                    ProhibitedZoneContainer.gameObject.SetActive(false);
                    TargetsContainer.gameObject.SetActive(false);
                    CollectablesContainer.gameObject.SetActive(false);

                    WorldObjectsContainer.gameObject.name = "WorldObjectsContainer_ori";
                    ProhibitedZoneContainer.gameObject.name = "ProhibitedZoneContainer_ori";
                    TargetsContainer.gameObject.name = "TargetsContainer_ori";
                    CollectablesContainer.gameObject.name = "CollectablesContainer_ori";
                    PlayergenObjectsContainer.gameObject.Children().Where(a => a.name != "PathObject#Active").Destroy();

                    BG_BlackHoleStyleCommand bhsc = new BG_BlackHoleStyleCommand();
                    bhsc.enable = true;
                    Publish(bhsc);

                    // Random.Range with integers excludes the upper bound, so ids run from 1 to
                    // 15; 7 becomes "BHLevel_007" through the 000 format.
                    int level_idx = UnityEngine.Random.Range(1, 16);
                    string level_id = string.Format("BHLevel_{0:000}", level_idx);
                    // A non-empty debug setting replaces the random choice.
                    string black_hole_force_level_id = DataService.instance.debugParams.debug_black_hole_game_force_level_id;
                    if (!string.IsNullOrEmpty(black_hole_force_level_id))
                    {
                        level_id = black_hole_force_level_id;
                    }
                    PRDebug.TagLog("BlackHole", Color.cyan, "Black Hole Level: " + level_id);
                    var levelManagerRoot = LevelLoaderService.Instance.LevelManagerRoot;
                    GenBlackHoleLevelCommand gbhlc = new GenBlackHoleLevelCommand();
                    gbhlc.level_id = level_id;
                    gbhlc.ori_level_num = Game.StageInfo.LevelNumber;
                    levelManagerRoot.Execute(gbhlc);

                    // The camera jumps to the ball's position and tweens back to the origin at
                    // size 6.4, while the main camera is set to 6.4 directly.
                    Vector3 bp = GetComponentInChildren<MainObjectView>(true).BallTran.position;
                    Camera.main.orthographicSize = 6.4f;

                    DOTween.To(()=>map_game_camera.orthographicSize, (v)=>map_game_camera.orthographicSize = v, 6.4f, 0.6f)
                    .SetEase(Ease.InSine);
                    map_game_camera.transform.position = new Vector3(bp.x, bp.y, -10);
                    map_game_camera.transform.DOMove(new Vector3(0, 0, -10), 0.6f).SetEase(Ease.InSine);
                    map_game_camera.transform.DORotate(new Vector3(0, 0, 0), 0.6f).SetEase(Ease.InSine);

                    // The background is enlarged 1.6 times and its particles hidden; both are
                    // undone in BlackHoleGameOver.
                    background_container.DOScale(Vector3.one * 1.6f, 0.6f).SetEase(Ease.InSine);
                    stage_background_particle.SetActive(false);
                    Publish(new CloseMaskCommand());
                }).DisposeWith(Game);
            // Every second the remaining time drops by one without going below zero and is shown
            // on the black hole screen. Starting from 3, the ticks show 2, 1 and 0, and the
            // game-over path runs on the third tick.
            bhProcess = Observable.Interval(TimeSpan.FromSeconds(1)).Subscribe(
                l=>{
                    var vm = MenuService.Instance.GetMenuScreenViewModel(typeof(BlackHoleScreenViewModel));
                    BlackHoleScreenViewModel bhsm = vm as BlackHoleScreenViewModel;
                    if (Game.BHRemainTime > 0)
                        Game.BHRemainTime -= 1;
                    bhsm.RemainTime = Game.BHRemainTime;
                    if (Game.BHRemainTime == 0)
                    {
                        // The countdown disposes itself so the zero branch cannot run twice; the
                        // outer DisposeWhenChanged also ends it on any flow-state change.
                        if (bhProcess != null)
                        {
                            bhProcess.Dispose();
                            bhProcess = null;
                        }
                        MenuService.Instance.SwitchGameHudToBlackHole(false);
                        Publish(new OpenMaskCommand());
                        BlackHoleGameOver();
                    }
            }).DisposeWhenChanged(Game.GameFlowStateProperty);
            MasterAudio.TriggerPlaylistClip("BlackHoleGameScene2");
        }

        public void BlackHoleGameOver()
        {
            // One second after the countdown ends it turns off the black hole background, pays out
            // rewards, restores the camera and background values saved by OnBlackHoleStage, and
            // restarts the game.
            Observable.Timer(TimeSpan.FromSeconds(1)).Subscribe(
                _2 =>
                    {
                        BG_BlackHoleStyleCommand bhsc = new BG_BlackHoleStyleCommand();
                        bhsc.enable = false;
                        Publish(bhsc);
                        BHRewardDistribute();
                        // Kills any tween still running under the id "move_before_enter_portal"
                        // before the restart.
                        DOTween.Kill("move_before_enter_portal");
                        Camera map_game_camera = GameObject.Find("_MapSceneRoot/Main Camera").GetComponent<Camera>();
                        // These fields are set only in OnBlackHoleStage, so this method relies on
                        // that stage having run first.
                        map_game_camera.orthographicSize = camera_size_before_bh;
                        Camera.main.orthographicSize = camera_main_size;
                        var background_container =
                            GameObject.Find("_MapSceneRoot/GameWorld/BackgroundContainer").transform;
                        background_container.localScale = bgc_size;
                        stage_background_particle.SetActive(true);
                        GetComponentInChildren<MainObjectView>(true).BallTran.GetComponent<SpriteRenderer>().color =
                        new Color(1, 1, 1, 1);
                        Game.ExecuteRestartGame();
                        Publish(new CloseMaskCommand());
                        MasterAudio.TriggerPlaylistClip("GameScene");
                    }).DisposeWith(Game);
        }

        public void BHRewardDistribute()
        {
            // Pays out each collected reward. For the list Diamond, Heart, Heart, Ticket, Diamond
            // is raised by 1, GA3 by 1, and one D_AddOrSubtractCP with Count 2 is sent; D_Save is
            // published last.
            int heart_count = 0;
            for (int i = 0; i < Game.bh_reward_getted.Count; i++)
            {
                BHRewardType rewardType = Game.bh_reward_getted[i];
                switch (rewardType)
                {
                    case BHRewardType.Reward_Diamond:
                        DataService.instance.UserCommonInfo.Diamond += 1;
                        break;
                    case BHRewardType.Reward_Heart:
                        heart_count++;
                        break;
                    case BHRewardType.Reward_Lives:
                        DataService.instance.UserCommonInfo.GB3 += 1;
                        break;
                    case BHRewardType.Reward_Ticket:
                        DataService.instance.UserCommonInfo.GA3 += 1;
                        break;
                    case BHRewardType.Reward_Tower:
                        DataService.instance.UserCommonInfo.GC3 += 1;
                        break;
                    default:
                        // An unknown reward type throws in the middle of the loop: increments made
                        // before it stay in memory, and neither the heart command nor the save is
                        // published.
                        throw new ArgumentOutOfRangeException();
                }
            }
            if (heart_count > 0)
            {
                var adcpc = new D_AddOrSubtractCP();
                adcpc.Count = heart_count;
                Publish(adcpc);
            }
            Publish(new D_Save());
        }

        /// <summary>
        /// 当Game处于CollectGame阶段的时候
        /// </summary>
        public override void OnCollectingGame()
        {
            // Starts the collect phase after a level is completed. Outside standalone modes it
            // hides the play containers, fades the background, sprays gain objects and closes the
            // HUD; in standalone mode it finishes the collect phase at once.
            base.OnCollectingGame();

            // The tutorial hand is shown only in a tutorial level while the hand has been shown at
            // most three times and the collect tutorial has not been passed.
            if (GameController.GetGame().IsTutorialLevel && DataService.instance.collect_count_for_tutorial_hand <= 3 &&
                DataService.instance.collect_game_tutorial_passed == 0)
            {
                GameObject LoadedAsset = AssetBundleManager.GetAssetByType<GameObject>("tii2", "ClickGameWin_1",
                     "Artworks");
                GameObject prf = GameObject.Instantiate(LoadedAsset);
                prf.name = "ClickGameWin_1";
                prf.transform.SetParent(transform);
                prf.transform.localPosition = Vector3.zero;
            }

            // Restores standard gravity, which a half-gravity skill may have changed.
            Physics2D.gravity = MainObject_SkillHalfGravityView.StandardGravity;
            Game.MainObject.ExecuteMainObject_WinGame();

            if (!TutorialService.StandaloneMode && !TIIService.StandaloneMode)
            {
                // Replay recording stops two seconds later; the null check covers a view destroyed
                // in between.
                Observable.Timer(TimeSpan.FromSeconds(2))
                    .Subscribe(
                        l =>
                            {
                                if (this != null)
                                {
                                    EZReplayManager.get.stop();
                                }
                            });
                Game.MainObject.ExecuteTargetArrived();

                // TargetsContainer stays visible while the other play containers are hidden.
                Transform WorldObjectsContainer = transform.FindChild("WorldObjectsContainer");
                WorldObjectsContainer.gameObject.SetActive(false);
                Transform ProhibitedZoneContainer = transform.FindChild("ProhibitedZoneContainer");
                ProhibitedZoneContainer.gameObject.SetActive(false);
                Transform CollectablesContainer = transform.FindChild("CollectablesContainer");
                CollectablesContainer.gameObject.SetActive(false);
                Transform PlayergenObjectsContainer = transform.FindChild("PlayergenObjectsContainer");
                PlayergenObjectsContainer.gameObject.SetActive(false);

                // The first child of the background container fades to 30% alpha over one second.
                Transform background_container = GameObject.Find("GameWorld/BackgroundContainer").transform;
                Transform bg = background_container.GetChild(0);
                SpriteRenderer renderer0 = bg.GetComponent<SpriteRenderer>();
                renderer0.DOFade(0.3f, 1);

                MyCollectingGameParam = new CollectingGameParam() { GameTime = 4 };

                // Gains are sprayed 0.1 s later; a debug flag also hides the ball object.
                Observable.Timer(TimeSpan.FromSeconds(0.1f)).Subscribe(
                    l =>
                        {
                            if (DataService.instance.debugParams.no001)
                            {
                                GameObject.Find("Ball_Normal(Clone)").SetActive(false);
                            }
                            ExecuteGameSprayGains(new GameSprayGainsCommand());
                        });

                // The HUD stops receiving input before it is closed, so no HUD command fires
                // during collection.
                Publish(new RequestSetMenuScreenCanReceiveCommand { ScreenType = typeof(GameHudScreenViewModel), CanReceive = false });
                Publish(new RequestCloseMenuScreenCommand { ScreenType = typeof(GameHudScreenViewModel) });

                //收集游戏中的一些东西，用于发布事件
                PublishChangesForAchievementWhenFinishAGame();
            }
            else
            {
                // Standalone modes skip the spray and end the collect phase directly.
                Game.MainObject.ExecuteTargetArrived();
                Game.ExecuteCollectOver();
            }

            MasterAudio.PlaySound("SnailWake", 1f, 1f, 0.3f);
        }

        public override void OnCollectingTip()
        {
            // Asks for the collecting tip to be shown.
            base.OnCollectingTip();
            RequestCollectingGameTipCommand cmd = new RequestCollectingGameTipCommand();
            cmd.IsActive = true;
            Publish(cmd);
        }

        /// <summary>
        /// 收集游戏中的一些东西，用于发布事件
        /// </summary>
        public void PublishChangesForAchievementWhenFinishAGame()
        {
            //记录游戏过程中最大速度
            Achievement_SetValueCommand msvc = new Achievement_SetValueCommand();
            // Sends three achievement updates when a game ends. Max velocity is scaled by 10 and
            // floored and kept as a maximum; the absolute move distance goes through
            // HandleOtherData_CM2M and is added; flying time is floored to whole seconds and
            // added. Achievements are then reloaded.
            msvc.AchievementID = "a005";
            msvc.Value = Mathf.FloorToInt(Game.MainObject.MaxVelocity * 10f);//写入60个单位的最大速度
            msvc.IsGetMax = true;
            Publish(msvc);
            //运球大师 - 计算历史累计运球总长度(1000 M)的累加值
            int temp_a007 = AchievementService.HandleOtherData_CM2M(AchievementService.Instance.aig_a007, Game.MainObject.AbsoluteMoveDistance);
            msvc = new Achievement_SetValueCommand();
            msvc.AchievementID = "a007";
            msvc.Value = temp_a007;
            msvc.IsIncrease = true;
            Publish(msvc);
            //时间专家 - 计算历史累计飞行总时长(10 h)的累加值
            msvc = new Achievement_SetValueCommand();
            msvc.AchievementID = "a017";
            msvc.Value = Mathf.FloorToInt(Game.MainObject.FlyingSeconds);
            msvc.IsIncrease = true;
            Publish(msvc);

            AppleGoogleService.Instance.LoadAchievements();

        }

        /// <summary>
        /// 当Game处于失败的状态
        /// </summary>
        public override void OnLost()
        {
            // Reports the level failure. Outside standalone modes it stops replay, updates
            // achievements, and either restarts a tutorial level on the next frame or opens the
            // lose screen and counts the loss; standalone modes publish their own failure commands
            // instead.
            base.OnLost();

            LevelFailCommand lfc = new LevelFailCommand();
            lfc.levelID = "L" + GameController.GetGame().StageInfo.StageId.Substring(1);
            Publish(lfc);
        
            if (!TutorialService.StandaloneMode && !TIIService.StandaloneMode)
            {
                EZReplayManager.get.stop();
                //a012闯关赚钱-每关失败时增加
                Achievement_SetValueCommand msvc = new Achievement_SetValueCommand();
                // Adds one per lost level, with IsIncrease set.
                msvc.AchievementID = "a012";
                msvc.Value = 1;
                msvc.IsIncrease = true;
                Publish(msvc);
                //记录游戏过程中最大速度
                msvc = new Achievement_SetValueCommand();
                msvc.AchievementID = "a005";
                msvc.Value = Mathf.FloorToInt(Game.MainObject.MaxVelocity * 10f);//写入60个单位的最大速度
                msvc.IsGetMax = true;
                Publish(msvc);
                //运球大师 - 计算历史累计运球总长度(1000 M)的累加值
                int temp_a007 = AchievementService.HandleOtherData_CM2M(AchievementService.Instance.aig_a007, Game.MainObject.AbsoluteMoveDistance);
                msvc = new Achievement_SetValueCommand();
                msvc.AchievementID = "a007";
                msvc.Value = temp_a007;
                msvc.IsIncrease = true;
                Publish(msvc);
                if (Game.IsTutorialLevel)//教学关则直接重新开始
                {
                    // The restart waits one frame, and a new LevelBeginCommand follows unless the
                    // level is a pre-tutorial one.
                    Observable.NextFrame()
                        .Subscribe(
                            _ =>
                                {
                                    GameController.GetGame().ExecuteRestartGame();
                                    if (!Game.IsPreTutorialLevel)
                                    {
                                        LevelBeginCommand lbc = new LevelBeginCommand();
                                        lbc.levelID = "L" + GameController.GetGame().StageInfo.StageId.Substring(1);
                                        Publish(lbc);
                                    }
                                });
                }
                else
                {
                    // Other levels open the lose screen and record an extra loss.
                    Publish(new RequestMenuScreenCommand() { ScreenType = typeof(LoseScreenViewModel) });
                    Publish(new RequestAddLoseTimeCommand());
                }
            }
            else
            {
                // Standalone tutorial modes handle the failure through their own commands.
                Publish(new TS_Failed());
                Publish(new TII_LoseStage());
            }
        }

        /// <summary>
        /// 当完成的时候
        /// </summary>
        public override void OnFinished()
        {
            // Ends the level view. Arrival particles are removed scene-wide; pre-tutorial levels
            // then play an exit animation and, 0.8 s later, destroy this view and either finish
            // the tutorial or load the next tutorial level, while other levels destroy the view at
            // once.
            base.OnFinished();
            // FindObjectsOfType searches the whole scene, so the arrival particles are removed
            // even when they are not under this view.
            foreach (var pt in FindObjectsOfType<ParticleSystem>())
            {
                if (pt.gameObject.name == "ig_star_bubble_arrived_particle(Clone)")
                {
                    Object.Destroy(pt.gameObject);
                }
            }
            if (Game.IsPreTutorialLevel)
            {
                int nextLevelId = LevelLoaderService.Instance.SelectedLevelID + 1;
                // Only selected ids 0 to 5 send a tutorial step, and only while the tutorial
                // reward has not yet been taken.
                if (!TutorialTC.My.IsAlreadyGet())
                {
                    switch (LevelLoaderService.Instance.SelectedLevelID)
                    {
                        case 0:
                            {
                                TutorialStepCommand tsc = new TutorialStepCommand();
                                tsc.itemToTutorialStep = TutorialStepItem.Level_1_Finished;
                                Publish(tsc);
                                break;
                            }
                        case 1:
                            {
                                TutorialStepCommand tsc = new TutorialStepCommand();
                                tsc.itemToTutorialStep = TutorialStepItem.Level_2_Finished;
                                Publish(tsc);
                                break;
                            }
                        case 2:
                            {
                                TutorialStepCommand tsc = new TutorialStepCommand();
                                tsc.itemToTutorialStep = TutorialStepItem.Level_3_Finished;
                                Publish(tsc);
                                break;
                            }
                        case 3:
                            {
                                TutorialStepCommand tsc = new TutorialStepCommand();
                                tsc.itemToTutorialStep = TutorialStepItem.Level_4_Finished;
                                Publish(tsc);
                                break;
                            }
                        case 4:
                            {
                                TutorialStepCommand tsc = new TutorialStepCommand();
                                tsc.itemToTutorialStep = TutorialStepItem.Level_5_Finished;
                                Publish(tsc);
                                break;
                            }
                        case 5:
                            {
                                TutorialStepCommand tsc = new TutorialStepCommand();
                                tsc.itemToTutorialStep = TutorialStepItem.Level_6_Finished;
                                Publish(tsc);
                                break;
                            }
                    }
                }
                Game.MainObject.ExecuteMainObject_WinGame();
                Game.MainObject.ExecuteTargetArrived();
                // Every world object slides 20 units off screen through DoAnim_MoveOut.
                Transform WorldObjectsContainer = transform.FindChild("WorldObjectsContainer");
                for (int i = 0; i < WorldObjectsContainer.childCount; i++)
                {
                    Transform Child_i = WorldObjectsContainer.GetChild(i);
                    DoAnim_MoveOut(Child_i.gameObject);
                }
                var vm = MenuService.Instance.GetMenuScreenViewModel(typeof(GameHudScreenViewModel));
                GameHudScreenViewModel gameHudScreen = vm as GameHudScreenViewModel;
                // The HUD stops taking input during the exit animation.
                gameHudScreen.CanReceiveEvent = false;
                Observable.Timer(System.TimeSpan.FromSeconds(0.8f))
                    .Subscribe(
                        _ =>
                            {
                                // Destroy is deferred to the end of the frame, so the rest of this
                                // callback still runs after the call.
                                Object.Destroy(this.gameObject);
                                // Finishing selected level 5 makes nextLevelId 6, which unlocks
                                // the first normal level and opens the box tutorial instead of
                                // loading another tutorial level.
                                if (nextLevelId == 6)
                                {
                                    DataService.instance.UnLockLevel001();
                                    LevelLoaderService.Instance.UnloadUnusedAssets();
                                    MenuService.Instance.TryShowOpenBoxTutorial(); //新手教学完直接跳转到开箱子界面
                                    return;
                                }
                                // Otherwise the replay button is hidden and the next tutorial
                                // level is selected and loaded, unless pre-tutorial levels are
                                // being skipped.
                                if (!Game.NeedSkipPreTutorialLevel)
                                {
                                    ShowReplayButtonCommand srbc2 = new ShowReplayButtonCommand();
                                    srbc2.Argument = false;
                                    Publish(srbc2);
                                    SubmitSelectedLevelID sslid = new SubmitSelectedLevelID();
                                    sslid.SelectedLevelID = nextLevelId;
                                    sslid.SelectedLevelType = LevelType.Tutorial;
                                    Publish(sslid);
                                    Publish(new RequestLoadCurrentLevelCommand());
                                }
                            }).AddTo(this.gameObject);
            }
            else
            {
                // Non-pre-tutorial levels destroy the view immediately and unload unused assets.
                Object.Destroy(this.gameObject);
                LevelLoaderService.Instance.UnloadUnusedAssets();
            }
        }


        public override void PlaybackStateChanged(State arg1)
        {
            base.PlaybackStateChanged(arg1);
        }

        public override void OnPlaybackIdle()
        {
            base.OnPlaybackIdle();
        }

        public override void OnPlaybackPlaying()
        {
            base.OnPlaybackPlaying();
            EZReplayManager.get.play(0, true, false, true); //exit-on-stop:=true确保没有原游戏则回放结束即退出
        }

        public override void OnPlaybackPaused()
        {
            base.OnPlaybackPaused();
        }

        public override void OnPlaybackFinished()
        {
            base.OnPlaybackFinished();
        }

        protected override IEnumerator Start()
        {
            return base.Start();
        }

        public override ViewBase TargetsCreateView(ViewModel viewModel)
        {
            // After a restart, targets are rebuilt from view models alone, so their views are
            // created from the "ig_stone" bundle asset and not from a scene instance.
            if (Game.IsFromRestart)
            {
                // 临时加入prefab实例来创建
                TargetObjectView tov = AssetBundleManager.GetAssetsWithView<TargetObjectView>(
                    "gameeffect", "ig_stone", viewModel, false, "default");
                return tov;
            }
            return InstantiateView(viewModel);
        }

        public override void TargetsAdded(ViewBase view)
        {
            // A restarted target is moved to its model position and its appearance is staggered by
            // DoAnim_Stone.
            if (Game.IsFromRestart)
            {
                view.transform.position = (view as TargetObjectView).TargetObject.position;
                DoAnim_Stone(view.gameObject);
            }
        }

        public override void TargetsRemoved(ViewBase view)
        {
        }

        public override ViewBase CollectablesCreateView(ViewModel viewModel)
        {

            // Restarted collectables are rebuilt from the "ig_star" bundle asset in the same way.
            if (Game.IsFromRestart)
            {
                // 临时加入prefab实例来创建
                CollectableObjectView cov = AssetBundleManager.GetAssetsWithView<CollectableObjectView>(
                    "gameeffect", "ig_star", viewModel, false, "default");
                return cov;
            }

            return InstantiateView(viewModel);
        }

        public override void CollectablesAdded(ViewBase view)
        {
            // A restarted star is placed at its model position and its animation is staggered by
            // DoAnim_Star.
            if (Game.IsFromRestart)
            {
                view.transform.position = (view as CollectableObjectView).CollectableObject.position;
                DoAnim_Star(view.gameObject);
            }
        }

        public override void CollectablesRemoved(ViewBase view)
        {
        }


        public override ViewBase PlayerGeneratedsCreateView(ViewModel viewModel)
        {
            ViewBase view;
            // Reuses the last pooled view when one exists, activating it and binding it silently
            // to the new model before setting up bindings; with an empty pool it instantiates the
            // preloaded "PathObject4" asset.
            if (PathObjectPool.Count > 0)
            {
                view = PathObjectPool.Last();
                PathObjectPool.Remove((PathObjectView)view);
                var viewgo = view.gameObject;
                viewgo.SetActive(true);
                view.SetViewModelObjectSilently(viewModel);
                view.SetupBindings();
            }
            else
            {
                var PathObjectGo = (GameObject)AssetBundleManager.GetResPreloadedAsset("PathObject4");
                view = InstantiateView(PathObjectGo, viewModel);
            }

            // Every new path can break, check edges and block creation, and starts with no type in
            // create mode.
            PathObjectViewModel pathObjectViewModel = viewModel as PathObjectViewModel;
            pathObjectViewModel.CanBreak = true;
            pathObjectViewModel.CanCheckEdge = true;
            pathObjectViewModel.CanBlockCreation = true;

            PathObjectView pathObjectView = view as PathObjectView;

            // The break trail sorts above the current path trail, 6 against 4.
            pathObjectView.CurrentPathTrail.GetComponent<MeshRenderer>().sortingOrder = 4;
            pathObjectView.BreakTrail.GetComponent<MeshRenderer>().sortingOrder = 6;

            // The first view created becomes the shared reference trail, and later views copy it;
            // the field is static, so it carries over to later GameView instances.
            if (SharedSplineTrailRenderer2 == null)
            {
                SharedSplineTrailRenderer2 = pathObjectView.trailReferenceCreated;
            }
            else
            {
                pathObjectView.trailReferenceCreated.ImitateTrail(SharedSplineTrailRenderer2);
            }

            // Line length comes from the game limit, with a fixed 20 in standalone modes.
            if (!TutorialService.StandaloneMode && !TIIService.StandaloneMode)
            {
                pathObjectView.maxLength = Game.LineLimitLength;
            }
            else
            {
                pathObjectView.maxLength = 20;
            }

            pathObjectViewModel.PathObjectType = PathObjectType.Nothing;
            pathObjectViewModel.PathObjectMode = PathObjectMode.CreateMode;

            if (pathObjectViewModel.AutoGenerate)
            {
                view.gameObject.name = "PathObject";
                pathObjectViewModel.AutoGenerateSelf.OnNext(new AutoGenerateSelfCommand());
            }
            else
            {
                view.gameObject.name = "PathObject#Active";
                view.transform.position = Vector3.zero;
                view.transform.rotation = Quaternion.identity;
                view.transform.localScale = Vector3.one;
            }

            return view;
        }

        public override void RemoveNullObjectExecuted(RemoveNullObjectCommand command)
        {
            GameObject PlayergenObjectsContainer = transform.FindChild("PlayergenObjectsContainer").gameObject;
            List<GameObject> Mark2Destory = new List<GameObject>();
            int PathObjectActiveCount = 0;
            for (int i = 0; i < PlayergenObjectsContainer.transform.childCount; i++)
            {
                GameObject Child_i = PlayergenObjectsContainer.transform.GetChild(i).gameObject;
                if (Child_i.name == "PathObject#Active")
                {
                    // Only the first "#Active" child is exempt. With children [#Active, #Active
                    // inactive, PathObject with a body], the second one is destroyed and the third
                    // is kept.
                    PathObjectActiveCount++;
                    if (PathObjectActiveCount == 1)
                    {
                        continue;
                    }
                }
                if (Child_i.name == "PathObject" &&
                    Child_i.GetComponent<PathObjectView>().ViewModel.State is Design)
                {
                    continue;
                }
                if (Child_i.GetComponent<PathObjectView>().PathObject.AutoGenerate)
                {
                    continue;
                }
                // An inactive child is destroyed; an active one is destroyed only when it has no
                // Rigidbody2D, meaning its physics was never generated.
                if (!Child_i.activeSelf)
                {
                    Mark2Destory.Add(Child_i);
                }
                else
                {
                    if (Child_i.GetComponent<Rigidbody2D>() == null)
                    {
                        Mark2Destory.Add(Child_i);
                    }
                }
            }
            foreach (var item in Mark2Destory)
            {
                Object.Destroy(item);
            }
            // The pool is refilled only when something was destroyed.
            if (Mark2Destory.Count > 0)
            {
                this.FillPathObjectPool();
            }
        }

        public override void PlayerGeneratedsAdded(ViewBase view)
        {
            // Every added path triggers a cleanup of leftover path objects.
            ExecuteRemoveNullObject();
        }

        public override void PlayerGeneratedsRemoved(ViewBase view)
        {
            // The view is deactivated before cleanup, so the inactive check in
            // RemoveNullObjectExecuted destroys it unless one of its exemptions applies.
            view.gameObject.SetActive(false);
            ExecuteRemoveNullObject();
            playerGeneratedRemovedCount++;
            // On the 20th removal the counter returns to 0 and an unused-asset unload starts as a
            // coroutine.
            if (playerGeneratedRemovedCount >= 20)
            {
                playerGeneratedRemovedCount = 0; 
                StartCoroutine(unload_unused_assets());
            }
        }

        public override void Bind()
        {
            base.Bind();
        }

        public override void AfterBind()
        {
            base.AfterBind();

            // After binding it caches the container transforms and starts the game; the replay
            // hand is registered with Game and switched off.
            this.GamePropertiesAutoInit.AutoInit();
            WorldObjectsContainerTransform = transform.Find("WorldObjectsContainer");
            CMDContainer = transform.Find("CMDContainer");
            Game.StartGame.OnNext(new StartGameCommand());

            // 使引导手指可用
            ReplayHand hand = GetComponentInChildren<ReplayHand>();
            if (hand != null)
            {
                this.Game.ReplayHand = hand;
                this.Game.ReplayHand.SetEnable(false, true);
            }

            //预先生成轨迹外发光的HitGFX
            GameObject prefab = AssetBundleManager.GetAssetByType<GameObject>("gameeffect", "CFXM_Hit_A Yellow", "Artworks");
            // Three hit effects are instantiated inactive up front from the "CFXM_Hit_A Yellow"
            // asset.
            hitGFXs = new List<GameObject>();
            for (int i = 0; i < 3; i++)
            {
                GameObject go = GameObject.Instantiate(prefab);
                go.SetActive(false);
                hitGFXs.Add(go);
            }
        }

        protected override void OnEnable()
        {
            // Touch subscriptions follow the component's enabled state.
            base.OnEnable();
            SubscribeEasyTouchEvent();
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            UnsubscribeEasyTouchEvent();
        }

        protected override void OnDestroy()
        {
            // OnDestroy unsubscribes again; removing a handler that is not subscribed does nothing
            // in C#, so the repeat after OnDisable is harmless. The pending fill, the pooled views
            // and the hit effects are then destroyed.
            base.OnDestroy();
            UnsubscribeEasyTouchEvent();
            if (fillPoolCanceller != null)
            {
                fillPoolCanceller.Dispose();
                fillPoolCanceller = null;
            }
            for (int i = 0; i < PathObjectPool.Count; i++)
            {
                PathObjectView pathView = PathObjectPool[i];
                Object.Destroy(pathView.gameObject);
            }
            if (hitGFXs != null)
            {
                for (int i = 0; i < hitGFXs.Count; i++)
                {
                    GameObject go = hitGFXs[i];
                    Object.Destroy(go);
                }
                hitGFXs = null;
            }
            PathObjectPool.Clear();
        }

        #region EasyTouch


        private void SubscribeEasyTouchEvent()
        {
            sylalia.PRDebug.print("SubscribeEasyTouchEvent", LogTag);

            // Touch_Collect listens to both start and down, so it runs on first contact and on
            // every frame a finger stays down.
            EasyTouch.On_DoubleTap += HandleOn_DoubleTap;
            EasyTouch.On_TouchStart += HandleOn_TouchStart;
            EasyTouch.On_TouchUp += HandleOn_TouchUp;
            EasyTouch.On_TouchStart += Touch_Collect;
            EasyTouch.On_TouchDown += Touch_Collect;
        }

        private void UnsubscribeEasyTouchEvent()
        {

            sylalia.PRDebug.print("UnsubscribeEasyTouchEvent", LogTag);

            EasyTouch.On_DoubleTap -= HandleOn_DoubleTap;
            EasyTouch.On_TouchStart -= HandleOn_TouchStart;
            EasyTouch.On_TouchUp -= HandleOn_TouchUp;
            EasyTouch.On_TouchStart -= Touch_Collect;
            EasyTouch.On_TouchDown -= Touch_Collect;
        }

        public void HandleOn_DoubleTap(Gesture gesture)
        {
            // Deletes a path with a double tap while running or in the black hole stage, unless
            // removal is limited or the tutorial flag for deleting is not set.
            if (Game.GameLimit.CanNotRemove)
            {
                return;
            }
            if (!GameController.tiiSrv.DoesDDExistAndTrue(TIIService.user_can_del))
            {
                return;
            }
            if (Game.GameFlowState is Running
                || Game.GameFlowState is BlackHoleStage)
            {

                Vector3 raycastHit = Camera.main.ScreenToWorldPoint(gesture.position);

                // Colliders are searched within 0.2 world units of the tap.
                var collider2Ds = Physics2D.OverlapCircleAll(raycastHit, 0.2f);


                if (collider2Ds != null && collider2Ds.Count() > 0)
                {
                    // Deletion needs at least one collider named exactly "PathObject" and none
                    // named "ProhibitedZone(Clone)"; a path still named "PathObject#Active"
                    // therefore cannot be deleted this way.
                    if (
                        collider2Ds.Where(a => a.name == "PathObject")
                                .Count() > 0
                        && collider2Ds.Where(a => a.name == "ProhibitedZone(Clone)")
                                .Count() == 0
                        )
                    {
                        var hit = collider2Ds.Where(a => a.name == "PathObject")
                                .FirstOrDefault();
                        PathObjectViewModel pathObjectViewModel = hit.gameObject.GetViewModel() as PathObjectViewModel;
                        pathObjectViewModel.Delete.OnNext(new DeleteCommand());
                        // A PlayerCMD marker of type TAP2_DELETE is placed at the tap point with z
                        // set to 0.
                        GameObject delete_player_cmd = (GameObject)AssetBundleManager.GetResPreloadedAsset("PlayerCMD");
                        GameObject go = Object.Instantiate(delete_player_cmd, CMDContainer) as GameObject;
                        go.transform.position = new Vector3(raycastHit.x, raycastHit.y, 0);
                        PlayerCMD cmd = go.GetComponent<PlayerCMD>();
                        cmd.Type = PlayerCMDType.TAP2_DELETE;

                        // The deletion count is increased by one without an upload.
                        Achievement_SetValueCommand msvc = new Achievement_SetValueCommand();
                        msvc.AchievementID = "a003";
                        msvc.Value = 1;
                        msvc.IsIncrease = true;
                        msvc.DoUpload = false;
                        Publish(msvc);

                        MasterAudio.PlaySound("Delete_2");
                    }
                }
            }
        }

        public void HandleOn_TouchStart(Gesture gesture)
        {
            if (Game == null)
                return;
            // Any touch resets the idle counter that drives the replay-button hint.
            Game.CurrentFreeTime = 0;
            // 当游戏在运行的时候
            if (Game.GameFlowState is Running
                || Game.GameFlowState is BlackHoleStage)
            {
                Game.touchStartPosition = gesture.position;
                // Nothing starts when there is no player-generated path to draw into.
                if (_PlayerGeneratedsParent.childCount == 0)
                {
                    return;
                }
                touch_game_guid = Game.game_guid_str;
                // Recording starts only on a fresh, unpaused game outside standalone modes and
                // outside the in-game tutorial.
                if (!HasPaused
                    && !TutorialService.StandaloneMode && !TIIService.StandaloneMode
                    && !Game.in_game_tutorial)
                    Publish(new RP_StartRecord());

                CancelHandleTouchUp = false;

                mousePosition = Input.mousePosition;

                // The last child of the container, the most recently added path, enters design
                // mode.
                PathObjectViewModel currentPathObject = _PlayerGeneratedsParent.GetChild(_PlayerGeneratedsParent.childCount - 1).GetViewModel() as PathObjectViewModel;

                currentPathObject.StartDesign.OnNext(new StartDesignCommand());
            }
        }

        public void HandleOn_TouchUp(Gesture gesture)
        {
            // A release with under 0.1 pixels of movement in the last frame counts as an empty
            // click, whatever the game state.
            if (gesture.deltaPosition.magnitude < 0.1f)
            {
                Publish(new TS_EmptyClicked());
            }
            // The replay hand is hidden once drawing or object creation is allowed.
            if (Game != null && Game.GameLimit != null)
            {
                if (!Game.GameLimit.CanNotDrawLine || !Game.GameLimit.CanNotCreateObject)
                {
                    if (Game.ReplayHand != null)
                        Game.ReplayHand.SetEnable(false);
                }
            }
            // During play the release creates the next path object two update frames later, unless
            // a long tap already committed it, the touch belongs to an earlier session, rect mode
            // is on, or the game has moved to BuyStep by then.
            if (Game != null && Game.GameFlowState != null && (Game.GameFlowState is Running
                || Game.GameFlowState is BlackHoleStage))
            {
                if (CancelHandleTouchUp) return;
                if (touch_game_guid == Game.game_guid_str)
                {
                    if (Game != null && !Game.CreateRectMode)
                    {
                        Observable.TimerFrame(2, FrameCountType.Update).Subscribe(
                            _ =>
                                {
                                    if (Game != null && !(Game.GameFlowState is BuyStep))
                                    {
                                        Game.CreatePathObject.OnNext(new CreatePathObjectCommand());
                                    }
                                }).DisposeWith(Game);
                    }
                }
            }
        }

        public void On_TouchUp_HotAreaSkill(Gesture gesture)
        {
            // Hits the point under the released finger in 2D. A release on either hot-area sprite
            // asks that area to handle the click, and the skill fires only when the cooldown state
            // machine it reports is in HotArea_CD_Ready.
            if (!Game.MainObject.is_over)
            {
                Vector3 world_point = gesture.GetTouchToWorldPoint(0.0f);
                Collider2D gesture_up_coll = Physics2D.OverlapPoint(world_point);
                if (gesture_up_coll != null)
                {
                    if ("HotAreas_LeftSprite" == gesture_up_coll.gameObject.name)
                    {
                        if (Game.Mechanism.IsActiveSkill)
                        {
                            Game.MapServiceInstance.MapRoot.HotArea.ExecuteTryLeftAreaBeClicked(
                                (cdsm) =>
                                    {
                                        if (cdsm.CurrentState is HotArea_CD_Ready)
                                        {
                                            Game.MainObject.ExecutePerformSkill();
                                        }
                                    });
                        }
                    }
                    else if ("HotAreas_RightSprite" == gesture_up_coll.gameObject.name)
                    {
                        if (Game.Mechanism.IsActiveSkill)
                        {
                            Game.MapServiceInstance.MapRoot.HotArea.ExecuteTryRightAreaBeClicked(
                                (cdsm) =>
                                    {
                                        if (cdsm.CurrentState is HotArea_CD_Ready)
                                        {
                                            Game.MainObject.ExecutePerformSkill();
                                        }
                                    });
                        }
                    }
                }
            }
        }

        public override void SwitchMainObjectSkillExecuted(SwitchMainObjectSkillCommand command)
        {
            base.SwitchMainObjectSkillExecuted(command);
            // Swaps the ball for the prefab of the chosen skill, loaded from Resources. A skill
            // type not listed leaves the prefab null.
            GameObject prefab = null;
            switch (command.SkillType)
            {
                case MainObjectSkillType.None:
                    prefab = (GameObject)Resources.Load("Ball_Normal");
                    break;
                case MainObjectSkillType.Jump:
                    prefab = (GameObject)Resources.Load("Ball_Jump");
                    break;
                case MainObjectSkillType.MoveForward:
                    prefab = (GameObject)Resources.Load("Ball_MoveForward");
                    break;
                case MainObjectSkillType.Drop:
                    prefab = (GameObject)Resources.Load("Ball_Drop");
                    break;
                case MainObjectSkillType.StarMagnet:
                    prefab = (GameObject)Resources.Load("Ball_StarMagnet");
                    break;
                case MainObjectSkillType.Resurrect:
                    prefab = (GameObject)Resources.Load("Ball_Resurrect");
                    break;
                case MainObjectSkillType.HalfGravity:
                    prefab = (GameObject)Resources.Load("Ball_HalfGravity");
                    break;
            }

            // The flag tells the new view to take its position from the model when it binds.
            Game.MainObject.need_set_position_when_prebind = true;
            MainObjectView newball = InstantiateView(prefab, Game.MainObject) as MainObjectView;
            // The new ball takes over the old ball's parent and position, the old one is
            // destroyed, and _MainObject points at the new view before touch input and skill
            // initialisation are enabled.
            GameObject oldball_go = GetComponentInChildren<MainObjectView>().gameObject;
            newball.gameObject.transform.parent = oldball_go.transform.parent;
            newball.gameObject.transform.position = oldball_go.transform.position;
            Destroy(oldball_go);
            _MainObject = newball;
            newball.MainObject.EasyTouchEvent.OnNext(new EasyTouchEventCommand() { Argument = true });
            newball.MainObject.ExecuteSpecialInit();
        }

        void Update()
        {
            // On Android the back key is only logged.
            if (Game != null && Application.platform == RuntimePlatform.Android)
            {
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    PRDebug.Log("KeyCode.Escape", Color.white);
                }
            }
        }

        public override void GameEndLongTapExecuted(GameEndLongTapCommand command)
        {
            // Commits the long-tap path and sets CancelHandleTouchUp so the following touch
            // release does not create a second path object.
            base.GameEndLongTapExecuted(command);

            // 松开
            Game.CreatePathObject.OnNext(new CreatePathObjectCommand());
            Game.CurrentPathObject.ForceCircle = false;
            AfterLongTapStart = false;
            CancelHandleTouchUp = true;
        }

        public void Touch_Collect(Gesture gesture)
        {
            // Since && binds tighter than ||, the condition reads (Game exists and is collecting)
            // or (standalone with collect touch enabled); gains are ignored while they are
            // kinematic.
            if (Game != null && Game.GameFlowState is CollectingGame || TIIService.StandaloneMode && TIIService.CollectTouchEnable)
            {
                if (!Game.gains_is_kinematic)
                {
                    sylalia.PRDebug.print(gesture.position.ToString(), LogTagCollectGame);
                    RaycastHit hit;
                    Ray ray = Camera.main.ScreenPointToRay(gesture.position);
                    // The screen point is first projected onto the ground layer in 3D, then every
                    // 2D collider within the configured "CollectValidRadius" of that point is
                    // checked for a gain object to collect.
                    if (Physics.Raycast(ray, out hit, float.MaxValue, LayerNameToIntMask(groundLayerName)))
                    {
                        float radius =
                               DataService.instance.GeneralInfo.MiscTable["CollectValidRadius"]["v0"].Value<
                                                                        float>();
                        Collider2D[] colliders = Physics2D.OverlapCircleAll(hit.point, radius);
                        foreach (var collider in colliders)
                        {
                            GainObjectView goComponent =
                                collider.gameObject.GetComponent<GainObjectView>();
                            if (goComponent != null)
                            {
                                goComponent.ExecuteBeGained();
                            }
                        }
                    }
                }
            }
        }

        public override void GameSprayGainsExecuted(GameSprayGainsCommand command)
        {
            sylalia.PRDebug.print("GameSprayGainsExecuted", LogTag);

            // Spraying gains shakes the play screen for a time_span of 2 and plays a burst sound.
            GamePlayScreen_ShockCommand shake_cmd = new GamePlayScreen_ShockCommand();
            shake_cmd.time_span = 2;
            Publish(shake_cmd);
            
            MasterAudio.PlaySound("EnergyBurst");
        }

        public override ViewBase GainObjectsCreateView(ViewModel viewModel)
        {
            // The asset name comes from the gain type: type "a1" loads "pa1_prefab" from the
            // gameeffect bundle.
            GainObjectViewModel gainObjectViewModel = viewModel as GainObjectViewModel;
            string assetName = string.Format("p{0}_prefab", gainObjectViewModel.GainsType);
            return AssetBundleManager.GetAssetsWithView<GainObjectView>(
                "gameeffect", assetName, viewModel, false, "Artworks");
        }

        public override void GainObjectsAdded(ViewBase view)
        {
            // New gains follow the game's kinematic flag, which KineticGainsExecuted also sets in
            // bulk.
            view.GetComponent<Rigidbody2D>().isKinematic = Game.gains_is_kinematic;
            MasterAudio.PlaySound("LongTap");
        }
        public override void GainObjectsRemoved(ViewBase view)
        {
            // Credits the removed gain unless in TII standalone mode. Types a1 to a3 feed prop A,
            // b1 to b3 prop B, c1 to c3 prop C and "_gold" the coins; value times multiple is
            // rounded up, so 2.5 × 1.5 = 3.75 adds 4. Unknown types add nothing, and the view is
            // destroyed in every case.
            GainObjectView goView = view as GainObjectView;
            if (!TIIService.StandaloneMode)
            {
                switch (goView.GainObject.GainsType)
                {
                    case "a1":
                        Game.Gains.GainPropAPower += Mathf.CeilToInt(goView.GainObject.ComputeValueByGainsType() * goView.GainObject.Multiple);
                        break;
                    case "a2":
                        Game.Gains.GainPropAPower += Mathf.CeilToInt(goView.GainObject.ComputeValueByGainsType() * goView.GainObject.Multiple);
                        break;
                    case "a3":
                        Game.Gains.GainPropAPower += Mathf.CeilToInt(goView.GainObject.ComputeValueByGainsType() * goView.GainObject.Multiple);
                        break;
                    case "b1":
                        Game.Gains.GainPropBPower += Mathf.CeilToInt(goView.GainObject.ComputeValueByGainsType() * goView.GainObject.Multiple);
                        break;
                    case "b2":
                        Game.Gains.GainPropBPower += Mathf.CeilToInt(goView.GainObject.ComputeValueByGainsType() * goView.GainObject.Multiple);
                        break;
                    case "b3":
                        Game.Gains.GainPropBPower += Mathf.CeilToInt(goView.GainObject.ComputeValueByGainsType() * goView.GainObject.Multiple);
                        break;
                    case "c1":
                        Game.Gains.GainPropCPower += Mathf.CeilToInt(goView.GainObject.ComputeValueByGainsType() * goView.GainObject.Multiple);
                        break;
                    case "c2":
                        Game.Gains.GainPropCPower += Mathf.CeilToInt(goView.GainObject.ComputeValueByGainsType() * goView.GainObject.Multiple);
                        break;
                    case "c3":
                        Game.Gains.GainPropCPower += Mathf.CeilToInt(goView.GainObject.ComputeValueByGainsType() * goView.GainObject.Multiple);
                        break;
                    case "_gold":
                        Game.Gains.GainCoins += Mathf.CeilToInt(goView.GainObject.ComputeValueByGainsType() * goView.GainObject.Multiple);
                        break;
                    default:
                        break;
                }
            }

            Destroy(view.gameObject);
        }
        public override void BreakPathObjectExecuted(BreakPathObjectCommand command)
        {
            // A cut spawns a CUT marker at the hit point, turned so that its up axis follows the
            // hit normal.
            MasterAudio.PlaySound("Cut");
            GameObject delete_player_cmd = (GameObject)AssetBundleManager.GetResPreloadedAsset("PlayerCMD");
            GameObject go = Object.Instantiate(delete_player_cmd, CMDContainer) as GameObject;
            go.transform.position = (Vector3)command.RaycastHit.point;
            go.transform.up = (Vector3)command.RaycastHit.normal;
            PlayerCMD cmd = go.GetComponent<PlayerCMD>();
            cmd.Type = PlayerCMDType.CUT;
        }

        public override void BreakSolidPathObjectExecuted(BreakSolidPathObjectCommand command)
        {
            MasterAudio.PlaySound("Cut");
        }
        public override ViewBase ComboCollectionCreateView(ViewModel viewModel)
        {
            return InstantiateView(viewModel);
        }

        public override void ComboCollectionAdded(ViewBase view)
        {
            Debug.Log("ComboCollectionAdded");
            // The combo view is parented to this view and follows the main object's position every
            // frame; AddTo ties that subscription to the combo view's lifetime.
            view.transform.SetParent(this.transform);
            view.transform.position = Game.MainObject.Position;
            Observable.EveryUpdate().Subscribe(l =>
            {
                if (Game.MainObject != null)
                    view.transform.position = Game.MainObject.Position;
            }).AddTo(view.gameObject);
        }

        public override void ComboCollectionRemoved(ViewBase view)
        {
            Debug.Log("ComboCollectionRemoved");
            Object.Destroy(view.gameObject);
        }

        public override void FeverLevelChanged(int arg1)
        {
        }

        public override void StageToNormalExecuted(StageToNormalCommand command)
        {
            // Releases world objects when the stage turns normal. A GizmoWood whose acs array is
            // empty and a GizmoBlob whose ss body is not kinematic become dynamic; DoRestartHandle
            // sets these same objects kinematic in the silent start.
            IEnumerable<GameObject> ie = WorldObjectsContainerTransform.gameObject.Children();
            List<GameObject> WorldObjectsContainerObjs = ie.Where(go => go.name == "GizmoWood" || go.name == "GizmoBlob").ToList();
            for (int i = 0; i < WorldObjectsContainerObjs.Count; i++)
            {
                if (WorldObjectsContainerObjs[i].name == "GizmoWood")
                {
                    sylalia.GizmoWood gw = WorldObjectsContainerObjs[i].GetComponent<sylalia.GizmoWood>();
                    if (gw.acs.Length == 0)
                    {
                        Rigidbody2D r2d = WorldObjectsContainerObjs[i].GetComponent<Rigidbody2D>();
                        r2d.isKinematic = false;
                    }
                }
                else if (WorldObjectsContainerObjs[i].name == "GizmoBlob")
                {
                    if (!WorldObjectsContainerObjs[i].GetComponent<sylalia.GizmoBlob>().ss.isKinematic)
                    {
                        Rigidbody2D r2d = WorldObjectsContainerObjs[i].GetComponent<Rigidbody2D>();
                        r2d.isKinematic = false;
                    }
                }
            }
        }

        public override void ReplayModeExecuted(ReplayModeCommand command)
        {
            // Shows the play containers, replay hand, trail and ball when the argument is true and
            // hides them all when it is false.
            transform.FindChild("WorldObjectsContainer")
                    .gameObject
                    .SetActive(command.Argument);
            transform.FindChild("TargetsContainer")
                    .gameObject
                    .SetActive(command.Argument);
            transform.FindChild("CollectablesContainer")
                    .gameObject
                    .SetActive(command.Argument);
            transform.FindChild("PlayergenObjectsContainer")
                    .gameObject
                    .SetActive(command.Argument);
            transform.FindChild("ig_replay_hand")
                    .gameObject
                    .SetActive(command.Argument);
            transform.FindChild("Trail(Clone)")
                    .gameObject
                    .SetActive(command.Argument);
            GetComponentInChildren<MainObjectView>(true)
                    .gameObject
                    .SetActive(command.Argument);
        }

        public override void CurrentTimeChanged(int arg1)
        {
        }

        public override void CurrentFreeTimeChanged(int arg1)
        {
            // Shows the replay button once when the player has been idle long enough and it was
            // never shown before. Pre-tutorial levels use 30 seconds; tutorial levels use
            // TIIReplayNT, and only when it is above 0.
            if (Game.IsPreTutorialLevel)
            { 
                if (arg1 >= 30f && !already_tb_free_seconds_up)
                {
                    already_tb_free_seconds_up = true;
                    if (PlayerPrefs.GetInt("alreadyShowReplay_tutorial", 0) == 0)
                    {
                        ShowReplayButtonCommand srbc2 = new ShowReplayButtonCommand();
                        srbc2.Argument = true;//PRISMTII-80会显示，而且不能关闭
                        Publish(srbc2);
                    }
                }
            }
            else if (Game.IsTutorialLevel)
            {
                if (Game.mechanismData.TIIReplayNT > 0 && (arg1 >= (float)(Game.mechanismData.TIIReplayNT))
                    && !already_tb_free_seconds_up)
                {
                    already_tb_free_seconds_up = true;
                    if (PlayerPrefs.GetInt("alreadyShowReplay", 0) == 0)
                    {
                        ShowReplayButtonCommand srbc2 = new ShowReplayButtonCommand();
                        srbc2.Argument = true;//PRISMTII-80会显示，而且不能关闭
                        Publish(srbc2);
                    }
                }
            }
        }
        public override void KineticGainsExecuted(KineticGainsCommand command)
        {
            // Sets the kinematic flag on every Rigidbody2D under GainsContainer, including nested
            // ones.
            Transform GainsContainer = transform.FindChild("GainsContainer");
            foreach (Rigidbody2D rb in GainsContainer.GetComponentsInChildren<Rigidbody2D>())
            {
                rb.isKinematic = command.Argument;
            }
        }

        public void ReCollectingGame()
        {
            // Repeats the visual part of OnCollectingGame for another round: stop replay, hide
            // containers, fade the background, spray gains, close the HUD and publish
            // achievements. It skips the tutorial hand, the win and arrival calls, the sound and
            // the debug ball hiding.
            Physics2D.gravity = MainObject_SkillHalfGravityView.StandardGravity;
            Observable.Timer(TimeSpan.FromSeconds(2))
                .Subscribe(
                    l =>
                        {
                            if (this != null)
                            {
                                EZReplayManager.get.stop();
                            }
                        });
            Transform WorldObjectsContainer = transform.FindChild("WorldObjectsContainer");
            WorldObjectsContainer.gameObject.SetActive(false);
            Transform ProhibitedZoneContainer = transform.FindChild("ProhibitedZoneContainer");
            ProhibitedZoneContainer.gameObject.SetActive(false);
            Transform CollectablesContainer = transform.FindChild("CollectablesContainer");
            CollectablesContainer.gameObject.SetActive(false);
            Transform PlayergenObjectsContainer = transform.FindChild("PlayergenObjectsContainer");
            PlayergenObjectsContainer.gameObject.SetActive(false);

            Transform background_container = GameObject.Find("GameWorld/BackgroundContainer").transform;
            Transform bg = background_container.GetChild(0);
            SpriteRenderer renderer0 = bg.GetComponent<SpriteRenderer>();
            renderer0.DOFade(0.3f, 1);

            MyCollectingGameParam = new CollectingGameParam() { GameTime = 4 };

            Observable.Timer(TimeSpan.FromSeconds(0.1f)).Subscribe(
                l =>
                    {
                        ExecuteGameSprayGains(new GameSprayGainsCommand());
                    });

            Publish(new RequestSetMenuScreenCanReceiveCommand { ScreenType = typeof(GameHudScreenViewModel), CanReceive = false });
            Publish(new RequestCloseMenuScreenCommand { ScreenType = typeof(GameHudScreenViewModel) });

            PublishChangesForAchievementWhenFinishAGame();
        }

        public override void GameMiscCMDExecuted(GameMiscCMDCommand command)
        {
            // The tutorial hand is removed when this misc command arrives while the collect
            // tutorial is still unpassed.
            if (command.Argument == "BH_FlyToTarget_Began" && DataService.instance.collect_game_tutorial_passed == 0)
            {
                Transform click_game_win = transform.FindChild("ClickGameWin_1");
                if (click_game_win != null)
                {
                    click_game_win.gameObject.Destroy();
                }
            }
        }

        void OnApplicationPause(bool paused)
        {
            // Resuming the app starts an unused-asset unload.
            if (!paused)
            {
                StartCoroutine(unload_unused_assets());
            }
        }

        IEnumerator unload_unused_assets()
        {
            // Yielding the unload operation keeps the coroutine alive until the unload has
            // finished.
            yield return Resources.UnloadUnusedAssets();
        }

        void OnApplicationFocus(bool focusStatus)
        {
            // Regaining focus during a running game, with the HUD active and no recording playing,
            // opens the pause screen and pauses the game; tutorial levels also clear their stage
            // animation.
            if (focusStatus && Game.GameFlowState is Running
                && !RecordPlayService.Instance.isPlaying
                && MenuService.Instance.GetMenuScreenViewModel(typeof(GameHudScreenViewModel)).IsActive)
            {
                TIIService.instance.CancelTIIAnimBlackMask();
                Publish(new RequestMenuScreenCommand() { ScreenType = typeof(PauseScreenViewModel) });
                Publish(new RequestPauseGameCommand());
                if (GameController.GetGame().IsTutorialLevel)
                {
                    Publish(new TII_ClearStageAnim());
                }
            }
        }

        private void Set2FingerPosition(Gesture gesture, bool enable, bool OnlyOne = false)
        {
            // Projecting onto the plane with normal Vector3.back zeroes z. OnlyOne updates only
            // finger A from the gesture and keeps B; enable false leaves both positions unchanged.
            if (enable)
            {
                if (OnlyOne)
                {
                    FingerPositionA = Vector3.ProjectOnPlane(Camera.main.ScreenToWorldPoint(gesture.position),
                                                                         Vector3.back);
                }
                else
                {
                    Vector2[] newPos = EasyTouchEx.instance.GetTwoFingerPositions();
                    FingerPositionA = Vector3.ProjectOnPlane(Camera.main.ScreenToWorldPoint(newPos[0]),
                                                                         Vector3.back);
                    FingerPositionB = Vector3.ProjectOnPlane(Camera.main.ScreenToWorldPoint(newPos[1]),
                                                                         Vector3.back);
                }
            }
        }

        public void On_TouchStart2Fingers(Gesture gesture)
        {
            Debug.Log("On_TouchStart2Fingers");
            // Two fingers start a rectangle: rect mode is entered and the current path gets the
            // initial create action with both finger positions.
            if (Game.GameLimit.CanNotCreateRectObject)
            {
                return;
            }

            Set2FingerPosition(gesture, true);

            Game.CreateRectMode = true;
            Game.CurrentPathObject.Execute(
                new CreateRectPathCommand
                    {
                        FingerAPos = FingerPositionA,
                        FingerBPos = FingerPositionB,
                        ActionType = CreateRectActionType.CRAT_INIT_CREATE
                    });
        }

        public void On_TouchDown2Fingers(Gesture gesture)
        {
            if (Game.GameLimit.CanNotCreateRectObject)
            {
                return;
            }
            Set2FingerPosition(gesture, true);

            // With no current path, rect mode is left and a new path object is requested;
            // otherwise the rectangle is resized to the fingers.
            if (Game.CurrentPathObject == null)
            {
                Game.CreateRectMode = false;
                ExecuteCreatePathObject();
                return;
            }
            Game.CurrentPathObject.Execute(
                new CreateRectPathCommand
                    {
                        FingerAPos = FingerPositionA,
                        FingerBPos = FingerPositionB,
                        ActionType = CreateRectActionType.CRAT_SET_SIZE
                    });
        }

        public void On_TouchUpFirst2Fingers(Gesture gesture)
        {
            if (Game.GameLimit.CanNotCreateRectObject)
            {
                return;
            }
            Debug.Log("On_TouchUpFirst2Fingers");
            Set2FingerPosition(gesture, true);
            // The lifted finger is sent first: fingerIndex 0 sends A then B, any other index sends
            // B then A, for the rotation pivot.
            if (gesture.fingerIndex == 0)
            {
                Game.CurrentPathObject.Execute(
                    new CreateRectPathCommand
                        {
                            FingerAPos = FingerPositionA,
                            FingerBPos = FingerPositionB,
                            ActionType = CreateRectActionType.CRAT_SET_ROTATION_P
                        });
            }
            else
            {
                Game.CurrentPathObject.Execute(
                    new CreateRectPathCommand
                        {
                            FingerAPos = FingerPositionB,
                            FingerBPos = FingerPositionA,
                            ActionType = CreateRectActionType.CRAT_SET_ROTATION_P
                        });
            }
            // Finger A is then refreshed from this gesture alone, and B keeps the last two-finger
            // value.
            Set2FingerPosition(gesture, true, true);
        }

        public void On_TouchDownSingle2Fingers(Gesture gesture)
        {
            if (Game.GameLimit.CanNotCreateRectObject)
            {
                return;
            }
            Debug.Log("On_TouchDownSingle2Fingers");

            // With one finger left, A follows it and B stays where it was, which drives the
            // rotation.
            Set2FingerPosition(gesture, true, true);

            Game.CurrentPathObject.Execute(
                new CreateRectPathCommand
                    {
                        FingerAPos = FingerPositionA,
                        FingerBPos = FingerPositionB,
                        ActionType = CreateRectActionType.CRAT_SET_ROTATION
                    });
        }

        public void On_TouchStartSingle2Fingers(Gesture gesture)
        {
            if (Game.GameLimit.CanNotCreateRectObject)
            {
                return;
            }
            Debug.Log("On_TouchStartSingle2Fingers");
            // When a second finger returns, both positions are refreshed and an animated resize is
            // sent.
            Set2FingerPosition(gesture, true);

            Game.CurrentPathObject.Execute(
                new CreateRectPathCommand
                    {
                        FingerAPos = FingerPositionA,
                        FingerBPos = FingerPositionB,
                        ActionType = CreateRectActionType.CRAT_SET_SIZE_ANIM
                    });
        }

        public void On_TouchUpSecond2Fingers(Gesture gesture)
        {
            if (Game.GameLimit.CanNotCreateRectObject)
            {
                return;
            }
            Debug.Log("On_TouchUpSecond2Fingers");
            // The last finger up sends the final create with the positions last stored, then
            // leaves rect mode.
            Set2FingerPosition(gesture, false);
            Game.CurrentPathObject.Execute(
                new CreateRectPathCommand
                    {
                        FingerAPos = FingerPositionA,
                        FingerBPos = FingerPositionB,
                        ActionType = CreateRectActionType.CRAT_FINAL_CREATE
                    });
            Game.CreateRectMode = false;
        }

        void OnDrawGizmos()
        {
            // Editor gizmos: the first point is drawn blue and the rest cyan, with radius 0.05.
            if (GameViewMousePointList != null)
            {
                for (int i = 0; i < GameViewMousePointList.Count; i++)
                {
                    Vector3 po = GameViewMousePointList[i];
                    if (i == 0)
                    {
                        Gizmos.color = Color.blue;
                    }
                    else
                    {
                        Gizmos.color = Color.cyan;
                    }
                    Gizmos.DrawWireSphere(po, 0.05f);
                }
            }
        }

        public void MouseButtonDownHandler(Gesture gesture)
        {
            // A new stroke moves the trail to the touch point and resets all break-tracking state.
            // startAtOtherObject starts true, so a break can begin only after the stroke has
            // passed through empty space.
            if (Game.CreateRectMode)
            {
                return;
            }
            Vector3 pos = GestureToRaycastHit(gesture);
            SetTrail(pos, gesture.swipeVector, true);
            GameViewMousePointList = new List<Vector3>();
            Game.BreakSolidPointList.Clear();
            Game.SolidBreakEnabled = false;
            startAtOtherObject = true;
            lastBreaking = false;
            startBreaking = false;
            lastTargetPathObject = null;
            NeedColliderCheck = true;
            BreakTooSlow = false;
            // With more than one finger down, every player path has its break path cleared and its
            // break trail ended.
            if (gesture.touchCount > 1)
            {
                for (int i = 0; i < Game.PlayerGenerateds.Count; i++)
                {
                    PathObjectViewModel pov = Game.PlayerGenerateds.ElementAt(i);
                    if (pov != null)
                    {
                        pov.ClearBreakPath.OnNext(new ClearBreakPathCommand());
                        pov.EndBreakTrail.OnNext(new EndBreakTrailCommand());
                    }
                }
            }
        }

        public void MouseButtonUpHandler(Gesture gesture)
        {
            if (Game.CreateRectMode)
            {
                return;
            }
            // Ending a stroke closes any break still in progress and turns off collider checks.
            Vector3 pos = GestureToRaycastHit(gesture);
            SetTrail(pos, gesture.swipeVector, false);
            if (lastTargetPathObject != null)
            {
                lastTargetPathObject.ClearBreakPath.OnNext(new ClearBreakPathCommand());
                lastTargetPathObject.EndBreakTrail.OnNext(new EndBreakTrailCommand());
            }
            lastTargetPathObject = null;
            NeedColliderCheck = false;
        }

        public void MouseButtonMoveHandler(Gesture gesture)
        {
            if (Game.CreateRectMode)
            {
                return;
            }
            sylalia.PRDebug.print("MouseButtonMoveHandler: twoFingerDistance: " + gesture.twoFingerDistance, LogTagEasyTouch);
            Vector3 pos = GestureToRaycastHit(gesture);
            Vector3 pos_delta = GestureDeltaToRaycastHit(gesture);
            SetTrail(pos, gesture.swipeVector, true);
            // Collider checks run only while enabled for the stroke and while the stroke was not
            // too slow to begin a break.
            if (NeedColliderCheck && !BreakTooSlow)
            {
                ColliderCheck(pos, pos_delta, gesture);
            }
        }

        public void ColliderCheck(Vector3 p1, Vector3 p2, Gesture gesture)
        {
            // Samples one stroke segment between the current point p1 and the previous point p2.
            // Consecutive hits on one breakable solid path grow the break trail, and the break
            // executes on the first sample that leaves it or hits another solid path. With samples
            // hit, hit, miss, the third sample finds need_break_solid false and lastBreaking true,
            // so the break runs.
            RaycastHit2D hit_result = PathObjectHelper.GetRaycastHit(p1, p2);
            StageElementViewModel sevm = StageElementHelper.GetStageElement(hit_result.collider);
            // A sample outside every stage element ends the "started on an object" state.
            if (sevm == null)
            {
                startAtOtherObject = false;
            }
            bool need_break_solid = false;
            bool change_to_other_object = false;
            if (!startAtOtherObject && sevm != null && sevm.CanBreak)
            {
                PathObjectView povm = hit_result.collider.GetComponent<PathObjectView>();
                if (povm != null && povm.PathObject.PathObjectType == PathObjectType.Solid)
                {
                    if (lastTargetPathObject != null && lastTargetPathObject != povm.PathObject)
                    {
                        change_to_other_object = true;
                    }
                    else
                    {
                        // The first contact with a solid path must come within 0.2 s of the
                        // stroke's action time; a later one marks the stroke as too slow and stops
                        // all checks.
                        if (lastTargetPathObject == null && gesture.actionTime >= 0.2f)
                        {
                            BreakTooSlow = true;
                            return;
                        }
                        need_break_solid = true;
                        Game.BreakSolidPointList.Add(p1);
                        lastTargetPathObject = povm.PathObject;
                        // On the first hit the trail starts where the segment enters the collider,
                        // found by a linecast from p2 toward p1, and is set to p1; later hits move
                        // it to p2.
                        if (!startBreaking)
                        {
                            RaycastHit2D wroHit = Physics2D.Linecast(p2, p1);
                            lastTargetPathObject.StartBreakTrail.OnNext(
                                new StartBreakTrailCommand() { Argument = wroHit.point });
                            startBreaking = true;
                            lastTargetPathObject.SetBreakTrail.OnNext(new SetBreakTrailCommand() { Argument = p1 });
                        }
                        else
                        {
                            lastTargetPathObject.SetBreakTrail.OnNext(new SetBreakTrailCommand() { Argument = p2 });
                            lastP1 = p1;
                        }
                    }
                }
            }
            // When the stroke exits, checks stop, a ray from p1 toward p2 looks for the edge just
            // crossed to end the trail there, and the break executes; the trail is ended through a
            // two-tick timer, and only while the view and target still exist.
            if (!need_break_solid && lastBreaking || change_to_other_object)
            {
                Debug.LogWarning("Need execute break solid..");
                NeedColliderCheck = false;
                Vector2 v2 = p2 - p1;
                RaycastHit2D gestureUpHit = Physics2D.Raycast(p1, v2);
                if (gestureUpHit.collider != null)
                {
                    lastTargetPathObject.SetBreakTrail.OnNext(new SetBreakTrailCommand() { Argument = gestureUpHit.point });
                }
                ExecuteBreakSolidPathObject(new BreakSolidPathObjectCommand() { TargetPathObject = lastTargetPathObject });
                void Hn(long l)
                {
                    if (this != null && lastTargetPathObject != null)
                    {
                        lastTargetPathObject.EndBreakTrail.OnNext(new EndBreakTrailCommand());
                    }
                }
                Observable.Timer(TimeSpan.FromTicks(2)).Subscribe(Hn);
            }
            lastBreaking = need_break_solid;
        }

        public Vector2 GestureToRaycastHit(Gesture gesture)
        {
            RaycastHit hit;
            // Projects the touch onto the ground layer; on a miss the out value is still the
            // default struct, so the result is (0, 0). The Vector2 return drops z.
            Ray ray = Camera.main.ScreenPointToRay(new Vector3(gesture.position.x, gesture.position.y, 0));
            if (Physics.Raycast(ray, out hit, float.MaxValue, LayerNameToIntMask(groundLayerName)))
            {
                return hit.point;
            }

            return hit.point;
        }

        public Vector2 GestureDeltaToRaycastHit(Gesture gesture)
        {
            RaycastHit hit;
            // The previous touch position is the current one minus the frame's delta.
            Vector3 dp = gesture.position - gesture.deltaPosition;
            Ray ray = Camera.main.ScreenPointToRay(new Vector3(dp.x, dp.y, 0));
            if (Physics.Raycast(ray, out hit, float.MaxValue, LayerNameToIntMask(groundLayerName)))
            {
                return hit.point;
            }

            return hit.point;
        }

        static int LayerNameToIntMask(string layerName)
        {
            // A name that resolves to layer 0 gives int.MaxValue, which sets bits 0 to 30; any
            // other layer n gives 1 << n, so layer 4 gives 16.
            int layer = LayerMask.NameToLayer(layerName);
            if (layer == 0)
            {
                return int.MaxValue;
            }
            return 1 << LayerMask.NameToLayer(layerName);
        }

        public void SetTrail(Vector3 pos, Vector3 directionVector, bool emit)
        {
            // Moves the trail only when trails are enabled. Emission is switched on one frame
            // later and only when it is off and requested; nothing here switches it off.
            if (Game.TrailEnabled)
            {
                Game.TrailObject.Position = pos;
                Game.TrailObject.DirectionVector = directionVector;
                if (!Game.TrailObject.Emit)
                {
                    if (emit)
                    {
                        Observable.NextFrame().Subscribe(o => Game.TrailObject.Emit = emit).DisposeWith(Game.TrailObject);
                    }
                }
            }
        }

        /// <summary>
        /// True blocks the long-tap update, swipe and end handlers. Long-tap start clears it and
        /// sets it again when the circle is blocked.
        /// </summary>
        public bool skip_longtap = true;

        public void On_LongTapStart(Gesture gesture)
        {
            // Nothing happens while a replay parent object exists or when two or more fingers are
            // down.
            skip_longtap = false;
            var ezreplay_p = GameObject.Find("EZReplayM_sParent");
            if (ezreplay_p != null)
            {
                return;
            }
            if (gesture.touchCount >= 2)
            {
                return;
            }

            Publish(new TS_StartDraw());
            Debug.Log("On_LongTapStart");
            if (Game.CurrentPathObject == null)
                Game.CreatePathObject.OnNext(new CreatePathObjectCommand());
            Vector3 pos = GestureToRaycastHit(gesture);
            // A circle cast of radius 1 with a zero direction acts as an overlap test around the
            // touch. Hot areas, stones, stars, rewards, portal cores and the black hole are
            // ignored, and any other collider blocks the circle.
            var raycast_hits = Physics2D.CircleCastAll(pos, 1.0f, Vector2.zero);
            bool body_found = false;
            for (int i = 0; i < raycast_hits.Length; i++)
            {
                var rayhit = raycast_hits[i];
                if (rayhit.collider != null)
                {
                    if (rayhit.collider.gameObject.name == "HotAreas_LeftSprite"
                        || rayhit.collider.gameObject.name == "HotAreas_RightSprite"
                        || rayhit.collider.gameObject.name == "ig_stone(Clone)"
                        || rayhit.collider.gameObject.name == "ig_star(Clone)"
                        || rayhit.collider.gameObject.name == "Reward_Diamond(Clone)"
                        || rayhit.collider.gameObject.name == "Reward_Heart(Clone)"
                        || rayhit.collider.gameObject.name == "Reward_Lives(Clone)"
                        || rayhit.collider.gameObject.name == "Reward_Ticket(Clone)"
                        || rayhit.collider.gameObject.name == "Reward_Tower(Clone)"
                        || rayhit.collider.gameObject.name == "gizmo_portal_core"
                        || rayhit.collider.gameObject.name == "GizmoBlackHole"
                        )
                    {
                        continue;
                    }
                    else
                    {
                        body_found = true;
                        break;
                    }
                }
            }
            // A blocked circle sets skip_longtap and tells the current path to skip its long-tap
            // circle-to-line handling.
            if (body_found)
            {
                PRDebug.TagLog("Debug", Color.cyan, "create circle be blocked!!!");
                skip_longtap = true;
                Game.CurrentPathObject.skip_longtapcircle_to_line = true;
                return;
            }

            // When circles are not allowed the method returns without setting AfterLongTapStart,
            // so the later long-tap handlers do nothing.
            if (Game.GameLimit.CanNotCreateCircleObject)
            {
                return;
            }
            // The preview starts at radius 1 and growing; the replay hand moves to the centre and
            // is shown.
            LongTapRadius = 1f;
            LongTapIncrease = true;
            AfterLongTapStart = true;
            if (Game.ReplayHand != null)
                Game.ReplayHand.SetPosition(pos);
            Game.CurrentPathObject.CreateCirclePath.OnNext(new CreateCirclePathCommand
            { Centre = pos, Radius = 1f, IsClear = false });
            if (Game.ReplayHand != null)
                Game.ReplayHand.SetEnable(true);
            Publish(new TII_ClearStageAnim());
            MasterAudio.PlaySound("LongTap");
        }

        public void On_LongTap(Gesture gesture)
        {
            if (skip_longtap) return;
            var ezreplay_p = GameObject.Find("EZReplayM_sParent");
            if (ezreplay_p != null)
            {
                return;
            }
            if (Game.CreateRectMode)
            {
                return;
            }
            // The circle preview follows the finger at the current radius, creating a path object
            // first if none exists.
            if (AfterLongTapStart)
            {
                if (Game.CurrentPathObject == null)
                    Game.CreatePathObject.OnNext(new CreatePathObjectCommand());
                Vector3 pos = GestureToRaycastHit(gesture);
                if (Game.ReplayHand != null)
                    Game.ReplayHand.SetPosition(pos);
                Game.CurrentPathObject.CreateCirclePath.OnNext(new CreateCirclePathCommand()
                {
                    Centre = pos,
                    Radius = LongTapRadius,
                    IsClear = false
                });
            }
        }

        void increase_radius()
        {
            // Moves the radius by 0.02 per call, up to the maximum and back down to 0.2. In
            // standalone modes the maximum is 2. On "Stage_006" it is clamped at 0.7 and never
            // shrinks.
            if (LongTapIncrease)
            {
                LongTapRadius += 0.02f;
                float max_radius = get_max_radius_with_length(Game.LineLimitLength);
                if (TutorialService.StandaloneMode || TIIService.StandaloneMode)
                {
                    max_radius = 2f;
                }
                if (Game.TutorialStageId == "Stage_006")
                {
                    max_radius = 0.7f;
                    LongTapRadius = Mathf.Min(LongTapRadius, max_radius);
                }
                else
                {
                    if (LongTapRadius >= max_radius)
                    {
                        LongTapIncrease = !LongTapIncrease;
                    }
                }
            }
            else
            {
                if (Game.TutorialStageId == "Stage_006")
                {
                    return;
                }
                LongTapRadius -= 0.02f;
                if (LongTapRadius <= 0.2f)
                {
                    LongTapIncrease = !LongTapIncrease;
                }
            }
        }

        float get_max_radius_with_length(float length)
        {
            // Radius whose circumference equals the length limit minus 0.5: a limit of 10 gives
            // 9.5 / (2π) ≈ 1.51.
            return (length - 0.5f) / (2 * Mathf.PI);
        }

        public void On_LongTapSwipe(Gesture gesture)
        {
            if (skip_longtap) return;
            var ezreplay_p = GameObject.Find("EZReplayM_sParent");
            if (ezreplay_p != null)
            {
                return;
            }

            // Entering rect mode during a long tap cancels the circle.
            if (Game.CreateRectMode)
            {
                On_LongTapCancel(gesture);
                return;
            }
            if (AfterLongTapStart)
            {
                if (Game.CurrentPathObject == null)
                    Game.CreatePathObject.OnNext(new CreatePathObjectCommand());
                Vector3 pos = GestureToRaycastHit(gesture);

                if (Game.ReplayHand != null)
                    Game.ReplayHand.SetPosition(pos);
                Game.CurrentPathObject.CreateCirclePath.OnNext(new CreateCirclePathCommand()
                {
                    Centre = pos,
                    Radius = LongTapRadius,
                    IsClear = false
                });
            }
        }

        public void On_LongTapEnd(Gesture gesture)
        {
            if (skip_longtap) return;
            var ezreplay_p = GameObject.Find("EZReplayM_sParent");
            if (ezreplay_p != null)
            {
                return;
            }
            if (Game.CreateRectMode)
            {
                On_LongTapCancel(gesture);
                return;
            }
            // The circle is committed only if the pointer is still over the ground layer;
            // otherwise the preview is cancelled.
            if (AfterLongTapStart)
            {
                RaycastHit hit;
                Ray ray = Camera.main.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.0f));
                if (Physics.Raycast(ray, out hit, float.MaxValue, LayerNameToIntMask(groundLayerName)))
                {
                    if (Game.CurrentPathObject == null)
                        Game.CreatePathObject.OnNext(new CreatePathObjectCommand());
                    Game.CurrentPathObject.CreateCirclePath.OnNext(new CreateCirclePathCommand()
                    {
                        Centre = GestureToRaycastHit(gesture),
                        Radius = LongTapRadius,
                        IsClear = false,
                        IsCreate = true
                    });

                    // When the path is over its step limit in a running non-tutorial game, the
                    // circle is kept as the path to pay for, and the step screen opens at the hit
                    // point while the game pauses for purchase.
                    if (Game.CurrentPathObject.BeStepLimit
                        && Game.GameFlowState is Running
                        && !TutorialService.StandaloneMode && !TIIService.StandaloneMode && !GameController.GetGame().IsTutorialLevel)
                    {
                        // 步数不足，弹出买步界面
                        Game.CurrentPathObject.ForceCircle = true;
                        Game.CurrentPathObject.ExecuteSetSelfToLastNeedPay();
                        if (!TutorialService.StandaloneMode && !TIIService.StandaloneMode)
                        {
                            Publish(new RequestStepScreenCommand { Position = hit.point });
                            GameController.LevelManagerRoot.CurrentGame.ExecuteBuyStepPauseCommand();
                        }
                    }
                    else
                    {

                        // Otherwise the circle gets physics, a new path object is requested, and
                        // CancelHandleTouchUp stops the touch release from creating another one.
                        Game.CurrentPathObject.ForceCircle = true;
                        Game.CurrentPathObject.GeneratePhysics.OnNext(new GeneratePhysicsCommand());
                        Game.CreatePathObject.OnNext(new CreatePathObjectCommand());
                        Game.CurrentPathObject.ForceCircle = false;
                        AfterLongTapStart = false;
                        CancelHandleTouchUp = true;
                    }
                }
                else
                {
                    On_LongTapCancel(gesture);
                }
                if (Game.ReplayHand != null)
                    Game.ReplayHand.SetEnable(false);
            }

        }

        public void On_LongTapCancel(Gesture gesture)
        {
            var ezreplay_p = GameObject.Find("EZReplayM_sParent");
            if (ezreplay_p != null)
            {
                return;
            }
            // Clears the circle preview only if a long tap actually started drawing it.
            if (AfterLongTapStart)
            {

                Game.CurrentPathObject.ForceCircle = false;
                Game.CurrentPathObject.CreateCirclePath.OnNext(new CreateCirclePathCommand { IsClear = true });
                AfterLongTapStart = false;
            }
        }

        public void On_LongTapBreak(Gesture gesture)
        {
            var ezreplay_p = GameObject.Find("EZReplayM_sParent");
            if (ezreplay_p != null)
            {
                return;
            }
            // A broken long tap is handled as a cancel.
            On_LongTapCancel(gesture);
        }

        #endregion
        public void DoRestartHandle()
        {
            // Restart path: rebuilds the level from stage_ori_data. It resets delays, trails,
            // container visibility, gizmo transforms and velocities, stars, targets and the ball,
            // clears player paths and starts the game again; the else branch, run on first boot,
            // fills stage_ori_data.
            if (Game.IsFromRestart)
            {
                do_anim_delay = 0f;
                ball_need_delay = 0f;

                for (int i = 0; i < 4; i++)
                {
                    // DestroyImmediate removes each match before the next Find, so up to four
                    // "Trail" objects go in one pass; a deferred Destroy would let Find return the
                    // same object again.
                    GameObject old_trail = GameObject.Find("Trail");
                    if (old_trail != null)
                    {
                        Object.DestroyImmediate(old_trail);
                    }
                }

                Debug.Log("IsFromRestart == true <<<<<<<<<<<<<<<<");
                Transform worldObjectContainer = transform.FindChild("WorldObjectsContainer");
                worldObjectContainer.gameObject.SetActive(true);
                Transform ProhibitedZoneContainer = transform.FindChild("ProhibitedZoneContainer");
                ProhibitedZoneContainer.gameObject.SetActive(true);
                Transform CollectablesContainer = transform.FindChild("CollectablesContainer");
                CollectablesContainer.gameObject.SetActive(true);
                Transform PlayergenObjectsContainer = transform.FindChild("PlayergenObjectsContainer");
                PlayergenObjectsContainer.gameObject.SetActive(true);

                // Each melee trail restarts, and one second later the trail object is marked for
                // recording if it still exists.
                var trail = transform.FindChild("Trail(Clone)");
                foreach (var mwt in trail.GetComponentsInChildren<MeleeWeaponTrail>())
                {
                    mwt.reStart();
                    Observable.Timer(TimeSpan.FromSeconds(1))
                        .Subscribe(
                            l =>
                                {
                                    if (trail != null)
                                    {
                                        trail.GetComponent<TrailObjectView>().TrailObject.ExecuteTrailMark4Recording();
                                    }
                                });
                }

                // Transforms are restored by child index, so the container's child order must
                // match the first-boot snapshot; a missing key makes the dictionary indexer throw.
                // Velocities are zeroed so no motion carries over.
                Transform world_objects_container = transform.FindChild("WorldObjectsContainer");
                for (int i = 0; i < world_objects_container.childCount; i++)
                {
                    Transform Child_i = world_objects_container.GetChild(i);
                    if (Child_i.gameObject.name == "GizmoAxis")
                    {
                        Child_i.position =
                            stage_ori_data[string.Format("wo_{0}_pos", i)].ParseSerialize();
                        Child_i.rotation =
                            Quaternion.Euler(
                                stage_ori_data[string.Format(
                                    "wo_{0}_rot", i)]
                                    .ParseSerialize());
                        Transform container_grandchild = Child_i.FindChild("GizmoContainer");
                        for (int j = 0; j < container_grandchild.childCount; j++)
                        {
                            Transform GrandChild_j = container_grandchild.GetChild(j);
                            GrandChild_j.position = stage_ori_data[string.Format(
                                    "wo_{0}_{1}_pos", i, j)]
                                    .ParseSerialize();
                            GrandChild_j.rotation = Quaternion.Euler(
                                stage_ori_data[string.Format(
                                    "wo_{0}_{1}_rot", i, j)]
                                    .ParseSerialize());
                            Rigidbody2D r2d = GrandChild_j.GetComponent<Rigidbody2D>();
                            r2d.velocity = Vector2.zero;
                            r2d.angularVelocity = 0;
                        }
                    }
                    else if (Child_i.gameObject.name == "GizmoWood")
                    {
                        Child_i.position = stage_ori_data[string.Format("wo_{0}_pos", i)].ParseSerialize();
                        Child_i.rotation = Quaternion.Euler(
                                stage_ori_data[string.Format(
                                    "wo_{0}_rot", i)]
                                    .ParseSerialize());
                        Rigidbody2D r2d = Child_i.gameObject.GetComponent<Rigidbody2D>();
                        r2d.velocity = Vector2.zero;
                        r2d.angularVelocity = 0.0f;
                    }
                    else if (Child_i.gameObject.name == "GizmoBlob")
                    {
                        Child_i.position = stage_ori_data[string.Format("wo_{0}_pos", i)].ParseSerialize();
                        Child_i.rotation = Quaternion.Euler(
                                stage_ori_data[string.Format(
                                    "wo_{0}_rot", i)]
                                    .ParseSerialize());
                        Rigidbody2D r2d = Child_i.gameObject.GetComponent<Rigidbody2D>();
                        r2d.velocity = Vector2.zero;
                        r2d.angularVelocity = 0.0f;
                    }
                }
                // Stars and targets are rebuilt as new view models at their snapshot positions,
                // and their views are then created through the restart branch of the create-view
                // overrides.
                Transform CollectablesContainer_alt = transform.FindChild("CollectablesContainer");
                Game.Collectables.Clear();
                CollectablesContainer_alt.gameObject.Children().Destroy();
                for (int i = 0; i < 3; i++)
                {
                    var new_cpvm = uFrame.MVVM.MVVMKernelExtensions.CreateViewModel<CollectableObjectViewModel>();
                    new_cpvm.position = stage_ori_data[string.Format("star_{0}_pos", i)].ParseSerialize();
                    Game.Collectables.Add(new_cpvm);
                }
                Transform TargetsContainer_alt = transform.FindChild("TargetsContainer");
                Game.Targets.Clear();
                TargetsContainer_alt.gameObject.Children().Destroy();
                int target_count = Convert.ToInt32(stage_ori_data["target_count"]);
                for (int i = 0; i < target_count; i++)
                {
                    var new_tpvm = uFrame.MVVM.MVVMKernelExtensions.CreateViewModel<TargetObjectViewModel>();
                    new_tpvm.position = stage_ori_data[string.Format("target_{0}_pos", i)].ParseSerialize();
                    Game.Targets.Add(new_tpvm);
                }
                //游戏开始就禁止球的拖尾
                Transform ball = GetComponentInChildren<MainObjectView>(true).BallTran;
                // The ball's trail is disabled during the jump back to its start, so no streak is
                // drawn, and enabled again one second later if the ball still exists.
                TrailRenderer tr = ball.GetComponent<TrailRenderer>();
                if (tr != null)
                {
                    tr.enabled = false;
                }
                ball.transform.position =  stage_ori_data["ball_pos"].ParseSerialize();
                if (tr != null)
                {
                    Observable.Timer(TimeSpan.FromSeconds(1)).Subscribe(
                        _ =>
                        {
                            if (ball != null && ball.gameObject)
                                tr.enabled = true;
                        }).DisposeWith(ball.gameObject);
                }
                Transform ball_normal = GetComponentInChildren<MainObjectView>(true).transform;
                WorldObjectsContainerTransform = transform.Find("WorldObjectsContainer");


                Game.ExecuteInitGamePara();

                Game.MainObject.ExecuteRestartMainObject();
                Game.MainObject.had_turn_to_ball_already = false;

                GameObject playerGenContainer = transform.Find("PlayergenObjectsContainer").gameObject;

                // The models are copied before removal so that removing from the collection does
                // not disturb the iteration; exceptions during removal are logged and skipped.
                List<PathObjectViewModel> Mark2Destory = new List<PathObjectViewModel>();
                for (int i = 0; i < Game.PlayerGenerateds.Count; i++)
                {
                    Mark2Destory.Add(Game.PlayerGenerateds[i]);
                }

                for (int i = 0; i < Mark2Destory.Count; i++)
                {
                    try
                    {
                        Game.PlayerGenerateds.Remove(Mark2Destory[i]);
                    }
                    catch
                    {
                        Debug.Log("在删除 PathObject 时出现可以忽略的异常.");
                    }
                }
                Game.ComboCollection.Clear();
                Game.StartGame.OnNext(new StartGameCommand());

                // Next frame the leftover path objects are destroyed and a fresh one created, its
                // endpoint markers hidden, the snail shown in place of the ball sprite, touch
                // input resubscribed and all world objects activated.
                Observable.NextFrame(FrameCountType.Update).Subscribe(
                    _ =>
                        {
                            playerGenContainer.Children().Destroy();
                            Game.CreatePathObject.OnNext(new CreatePathObjectCommand());
                            try
                            {
                                playerGenContainer
                              .Child("PathObject#Active")
                              .Child("CreatedStartPoint")
                              .GetComponent<SpriteRenderer>().enabled = false;
                                playerGenContainer
                                    .Child("PathObject#Active")
                                    .Child("CreatedEndPoint")
                                    .GetComponent<SpriteRenderer>().enabled = false;
                            }
                            catch
                            {
                                Debug.Log("在查找 PathObject#Active 时出现可以忽略的异常.");
                            }

                            gameObject.SetActive(true);
                            
                            ball_normal.FindChild("Ball").GetComponent<SpriteRenderer>().enabled = false;

                            ball_normal.FindChild("SnailInGame").GetComponent<MeshRenderer>().enabled = true;

                            GameEasyTouchComponent.EasyTouchSubscribeEvent();
                            for (int i = 0; i < worldObjectContainer.childCount; i++)
                            {
                                worldObjectContainer.GetChild(i).gameObject.SetActive(true);
                            }
                        });
                // && binds tighter than ||: the ball starts normal when (not pre-tutorial and the
                // origin status is Normal) or (pre-tutorial and LiveOnStart). Otherwise it starts
                // silent and flying, and wood and blob bodies are held kinematic until
                // StageToNormalExecuted.
                if (!Game.IsPreTutorialLevel && Game.Mechanism.MainObjectOriginStatus == MainObjectOriginStatus.Normal
                                || Game.IsPreTutorialLevel && Game.mechanismData.LiveOnStart)
                {
                    Game.MainObject.MainObjectStatusToNormal.OnNext(new MainObjectStatusToNormalCommand());
                    Game.MainObject.ExecuteAnim_ToNormal();
                }
                else
                {
                    Game.MainObject.MainObjectStatusToSilent.OnNext(new MainObjectStatusToSilentCommand());
                    Game.MainObject.ExecuteAnim_ToFly();
                    IEnumerable<GameObject> ie = WorldObjectsContainerTransform.gameObject.Children();
                    List<GameObject> WorldObjectsContainerObjs = ie.Where(go => go.name == "GizmoWood" || go.name == "GizmoBlob").ToList();
                    for (int i = 0; i < WorldObjectsContainerObjs.Count; i++)
                    {
                        if (WorldObjectsContainerObjs[i].name == "GizmoWood")
                        {
                            sylalia.GizmoWood gw = WorldObjectsContainerObjs[i].GetComponent<sylalia.GizmoWood>();
                            if (gw.acs.Length == 0)
                            {
                                Rigidbody2D r2d = WorldObjectsContainerObjs[i].GetComponent<Rigidbody2D>();
                                r2d.isKinematic = false;
                            }
                            else
                            {
                                Rigidbody2D r2d = WorldObjectsContainerObjs[i].GetComponent<Rigidbody2D>();
                                r2d.isKinematic = true;
                            }
                        }
                        else if (WorldObjectsContainerObjs[i].name == "GizmoBlob")
                        {
                            if (!WorldObjectsContainerObjs[i].GetComponent<sylalia.GizmoBlob>().ss.isKinematic)
                            {
                                Rigidbody2D r2d = WorldObjectsContainerObjs[i].GetComponent<Rigidbody2D>();
                                r2d.isKinematic = true;
                            }
                        }
                    }
                }

                // The ball and replay hand are registered again for recording after the reset.
                Game.MainObject.ExecuteMark4Recording();

                ReplayHand hand = GetComponentInChildren<ReplayHand>();
                if (hand != null)
                {
                    this.Game.ReplayHand = hand;
                    this.Game.ReplayHand.SetEnable(false, true);
                    this.Game.ReplayHand.mark4recording();
                }

                //开启第一次回放按钮
                if (GameController.GetGame().IsPreTutorialLevel)
                {
                    // The replay button appears after enough restarts if it was never shown: two
                    // for pre-tutorial levels, TIIReplayRC (when above 0) for tutorial levels.
                    if (GameController.GetGame().restart_time >= 2 && PlayerPrefs.GetInt("alreadyShowReplay_tutorial", 0) == 0)
                    {
                        ShowReplayButtonCommand srbc2 = new ShowReplayButtonCommand();
                        srbc2.Argument = true;//PRISMTII-80会显示，而且不能关闭
                        Publish(srbc2);
                    }
                }
                else if (GameController.GetGame().IsTutorialLevel)
                {
                    var temp = GameController.GetGame().mechanismData.TIIReplayRC;
                    if (temp > 0 && GameController.GetGame().restart_time >= temp
                        && PlayerPrefs.GetInt("alreadyShowReplay", 0) == 0)
                    {
                        ShowReplayButtonCommand srbc2 = new ShowReplayButtonCommand();
                        srbc2.Argument = true;//PRISMTII-80会显示，而且不能关闭
                        Publish(srbc2);
                    }
                }
                // A stage with a TIIAnimSuff value gets its stage animation added.
                if (!String.IsNullOrEmpty(Game.mechanismData.TIIAnimSuff))
                {
                    TII_AddStageAnim a = new TII_AddStageAnim();
                    a.stage_idx = GameController.GetGame().StageInfo.StageIdx;
                    Publish(a);
                }
            }
            else
            {
                // First boot: the intro tweens start after 0.6 s. Each axis, wood and blob gizmo
                // has its position and rotation stored under its child index, and every world
                // object slides in, with the black hole scaling in instead.
                do_anim_delay = .6f;
                stage_ori_data = new Dictionary<string, string>();
                Transform WorldObjectsContainer = transform.FindChild("WorldObjectsContainer");
                for (int i = 0; i < WorldObjectsContainer.childCount; i++)
                {
                    Transform Child_i = WorldObjectsContainer.GetChild(i);
                    if (Child_i.gameObject.name == "GizmoAxis")
                    {
                        stage_ori_data.Add(string.Format("wo_{0}_pos", i), Child_i.position.Serialize());
                        stage_ori_data.Add(string.Format("wo_{0}_rot", i), Child_i.rotation.eulerAngles.Serialize());
                        Transform container_grandchild = Child_i.FindChild("GizmoContainer");
                        for (int j = 0; j < container_grandchild.childCount; j++)
                        {
                            Transform GrandChild_j = container_grandchild.GetChild(j);
                            stage_ori_data.Add(string.Format("wo_{0}_{1}_pos", i, j), GrandChild_j.transform.position.Serialize());
                            stage_ori_data.Add(string.Format("wo_{0}_{1}_rot", i, j), GrandChild_j.transform.rotation.eulerAngles.Serialize());
                        }
                    }
                    else if (Child_i.gameObject.name == "GizmoWood")
                    {
                        stage_ori_data.Add(string.Format("wo_{0}_pos", i), Child_i.position.Serialize());
                        stage_ori_data.Add(string.Format("wo_{0}_rot", i), Child_i.rotation.eulerAngles.Serialize());
                    }
                    else if (Child_i.gameObject.name == "GizmoBlob")
                    {
                        stage_ori_data.Add(string.Format("wo_{0}_pos", i), Child_i.position.Serialize());
                        stage_ori_data.Add(string.Format("wo_{0}_rot", i), Child_i.rotation.eulerAngles.Serialize());
                    }
                    if (Child_i.gameObject.name == "GizmoBlackHole")
                    {
                        DoAnim_ScaleIn(Child_i.gameObject);
                    }
                    else
                    {
                        DoAnim_Move(Child_i.gameObject);
                    }
                }
                // ball_need_delay records when the world-object tweens are scheduled through,
                // before stars and targets add their own stagger.
                ball_need_delay = do_anim_delay;
                Transform CollectablesContainer_alt = transform.FindChild("CollectablesContainer");
                // GetChild throws when the container holds fewer than three children, and any
                // children beyond the third are neither stored nor animated.
                for (int i = 0; i < 3; i++) //collectable num is always 3
                {
                    Transform Child_i = CollectablesContainer_alt.GetChild(i);
                    stage_ori_data.Add(string.Format("star_{0}_pos", i), Child_i.transform.position.Serialize());
                    DoAnim_Star(Child_i.gameObject);
                }
                Transform TargetsContainer_alt = transform.FindChild("TargetsContainer");
                // The target count is stored so a restart knows how many target_i keys to read
                // back.
                stage_ori_data.Add("target_count", Convert.ToString(TargetsContainer_alt.childCount));
                for (int i = 0; i < TargetsContainer_alt.childCount; i++)
                {
                    Transform Child_i = TargetsContainer_alt.GetChild(i);
                    stage_ori_data.Add(string.Format("target_{0}_pos", i), Child_i.transform.position.Serialize());
                    DoAnim_Stone(Child_i.gameObject);
                }
                // The ball position comes from the Ball child of "Ball_Normal(Clone)".
                Transform ball = transform.FindChild("Ball_Normal(Clone)/Ball");
                stage_ori_data.Add("ball_pos", ball.transform.position.Serialize());
            }

        }

        public void DoAnim_ScaleIn(GameObject go)
        {
            // Every child of the AOE_BlackHole object is shrunk to zero and then scaled back to
            // full size over 0.3 s after the current delay; the shared delay is not advanced.
            GameObject t = go.Child("AOE_BlackHole");
            for (int i = 0; i < t.transform.childCount; i++)
            {
                Transform t_c = t.transform.GetChild(i);
                t_c.localScale = Vector3.zero;
            }
            for (int i = 0; i < t.transform.childCount; i++)
            {
                Transform t_c = t.transform.GetChild(i);
                t_c.DOScale(Vector3.one, 0.3f).SetDelay(do_anim_delay).SetEase(Ease.OutSine);
            }
        }

        public void SetBHActive(GameObject go, bool enable)
        {
            // A missing object or missing AOE child is skipped.
            if (go != null)
            {
                GameObject go1 = go.Child("AOE_BlackHole");
                if (go1 != null)
                {
                    go1.SetActive(enable);
                }
            }
        }

        public void DoAnim_Move(GameObject go)
        {
            // Colliders are switched off and bodies made kinematic during the slide, with the old
            // kinematic flags saved per collider and restored when the tween completes. The object
            // starts 20 units further out on its own side: x = 3 starts at 23, x = -2 starts at
            // -22.
            Vector3 old_pos = go.transform.position;
            var c2d = go.GetComponentsInChildren<Collider2D>(true);
            bool[] ks = new bool[c2d.Length];
            for (int i = 0; i < c2d.Length; i++)
            {
                var t_c = c2d[i];
                t_c.enabled = false;
                ks[i] = t_c.attachedRigidbody.isKinematic;
                t_c.attachedRigidbody.isKinematic = true;
            }
            if (old_pos.x > 0)
            {
                go.transform.position += new Vector3(20, 0, 0);
            }
            else
            {
                go.transform.position -= new Vector3(20, 0, 0);
            }
            // Tween delays come from do_anim_delay, which grows by 0.1 per object; from 0.6 the
            // first three objects start at 0.6, 0.7 and 0.8.
            go.transform.DOMove(old_pos, 0.3f).SetDelay(do_anim_delay).
                SetEase(Ease.OutSine).OnComplete(() =>
                    {
                        for (int i = 0; i < c2d.Length; i++)
                        {
                            var t_c = c2d[i];
                            t_c.enabled = true;
                            var k = ks[i];
                            t_c.attachedRigidbody.isKinematic = k;
                        }
                    });
            do_anim_delay += 0.1f;
        }

        public void DoAnim_MoveOut(GameObject go)
        {
            // Same collider and kinematic handling as DoAnim_Move, but the object slides 20 units
            // outward with no delay and its flags are restored once it is off screen.
            var c2d = go.GetComponentsInChildren<Collider2D>(true);
            bool[] ks = new bool[c2d.Length];
            for (int i = 0; i < c2d.Length; i++)
            {
                var t_c = c2d[i];
                t_c.enabled = false;
                ks[i] = t_c.attachedRigidbody.isKinematic;
                t_c.attachedRigidbody.isKinematic = true;
            }
            Vector3 pos;
            if (go.transform.position.x > 0)
            {
                pos = go.transform.position + new Vector3(20, 0, 0);
            }
            else
            {
                pos = go.transform.position - new Vector3(20, 0, 0);
            }
            go.transform.DOMove(pos, 0.3f).SetEase(Ease.InSine).
                OnComplete(() =>
                    {
                        for (int i = 0; i < c2d.Length; i++)
                        {
                            var t_c = c2d[i];
                            t_c.enabled = true;
                            var k = ks[i];
                            t_c.attachedRigidbody.isKinematic = k;
                        }
                    });
        }

        public void DoAnim_Star(GameObject go)
        {
            // The star's animator root is hidden and shown again after the current delay, and the
            // delay then grows by 0.2. With a delay of 0.9, three stars appear at 0.9, 1.1 and
            // 1.3. The timer is tied to this view's GameObject.
            GameObject animator_root = go.transform.FindChild("ig_star_animator_root").gameObject;
            animator_root.SetActive(false);
            Observable.Timer(System.TimeSpan.FromSeconds(do_anim_delay)).Subscribe(
                _ =>
                {
                    if (animator_root != null)
                    {
                        animator_root.SetActive(true);
                    }
                }).AddTo(this.gameObject);
            do_anim_delay += 0.2f;
        }

        public void DoAnim_Stone(GameObject go)
        {
            // Stones use the same stagger as stars, continuing from where the stars left the
            // shared delay.
            GameObject animator_root = go.transform.FindChild("ig_stone_animator_root").gameObject;
            animator_root.SetActive(false);
            Observable.Timer(System.TimeSpan.FromSeconds(do_anim_delay)).Subscribe(
                _ =>
                {
                    if (animator_root != null)
                    {
                        animator_root.SetActive(true);
                    }
                }).AddTo(this.gameObject);
            do_anim_delay += 0.2f;
        }
    }
}
