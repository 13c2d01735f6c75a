/*
 * Drives a horizontally scrolling level-select map made of stage strips placed 4350 units apart,
 * each holding 30 level nodes. AfterBind builds the stage contents, gathers their node transforms
 * in stage order, loads the checkpoint sprites and adds the story and tutorial buttons. Every
 * frame, map images are streamed in and out of a pool around the scroll position, and the scroll
 * clamping is switched. View-model changes place the character marker on a node and pan the map to
 * it. Commands start tweened shader effects and level-opening sequences that block raycasts until
 * they finish, through CanReceiveRaycasts and the canvas group.
 */
namespace RenleDor.AEX
{
    using global::System;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Text;

    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;

    using UnityEngine;
    using UnityEngine.UI;
    using UniRx;
    using DG.Tweening;
    using Newtonsoft.Json.Linq;
    using PathologicalGames;

    public class LevelSelectScreenView : LevelSelectScreenViewBase
    {
        public const string LogTag = "LevelSelectScreenView";

        /// <summary>
        /// Width given to each spawned map image; with the 4350 stride, neighbouring images overlap
        /// by 150 units.
        /// </summary>
        public const float ImageWidth = 4500f;

        /// <summary>
        /// Horizontal stride between stages: stage i content and map image i sit at x = 4350 * i.
        /// </summary>
        public const float ImagePosition = 4350f;

        private SpawnPool spawnPool;

        private SpawnPool levelEntryPool;

        public RectTransform MapContainer;

        public RectTransform StageContainer;

        public GameObject MapItemPrefab;

        public Camera StageSnailCamera;

        public Camera MapCamera;

        public Transform CharacterContent;

        public List<Transform> stageSkinNodes = new List<Transform>();

        /// <summary>
        /// Stage cursor shared by every OpenRangeLevelEntryEffect* subscription; paired with
        /// EntryIndex, which wraps at 30.
        /// </summary>
        private int contentsStage;

        private int EntryIndex;

        /// <summary>
        /// Counts level entries opened by the opening sequence, starting from CurrentLevelId - 1.
        /// </summary>
        private int currentValue;

        private int max;

        private Transform StoryNode;

        public Transform TutorialNode;

        public Button StoryButton;

        /// <summary>
        /// Extra width appended to MapContainer after the last stage; also the negative x offset of
        /// the MapEnd image.
        /// </summary>
        private float MapEndWigth = 956F;

        private float intervalTimeSlow = 0.14f;

        private Vector2 lastMapContainerPos;

        public MapEffectRenderImage mapEffect;

        public RectTransform ImageContent;

        private float pox;

        private int index;

        public ScrollRect LevelSelectScroll;

        public float MapWinTime = 3f;

        public List<Transform> Nodes = new List<Transform>();

        public RectTransform MapCanvas;

        private CanvasGroup levelSelectCanvasGroup;

        private float MapCurrentOffset = -1f;

        public Transform CharacterPre;

        public Image CharacterSkinImage;

        private Transform character;

        public Transform CurrentNode;

        private List<int> indexList = new List<int>();

        /// <summary>
        /// Map image per stage index. A null value marks a load still waiting for its coroutine,
        /// and key -1 holds the MapEnd image.
        /// </summary>
        private Dictionary<int, GameObject> MapDic = new Dictionary<int, GameObject>();

        /// <summary>
        /// Container x at the last streaming pass; float.MinValue makes the first frame always
        /// load.
        /// </summary>
        private float MapAnchoredPosX = float.MinValue;

        public GraphicRaycaster mapRaycaster;

        /// <summary>
        /// Per-frame gray-effect subscription, replaced on each UpdateAllStageExecuted.
        /// </summary>
        private IDisposable id;

        /// <summary>
        /// Particle renderers switched off by ActivePartucalRender(false), kept so that true can
        /// switch them back on.
        /// </summary>
        private List<ParticleSystemRenderer> OpenedParticals = new List<ParticleSystemRenderer>();

        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        /// <summary>
        /// After timer seconds, fires count ticks intervalTime apart. Each tick plays the effect on
        /// the entry under the shared cursor, sets its status to 3 and advances the cursor. Calls
        /// run at the same time and share one cursor, so their ticks interleave in time order.
        /// </summary>
        void OpenRangeLevelEntryEffect(float timer, int count, float intervalTime)
        {
            Observable.Timer(TimeSpan.FromSeconds(timer)).Subscribe(_ =>
            {
                Observable.Interval(TimeSpan.FromSeconds(intervalTime)).Take(count).Subscribe(l =>
                {
                    // Once the cursor passes the last stage, the remaining ticks of Take(count)
                    // still fire but return here.
                    if (contentsStage >= LevelSelectScreen.StageContents.Count)
                    {
                        return;
                    }

                    LevelSelectScreen.StageContents[contentsStage]
                        .LevelEntrys[EntryIndex]
                        .PlayEffect
                        .OnNext(new PlayEffectCommand());
                    LevelSelectScreen.StageContents[contentsStage].LevelEntrys[EntryIndex++].LevelStatus
                        = 3;
                    // Each stage holds 30 entries, so the cursor rolls over to entry 0 of the next
                    // stage.
                    if (EntryIndex >= 30)
                    {
                        EntryIndex = 0;
                        contentsStage++;
                    }

                    currentValue++;
                });
            });
        }

        /// <summary>
        /// Advances the same cursor as OpenRangeLevelEntryEffect and sets status 3, but opens up to
        /// count entries at once in one callback, with no effect. The loop condition stops it at
        /// the last stage.
        /// </summary>
        void OpenRangeLevelEntryEffectNoTimer(float timer, int count)
        {
            Observable.Timer(TimeSpan.FromSeconds(timer)).Subscribe(_ =>
            {
                for (int i = 0; i < count && contentsStage < LevelSelectScreen.StageContents.Count; i++)
                {
                    LevelSelectScreen.StageContents[contentsStage].LevelEntrys[EntryIndex++].LevelStatus
                        = 3;
                    if (EntryIndex >= 30)
                    {
                        EntryIndex = 0;
                        contentsStage++;
                    }

                    currentValue++;
                }
            });
        }

        [ContextMenu("展示开启效果")]
        public void OpenLevelEntryEffect(float TotalTime)
        {
            // Example: CurrentLevelId 45 gives EntryIndex 15, contentsStage 1 and currentValue 44;
            // with 4 stages, max = 120 - 45 = 75 entries left.
            EntryIndex = LevelSelectScreen.CurrentLevelId % 30;
            contentsStage = LevelSelectScreen.CurrentLevelId / 30;
            currentValue = LevelSelectScreen.CurrentLevelId - 1;
            max = 30 * LevelSelectScreen.TotalStageCount - LevelSelectScreen.CurrentLevelId;
            // Up to 35 remaining entries are all animated one by one. Otherwise 10 are animated
            // (1.4 s at 0.14), max - 30 are opened silently at 1.5 s, and the last 20 are animated
            // from timer. For 75 that is 10 + 45 + 20 = 75.
            if (max <= 35)
            {
                OpenRangeLevelEntryEffect(0, this.max, intervalTimeSlow);
            }
            else
            {
                OpenRangeLevelEntryEffect(0, 10, intervalTimeSlow);
                OpenRangeLevelEntryEffectNoTimer(0.1f + intervalTimeSlow * 10, max - 30);
                // The last batch starts no earlier than 1.55 s, just after the silent batch at 1.5
                // s. With TotalTime 3: max(3 - 2.8, 1.55) = 1.55.
                float timer = Mathf.Max(TotalTime - intervalTimeSlow * 20, intervalTimeSlow * 10 + 0.15f);
                OpenRangeLevelEntryEffect(timer, 20, intervalTimeSlow);
            }
        }

        [ContextMenu("展示wind效果")]
        public void ShowWindEffect()
        {
            // Input stays blocked until the pan tween below completes.
            LevelSelectScreen.CanReceiveRaycasts = false;
            LevelSelectScreen.ExecuteGetCurrentLevelPosition();
            // _Progress rises 0 to 0.4 in 0.5 s. Then value runs 0 to MapWinTime - 0.5 at one unit
            // per second, and value % 0.2 makes _Progress saw between 0.4 and 0.6 every 0.2 s.
            DG.Tweening.DOTween.To(value =>
            {
                mapEffect.WindMaterial.SetFloat("_Progress", value);
            },
                 0, 0.4f, 0.5f).OnComplete(() =>
                 {
                     DG.Tweening.DOTween.To(value =>
                        {
                            float v = 0.4f + value % 0.2f;
                            mapEffect.WindMaterial.SetFloat("_Progress", v);
                        },
                     0, MapWinTime - 0.5f, MapWinTime - 0.5f);
                 });

            // The pan always starts from x 0 and ends at the far edge, -(4350 * stages - canvas
            // width). For example, 4 stages on a 1920 canvas give -15480.
            MapContainer.anchoredPosition = new Vector2(0, 0);
            mapEffect.mapEffectState = MapEffect.Wind;
            System.Random ran = new System.Random();
            float maxRange = ImagePosition * (LevelSelectScreen.TotalStageCount) - MapCanvas.sizeDelta.x;
            MapContainer.DOLocalMoveX(-maxRange, MapWinTime).SetEase(Ease.InOutExpo).OnUpdate(() =>
            {
                // A fresh random _Random in [0, 0.99] on every tween update makes the shader
                // flicker.
                mapEffect.WindMaterial.SetFloat("_Random", ran.Next(0, 100) / 100.0f);
            }).OnComplete(() =>
            {
                LevelSelectScreen.CanReceiveRaycasts = true;
            });

            //timer
            Observable.Timer(TimeSpan.FromSeconds(MapWinTime - 0.5)).Subscribe(_ =>
            {
                float progress = mapEffect.WindMaterial.GetFloat("_Progress");
                DG.Tweening.DOTween.To(value =>
                {
                    mapEffect.WindMaterial.SetFloat("_Progress", value);
                },
                  progress, 1, 0.5f).OnComplete(() =>
                  {
                      mapEffect.mapEffectState = MapEffect.Close;
                  });
            });
        }

        public override void Bind()
        {
            base.Bind();

            // Looks the raycaster up by scene path, so the MapCanvas object must exist when Bind
            // runs.
            mapRaycaster = GameObject.Find("_MapSceneRoot/MapCanvas").GetComponent<GraphicRaycaster>();
            LevelSelectScreen.tiiService.On_TiiSectionBegin += SetMapForTII;
            // Of the section ends, only this id re-enables the map raycaster; SetMapForTII handles
            // section starts.
            LevelSelectScreen.tiiService.On_TiiSectionEnd += (string id) =>
            {
                switch(id)
                {
                        case "ts1ex-5.starttip":
                            mapRaycaster.enabled = true;
                            
                            break;
                }
            };
            // Every CanReceiveRaycasts change is mirrored to the screen's canvas group; this is
            // how the effects and pans block input.
            LevelSelectScreen.CanReceiveRaycastsProp.Subscribe(b =>
            {
                LevelSelectCanvasGroup.blocksRaycasts = b;
            });
        }

        /// <summary>
        /// Instantiates under StoryNode, which AfterBind takes from stage 0's content, so this must
        /// run after that loop.
        /// </summary>
        void AddStoryButton()
        {
            GameObject asset = AssetBundleManager.GetAssetByType(AssetBundleName.guicanvas, "StoryButton", typeof(GameObject), "Artworks") as GameObject;
            GameObject go = Instantiate(asset, StoryNode) as GameObject;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            UIExpandTool.AddLocalize(go.transform);
            StoryButton = go.GetComponent<Button>();
            this.BindButtonToHandler(StoryButton, () =>
            {
                LevelSelectScreen.ExecuteEnterStoryCmd();
            });
        }

        /// <summary>
        /// Same as AddStoryButton but under TutorialNode and scaled by 1.3; the handler enters the
        /// tutorial.
        /// </summary>
        void AddTutorialButton()
        {
            GameObject asset = AssetBundleManager.GetAssetByType(AssetBundleName.guicanvas, "TutorialButton", typeof(GameObject), "Artworks") as GameObject;
            GameObject go = Instantiate(asset, TutorialNode) as GameObject;
            go.transform.localScale = new Vector3(1.3f, 1.3f, 1);
            go.transform.localPosition = Vector3.zero;
            UIExpandTool.AddLocalize(go.transform);
            Button btn = go.GetComponent<Button>();
            this.BindButtonToHandler(btn, () =>
            {
                LevelSelectScreen.ExecuteEnterTutorialCmd();
            });
        }

        public override void AfterBind()
        {
            base.AfterBind();
            // The stage list is requested before any map streaming or stage content setup.
            LevelSelectScreen.AddAllStage.OnNext(new AddAllStageCommand());
            UpdateMapAtStart();
            // Per-frame map-image streaming and clamp switching stay subscribed for the view's
            // lifetime.
            UpdateAsObservable().Subscribe(_ =>
            {
                DynamicUpdateLevelContainer();
                LockScrollLeft();
            });
            // Both pools are looked up by name and must be registered with PoolManager before
            // AfterBind.
            spawnPool = PoolManager.Pools["MapPool"];
            levelEntryPool = PoolManager.Pools["LevelEntryPool"];

            MapItemPrefab = AssetBundleManager.GetAssetByType(AssetBundleName.guicanvas, "MapItem1", typeof(GameObject), "Artworks") as GameObject;
            // For each stage, instantiates StageContent{i} at x = 4350 * i and appends its node
            // children to Nodes. Nodes stays in stage order, and UpdateCharacterPositionExecuted
            // indexes it as stage * 30 + node.
            for (int i = 0; i < LevelSelectScreen.TotalStageCount; i++)
            {
                GameObject obj = AssetBundleManager.GetAssetByType(AssetBundleName.guicanvas, "StageContent" + i, typeof(GameObject), "Artworks") as GameObject;
                GameObject stageObj = Instantiate(obj, StageContainer) as GameObject;
                stageObj.transform.localScale = Vector3.one;
                RectTransform rectTran = stageObj.GetComponent<RectTransform>();
                rectTran.localScale = Vector3.one;
                rectTran.localPosition = new Vector3(ImagePosition * i, 0, 0);
                Transform node = rectTran.FindChild("Nodes");
                stageSkinNodes.Add(rectTran.FindChild("SkinNode"));
                for (int j = 0; j < node.childCount; j++)
                {
                    Nodes.Add(node.GetChild(j));
                }

                if (i == 0)
                {
                    StoryNode = rectTran.FindChild("StoryNode");
                    TutorialNode = rectTran.FindChild("TutorialNode");
                }
            }
            // Keeps the second camera's orthographic size equal to the map camera's, so both
            // render at the same scale.
            StageSnailCamera.orthographicSize = MapCamera.orthographicSize;

            LevelSelectScroll.onValueChanged.AddListener(vec =>
            {
                SetMapIndex();
            });
            DragLimit limit = LevelSelectScroll.gameObject.AddComponent<DragLimit>();
            // Snaps back when dragged more than 400 past the right end. Example: width 18356 (4
            // stages plus 956) on a 1920 canvas gives a limit of 18356 - 1920 - 400 = 16836, so x
            // < -16836 snaps to -16836.
            limit.OnDragAction = () =>
            {
                Vector2 vec = MapContainer.anchoredPosition;
                if (vec.x < -MapContainer.sizeDelta.x + MapCanvas.sizeDelta.x - 400)
                {
                    MapContainer.anchoredPosition = new Vector2(-MapContainer.sizeDelta.x - 400 + MapCanvas.sizeDelta.x, MapContainer.anchoredPosition.y);
                }

                // With two or more touches the container returns to its last one-finger position,
                // so multi-touch cannot move the map.
                if (Input.touchCount > 1)
                {
                    MapContainer.anchoredPosition = lastMapContainerPos;
                }
                else
                {
                    lastMapContainerPos = MapContainer.anchoredPosition;
                }
            };

            // Records the starting position so the first multi-touch frame of a drag has a
            // position to revert to.
            limit.OnBeginDragAction = () =>
            {
                lastMapContainerPos = MapContainer.anchoredPosition;
            };

            //not get completed
            NoGC_Normal = AssetBundleManager.GetAssetByType(AssetBundleName.guiimages,
                "General-Checkpoint_O", typeof(Sprite), "default") as Sprite;
            // The checkpoint sprites are loaded once here and handed to every LevelEntryView in
            // CurrentUseLevelEntryArrayCreateView.
            NoGC_pressed = AssetBundleManager.GetAssetByType(AssetBundleName.guiimages,
                "General-Checkpoint_D", typeof(Sprite), "default") as Sprite;

            GC_Normal = AssetBundleManager.GetAssetByType(AssetBundleName.guiimages,
                "General-Checkpoint_Green_Normal", typeof(Sprite), "default") as Sprite;
            GC_pressed = AssetBundleManager.GetAssetByType(AssetBundleName.guiimages,
                "General-Checkpoint_Green_Pressed", typeof(Sprite), "default") as Sprite;
            disable = AssetBundleManager.GetAssetByType(AssetBundleName.guiimages,
                "General-Checkpoint_C", typeof(Sprite), "default") as Sprite;

            Blue_Normal = AssetBundleManager.GetAssetByType(AssetBundleName.guiimages,
                "General-Checkpoint_Blue_Normal", typeof(Sprite), "default") as Sprite;
            Blue_Pressed = AssetBundleManager.GetAssetByType(AssetBundleName.guiimages,
                "General-Checkpoint_Blue_Pressed", typeof(Sprite), "default") as Sprite;
            // Called last, because StoryNode and TutorialNode are only set inside the stage loop.
            AddStoryButton();
            AddTutorialButton();
        }

        public void SetMapEffect(int CurrentStage)
        {
            // A nonzero UnLockStageIndex from user data overrides the CurrentStage argument.
            if (DataService.instance.UserCommonInfo.UnLockStageIndex != 0)
            {
                CurrentStage = DataService.instance.UserCommonInfo.UnLockStageIndex;
            }
            // Only the Gray state drives the shader offset; other states leave the material
            // untouched.
            if(mapEffect.enabled && mapEffect.mapEffectState == MapEffect.Gray)
            {
                if (DataService.instance.UserCommonInfo.UnLockStageIndex != 0)
                {
                    CurrentStage = DataService.instance.UserCommonInfo.UnLockStageIndex;
                }

                float offset = MapContainer.anchoredPosition.x;
                float v = 0;

                if (CurrentStage == LevelSelectScreen.TotalStageCount )
                {
                    v = 1.5f;
                }
                else
                {
                    // Position of the stage's left edge on screen, as a fraction of canvas width,
                    // clamped to [-0.5, 1.5]. Stage 1 at x -3500 on a 1920 canvas gives (4350 -
                    // 3500) / 1920 ≈ 0.44; stage 2 at x -5000 gives about 1.93, clamped to 1.5.
                    v = (ImagePosition * CurrentStage + MapContainer.anchoredPosition.x) / MapCanvas.sizeDelta.x;
                    v = v <= -0.5f ? -0.5f : v;
                    v = v >= 1.5f ? 1.5f : v;
                }

                if (v != MapCurrentOffset)
                {
                    mapEffect.CurMaterial.SetFloat("_Z", v);
                    // The sign of _K alternates with stage parity: odd stages get 15.9 and even
                    // stages get -15.9.
                    int sigh = CurrentStage % 2 != 0 ? 1 : -1;
                    mapEffect.CurMaterial.SetFloat("_K", 15.9f * sigh);
                }
            }
        }

        /// <summary>
        /// Creates the character marker, sets its skin from the skin table entry for
        /// CharacterSkinId, sizes the map and pans to the marker before the start menu is shown.
        /// </summary>
        public void AddCharacterAddGameStart()
        {
            GameObject obj = AssetBundleManager.GetAssetByType(AssetBundleName.guicanvas, "Character_Map", typeof(GameObject), "default") as GameObject;
            character = GameObject.Instantiate(obj).transform;
            character.SetParent(CharacterContent.transform);

            CharacterSkinImage = character.FindChild("Image/Image").GetComponent<Image>();
            CharacterSkinImage.sprite = AssetBundleManager.GetAssetByType(AssetBundleName.guiimages,
                "GameHudScreenPanel-MapCharacter-" + DataService.instance.GeneralInfo.SnailSkinTable[LevelSelectScreen.CharacterSkinId.ToString()]["file_name_ui_map"].Value<string>(), typeof(Sprite), "Artworks") as Sprite;

            character.localScale = Vector3.one;

            // Width = 4350 * stages + 956; the scroll limits in SetMapContainerPos and the drag
            // snap depend on it.
            MapContainer.sizeDelta = new Vector2(ImagePosition * LevelSelectScreen.TotalStageCount + MapEndWigth, MapContainer.sizeDelta.y);
            character.localPosition = LevelSelectScreen.CharacterPosition;
            SetMapContainerPos(() =>
            {
                MenuService.Instance.ShowMenuUIAtGameStart();
            });

            // Forced so ExecuteSetCurrentMap runs even when the computed index is unchanged.
            SetMapIndex(true);

        }

        public void SetMapContainerPos(DG.Tweening.TweenCallback OnComplete = null)
        {
            // Jumps to x 0, then targets x = canvas/2 - character x to centre the marker, clamped
            // to [-(width - canvas), 0]. Example: canvas 1920 and character at 6000 give -5040.
            MapContainer.anchoredPosition = new Vector2(0, 0);
            float x = MapCanvas.sizeDelta.x / 2 - character.localPosition.x;
            if (x > 0)
            {
                x = 0;
            }

            if (x < -(MapContainer.sizeDelta.x - MapCanvas.sizeDelta.x))
            {
                x = -(MapContainer.sizeDelta.x - MapCanvas.sizeDelta.x);
            }

            LevelSelectScreen.CanReceiveRaycasts = false;
            // After 0.5 s the pan lasts CurrentLevelId / 120 * 2.5 s (level 48 takes 1 s, level
            // 120 takes 2.5 s); input is blocked until OnComplete.
            Observable.Timer(global::System.TimeSpan.FromSeconds(0.5)).Subscribe(l =>
            {
                float t = LevelSelectScreen.CurrentLevelId / 120f * 2.5f;
                MapContainer.DOLocalMoveX(x, t).SetEase(Ease.OutSine).OnComplete(() =>
                    {
                        LevelSelectScreen.CanReceiveRaycasts = true;
                        if (OnComplete != null)
                        {
                            OnComplete();
                        }
                    }
                );
            });
        }

        public void FixedMapToCurrentLevel(bool enable)
        {
            // Same centring as SetMapContainerPos but applied instantly. The lower bound leaves
            // out MapEndWigth: 4350 * stages - canvas width.
            float v = MapCanvas.sizeDelta.x / 2 - character.localPosition.x;
            v = v > 0 ? 0 : v;
            float maxV = ImagePosition * LevelSelectScreen.TotalStageCount - MapCanvas.sizeDelta.x;

            v = v < -maxV ? -maxV : v;
            MapContainer.anchoredPosition = new Vector2(v, MapContainer.anchoredPosition.y);
            // Passing true freezes manual scrolling; the map index is refreshed 0.1 s later.
            LevelSelectScroll.enabled = !enable;
            Observable.Timer(global::System.TimeSpan.FromSeconds(0.1)).Subscribe(_ =>
            {
                SetMapIndex();
            });
        }

        /// <summary>
        /// 为主菜单地图的装饰物添加Move组件
        /// </summary>
        /// <param name="index">地图位置，和LevelSelect的地图index一致</param>
        /// <param name="decorateContent">包含所有装饰物的空物体</param>
        public void AddDecorateMove(int index, Transform decorateContent)
        {
            if (!decorateContent)
            {
                return;
            }
            MapDecorateMove move = decorateContent.gameObject.AddComponent<MapDecorateMove>();
            move.MapContentRect = MapContainer;
            // Content_X is the stage centre less half the canvas: (4350 - canvasWidth) / 2 + index
            // * 4350. Index 2 on a 1920 canvas gives 1215 + 8700 = 9915.
            move.Content_X = (ImagePosition - MapCanvas.sizeDelta.x) / 2 + index * ImagePosition;
        }

        public void UpdateMapAtStart()
        {
        }

        /// <summary>
        /// Despawns every loaded image more than one stage from index and drops its key. Keys still
        /// loading (null) are kept, and removals are collected first because a dictionary cannot
        /// change while it is being enumerated.
        /// </summary>
        public void RemoveMapImage(int index)
        {
            foreach (var item in MapDic.Keys)
            {
                if ((item < index - 1 || item > index + 1) && MapDic[item] != null)
                {
                    spawnPool.Despawn(MapDic[item].transform);
                    indexList.Add(item);
                }
            }

            for (int i = 0; i < indexList.Count; i++)
            {
                MapDic.Remove(indexList[i]);
            }
            indexList.Clear();
        }

        public void LockScrollLeft()
        {
            Vector2 vec = MapContainer.anchoredPosition;
            // Clamped scrolling on the left half of the container and elastic on the right half.
            // An 18356-wide container switches at x = -9178.
            if (vec.x > -(MapContainer.sizeDelta.x / 2))
            {
                if (LevelSelectScroll.movementType != ScrollRect.MovementType.Clamped)
                {
                    LevelSelectScroll.movementType = ScrollRect.MovementType.Clamped;
                }
            }
            else
            {
                if (LevelSelectScroll.movementType != ScrollRect.MovementType.Elastic)
                {
                    LevelSelectScroll.movementType = ScrollRect.MovementType.Elastic;
                }
            }
        }

        public void DynamicUpdateLevelContainer()
        {
            Vector2 vec = MapContainer.anchoredPosition;
            // Streaming runs only after the container has moved 10 or more units since the last
            // pass.
            if (Math.Abs(vec.x - MapAnchoredPosX) < 10)
            {
                return;
            }
            MapAnchoredPosX = MapContainer.anchoredPosition.x;
            pox = Mathf.Abs(MapContainer.anchoredPosition.x / MapContainer.localScale.x);

            // Stage under the left edge: |x| / scale / 4350 truncated. x -9000 at scale 1 gives 2,
            // so stages 2, 3 and 1 are loaded.
            index = (int)(pox / ImagePosition);

            Load_Map(index);

            // Cleanup runs only when a neighbour load actually starts, not on every pass.
            if (Load_Map(index + 1))
            {
                RemoveMapImage(index);
            }

            if (Load_Map(index - 1))
            {
                RemoveMapImage(index);
            }
        }

        /// <summary>
        /// Returns true only when it starts a new load. An index already present or pending, or
        /// outside [0, TotalStageCount), returns false. The last stage also starts the MapEnd load.
        /// </summary>
        public bool Load_Map(int index)
        {

            if (MapDic.Keys.Contains(index))
            {
                return false;
            }

            if (index < 0 || index >= LevelSelectScreen.TotalStageCount)
            {
                return false;
            }

            if (index == LevelSelectScreen.TotalStageCount - 1)
            {

                StartCoroutine("SyncLoad_MapEnd");
            }

            StartCoroutine("SyncLoad_Map", index);
            return true;
        }

        public IEnumerator SyncLoad_MapEnd()
        {
            // Reserves key -1 before the wait; yielding a non-instruction object resumes the
            // coroutine next frame.
            MapDic.Add(-1, null);
            GameObject request = AssetBundleManager.GetAssetByType(AssetBundleName.guicanvas, "MapEnd", typeof(GameObject), "Artworks") as GameObject;
            yield return request;

            GameObject obj = spawnPool.Spawn(request, ImageContent).gameObject;

            UIExpandTool.AddLocalize(obj.transform);

            RectTransform ret = obj.GetComponent<RectTransform>();
            ret.transform.SetAsLastSibling();

            ret.localScale = Vector3.one;
            ret.offsetMin = new Vector2(ret.offsetMin.x, 0);
            ret.offsetMax = new Vector2(ret.offsetMax.x, 0);
            ret.anchoredPosition3D = new Vector3(-MapEndWigth, 0, 0);

            // Keeps the spawned end image only if its key survived the wait; otherwise it goes
            // back to the pool.
            if (MapDic.ContainsKey(-1))
            {
                MapDic[-1] = obj;
            }
            else
            {
                spawnPool.Despawn(obj.transform);
            }
        }

        public IEnumerator SyncLoad_Map(int count)
        {
            // The null reservation makes Load_Map report this index as present, so no second load
            // starts while this one waits.
            MapDic.Add(count, null);

            GameObject request = AssetBundleManager.GetAssetByType(AssetBundleName.guicanvas, "MapImage" + count, typeof(GameObject), "Artworks") as GameObject;
            yield return request;

            GameObject obj = spawnPool.Spawn(request, ImageContent).gameObject;
            // Pooled instances may come back with a MapDecorateMove already on them; a second one
            // is added only when none exists.
            if (!obj.GetComponentInChildren<MapDecorateMove>())
            {
                AddDecorateMove(count, obj.transform.FindChild("MapDecorate/Decorate"));
            }

            RectTransform ret = obj.GetComponent<RectTransform>();
            ret.localScale = Vector3.one;
            // Placed at x = 4350 * count; sibling index count keeps the draw order matching stage
            // order.
            ret.localPosition = new Vector3(ImagePosition * count, 0, 0);
            ret.SetSiblingIndex(count);

            ret.sizeDelta = new Vector2(ImageWidth, 0);

            if (MapDic.ContainsKey(count))
            {
                MapDic[count] = obj;
            }
            else
            {
                spawnPool.Despawn(obj.transform);
            }

            // The switch array is created lazily with one slot per stage and filled as each image
            // loads.
            if (AnimaVisibleSwitchAndPatVisibleSwitchs == null)
            {
                AnimaVisibleSwitchAndPatVisibleSwitchs = new AnimaVisibleSwitchAndPatVisibleSwitch[LevelSelectScreen.TotalStageCount];
            }
            AnimaVisibleSwitchAndPatVisibleSwitchs[count] = new AnimaVisibleSwitchAndPatVisibleSwitch();
            AnimaVisibleSwitchAndPatVisibleSwitchs[count].animaVisibles = obj.transform.transform.GetComponentsInChildren<AnimaVisibleSwitch>();
            PatVisibleSwitch[] patVisibleSwitchs = obj.transform.transform.GetComponentsInChildren<PatVisibleSwitch>();
            AnimaVisibleSwitchAndPatVisibleSwitchs[count].patVisibles = new GameObject[patVisibleSwitchs.Length];
            for (int i = 0; i < patVisibleSwitchs.Length; i++)
            {
                AnimaVisibleSwitchAndPatVisibleSwitchs[count].patVisibles[i] = patVisibleSwitchs[i].gameObject;
            }
          
            // Stages beyond CurrentStage get their switches set to true; CurrentStageChanged
            // resets all loaded slots later.
            if(count> LevelSelectScreen.CurrentStage)
            {
                AnimaVisibleSwitchAndPatVisibleSwitchs[count].SetAnimaVisibleSwitchAndPatVisibleSwitch(true);
            }
        }

        public override uFrame.MVVM.ViewBase StageContentsCreateView(uFrame.MVVM.ViewModel viewModel)
        {
            StageContentViewModel vm = viewModel as StageContentViewModel;
            // The stage content prefab is chosen by the view model's StageNumber.
            return AssetBundleManager.GetAssetsWithView<StageContentView>(AssetBundleName.guicanvas, "StageContent" + vm.StageNumber, viewModel, false);
        }

        private CanvasGroup LevelSelectCanvasGroup
        {
            get
            {
                // The CanvasGroup is cached on first use from ScreenUIContainer.
                if (levelSelectCanvasGroup == null)
                {
                    levelSelectCanvasGroup = ScreenUIContainer.GetComponent<CanvasGroup>();
                }

                return levelSelectCanvasGroup;
            }
        }

        private void ActivePartucalRender(bool active)
        {
            if (active)
            {
                // The count is captured first because each pass removes the head of the list; the
                // list ends up empty.
                int count = OpenedParticals.Count;
                for (int i = 0; i < count; i++)
                {
                    OpenedParticals[0].enabled = true;
                    OpenedParticals.RemoveAt(0);
                }
            }
            else
            {
                // Only renderers that were enabled are recorded, so re-enabling later restores
                // exactly those.
                var particles = ScreenUIContainer.transform.GetComponentsInChildren<ParticleSystemRenderer>();
                for (int i = 0; i < particles.Length; i++)
                {
                    if (particles[i].enabled)
                    {
                        OpenedParticals.Add(particles[i]);
                        particles[i].enabled = false;
                    }
                }
            }
        }

        public override void IsActiveChanged(bool arg1)
        {
            base.IsActiveChanged(arg1);

            if (arg1)
            {
                LevelSelectScreen.ExecuteUpdateAllStage();
                LevelSelectScreen.ExecuteUpdateAllStageSkinItem();
                // Setting the flag to true triggers IsCharacterAnimPlayChanged, which requests the
                // current level position.
                LevelSelectScreen.IsCharacterAnimPlay = true;
            }
            else
            {
                mapEffect.mapEffectState = MapEffect.Close;
            }
        }

        public override void IsCharacterAnimPlayChanged(bool arg1)
        {
            if (arg1)
            {
                // The flag is reset at once so the next true assignment fires again; without a
                // character, the position request is skipped.
                LevelSelectScreen.IsCharacterAnimPlay = false;

                if (character == null)
                {
                    return;
                }

                LevelSelectScreen.ExecuteGetCurrentLevelPosition();
            }
        }

        public override void CharacterPositionChanged(Vector3 arg1)
        {
            // The first non-zero position creates the marker, which also pans the map. Zero
            // positions are ignored until then, and later changes just move the marker.
            if (character == null)
            {
                if (arg1 != Vector3.zero)
                {
                    AddCharacterAddGameStart();
                }
            }
            else
            {
                character.localPosition = LevelSelectScreen.CharacterPosition;
            }
        }

        public override void UpdateCharacterPositionExecuted(UpdateCharacterPositionCommand command)
        {
            Vector3 vec = Vector3.zero;
            // NodeIndex -1 places the marker on the tutorial node.
            if (command.Argument.NodeIndex == -1)
            {
                vec = TutorialNode.transform.localPosition;
            }
            else
            {
                // Node positions are local to their stage, so stage * 4350 is added. Stage 1 node
                // 5 uses Nodes[35] with x shifted by 4350. Setting CharacterPosition then fires
                // CharacterPositionChanged.
                vec = Nodes[command.Argument.NodeIndex + command.Argument.StageIndex * 30].transform.localPosition;
                CurrentNode = Nodes[command.Argument.NodeIndex + command.Argument.StageIndex * 30];
                vec.x = vec.x + command.Argument.StageIndex * ImagePosition;
            }

            LevelSelectScreen.CharacterPosition = vec;
        }

        public override void CharacterSkinIdChanged(int arg1)
        {
            // Before the marker exists the change is ignored; AddCharacterAddGameStart reads the
            // current skin id when it runs.
            if (CharacterSkinImage == null)
            {
                return;
            }
            CharacterSkinImage.sprite = AssetBundleManager.GetAssetByType(AssetBundleName.guiimages,
                "GameHudScreenPanel-MapCharacter-" + DataService.instance.GeneralInfo.SnailSkinTable[arg1.ToString()]["file_name_ui_map"].Value<string>(), typeof(Sprite), "Artworks") as Sprite;
        }

        public override void ResetLevelSelectScreenCmdExecuted(ResetLevelSelectScreenCmdCommand command)
        {
            // Expects a marker to exist. Clearing it lets the next CharacterPositionChanged create
            // a fresh one.
            Destroy(character.gameObject);
            character = null;
            LevelSelectScreen.ExecuteUpdateAllStage();
            LevelSelectScreen.ExecuteUpdateAllStageSkinItem();
            LevelSelectScreen.ExecuteGetCurrentLevelPosition();
            SetMapContainerPos();
        }

        /// <summary>
        /// Tutorial section starts switch map clicks (raycaster) and scrolling on or off; ids not
        /// listed change nothing.
        /// </summary>
        void SetMapForTII(string id)
        {
            switch (id)
            {
                case "ts1-start":
                case "ts1ex-0.ts1finish":
                    print("map响应ts1");
                    mapRaycaster.enabled = false;
                    break;
                case "ts1ex-6.selectfinger":
                        print("map响应ts1");
                        
                        mapRaycaster.enabled = true;
                        LevelSelectScroll.enabled = false;
                    break;
                case "ts2-finish":
                    mapRaycaster.enabled = false;
                    break;          
                case "t3.ts1-1.selectfinger":
                    LevelSelectScroll.enabled = false;
                    break;
                case "t3.ts1-2.startscreen":
                    LevelSelectScroll.enabled = true;
                    break;
                default:
                    break;
            }
        }

        public void SetMapIndex(bool mustInvoke=false)
        {
            // About 30 level slots per stage width, shifted back 7 and clamped to [0,
            // StageInfoList.Count - 30]. x -4350 gives 30 - 7 = 23; with 120 infos the largest
            // index is 90.
            int index = (int)(Math.Abs(MapContainer.anchoredPosition.x) / ImagePosition * 30);
            index -= 7;

            if (index > DataService.instance.StageInfoList.Count - 30)
            {
                index = DataService.instance.StageInfoList.Count - 30;
            }

            if (index < 0)
            {
                index = 0;
            }
            if (LevelSelectScreen.CurrentMapIndex != index || mustInvoke)
            {
                LevelSelectScreen.ExecuteSetCurrentMap(index);
            }
        }

        public override void UpdateAllStageExecuted(UpdateAllStageCommand command)
        {
            // Without the GC prop the map turns gray. The previous per-frame subscription is
            // disposed before a new one starts, so at most one runs; DisposeWhenChanged ties it to
            // IsActiveProperty.
            if (!LevelSelectScreen.IsUsingGCProp)
            {
                mapEffect.mapEffectState = MapEffect.Gray;
                if (id != null)
                {
                    id.Dispose();
                }
                id = UpdateAsObservable().Subscribe(_ =>
                {
                    SetMapEffect(LevelSelectScreen.CurrentStageId + 1);
                    SetMapIndex();
                }).DisposeWhenChanged(LevelSelectScreen.IsActiveProperty, true);
            }
            else
            {
                mapEffect.mapEffectState = MapEffect.Close;
            }
            SetMapIndex(true);
        }

        public override void ShowExploreEffectCmdExecuted(ShowExploreEffectCmdCommand command)
        {
            ShowWindEffect();
        }

        public override ViewBase CurrentUseLevelEntryArrayCreateView(ViewModel viewModel)
        {
            LevelEntryViewModel vm = viewModel as LevelEntryViewModel;
            // Entries come from the LevelEntryPool and return to it in
            // CurrentUseLevelEntryArrayRemoved.
            var withView = levelEntryPool.Spawn(MapItemPrefab).gameObject;
            var view = withView.EnsureComponent<LevelEntryView>();
            view.Blue_Normal = Blue_Normal;
            view.Blue_Pressed = Blue_Pressed;
            view.disable = disable;
            view.GC_pressed = GC_pressed;
            view.GC_Normal = GC_Normal;
            view.NoGC_pressed = NoGC_pressed;
            view.NoGC_Normal = NoGC_Normal;

            // The view model is attached silently before SetupBindings, so the bindings start
            // against it.
            view.SetViewModelObjectSilently(viewModel);
            view.Nodes = Nodes;
            view.SetupBindings();
            view.Parent = StageContainer;

            return view;
        }

        public override void CurrentUseLevelEntryArrayAdded(ViewBase view)
        {
        }

        public override void CurrentUseLevelEntryArrayRemoved(ViewBase view)
        {
            levelEntryPool.Despawn(view.transform);
        }

        public override ViewBase StageSkinItemCollectionCreateView(ViewModel viewModel)
        {
            StageSkinItemViewModel vm = viewModel as StageSkinItemViewModel;
            // A new empty GameObject is built for every skin item; StageSkinItemCollectionAdded
            // then parents it.
            GameObject obj = new GameObject("StageItem");
            StageSkinItem view = obj.EnsureComponent<StageSkinItem>();
            view.SetViewModelObjectSilently(viewModel);
            view.SetIdentifierSilently(view.Identifier);
            view.SetupBindings();
            return view;
        }

        public override void StageSkinItemCollectionAdded(ViewBase view)
        {
            StageSkinItemViewModel vm = view.GetViewModel<StageSkinItemViewModel>();
            StageSkinItem skinView = view as StageSkinItem;

            // StageNum is 1-based: stage 1 goes under stageSkinNodes[0].
            skinView.ContainerParent = stageSkinNodes[vm.StageNum - 1];

            view.transform.localScale = Vector3.one;
            view.transform.localPosition = Vector3.zero;
        }

        public void ShowOpenNewStageEffect(int OpenStage)
        {
            LevelSelectScreen.CanReceiveRaycasts = false;
            LevelSelectScreen.ExecuteGetCurrentLevelPosition();
            System.Random ran = new System.Random();

            // Pans to the opened stage's left edge in 0.5 s, then runs wind progress 0 to 2 over 2
            // s. After that, input is restored, the map returns to gray and the skin items
            // refresh.
            MapContainer.DOLocalMoveX(-OpenStage * ImagePosition, 0.5f).OnComplete(() =>
            {

                DG.Tweening.DOTween.To(value =>
                {
                    mapEffect.WindMaterial.SetFloat("_Progress", value);
                    mapEffect.WindMaterial.SetFloat("_Random", ran.Next(0, 100) / 100.0f);
                },
                 0, 2f, 2f).OnComplete(() =>
                 {
                     LevelSelectScreen.CanReceiveRaycasts = true;
                     mapEffect.mapEffectState = MapEffect.Gray;
                     LevelSelectScreen.ExecuteUpdateAllStageSkinItem();
                 });
            });
            // The Wind state is set at once, before the pan finishes.
            mapEffect.mapEffectState = MapEffect.Wind;
            float maxRange = ImagePosition * OpenStage - MapCanvas.sizeDelta.x;
        }

        public override void ShowOpenNewStageEffectCmdExecuted(ShowOpenNewStageEffectCmdCommand command)
        {
            ShowOpenNewStageEffect(command.Argument);
        }

        /// <summary>
        /// One slot per stage, filled by SyncLoad_Map; slots stay null until that stage's image has
        /// loaded.
        /// </summary>
        public AnimaVisibleSwitchAndPatVisibleSwitch[] AnimaVisibleSwitchAndPatVisibleSwitchs;
        public Sprite NoGC_Normal;

        public Sprite NoGC_pressed;

        public Sprite GC_Normal;

        public Sprite GC_pressed;
        public Sprite disable;


        public Sprite Blue_Normal;
        public Sprite Blue_Pressed;

        public override void CurrentStageChanged(int arg1)
        {
            base.CurrentStageChanged(arg1);
            // The array is null until the first map image loads, so changes before that are
            // ignored.
            if(AnimaVisibleSwitchAndPatVisibleSwitchs==null)
            {
                return;
            }
            for(int i = 0;i < AnimaVisibleSwitchAndPatVisibleSwitchs.Length;i++)
            {
                // Stages up to arg1 get false and later stages get true; slots still null are
                // skipped.
                if(i<=arg1)
                {
                    if(AnimaVisibleSwitchAndPatVisibleSwitchs[i]!=null)
                    {
                        AnimaVisibleSwitchAndPatVisibleSwitchs[i].SetAnimaVisibleSwitchAndPatVisibleSwitch(false);
                    }
                }
                else
                {
                    if (AnimaVisibleSwitchAndPatVisibleSwitchs[i] != null)
                    {
                        AnimaVisibleSwitchAndPatVisibleSwitchs[i].SetAnimaVisibleSwitchAndPatVisibleSwitch(true);
                    }
                }
            }
        }
    }
}
