/*
 * Loads level definitions from a game-data bundle into the Levels list, preloads the configured
 * asset-bundle and Resources assets, and builds mini-map sketch boards from a level's stored
 * elements. Setup builds two clipping rectangles from the pz_ bounds and starts loading the sketch
 * prefabs. Later, a refresh or designer request event runs InitGDE, which fills Levels, raises
 * initGDE_finished and then runs preload and resPreload in turn. The loading-operation count is
 * lowered through RemoveLoadingOperationsCount events: once per successful InitGDE run unless the
 * refresh request started it, and once per enabled Resources preload entry. CreateSketchBoard
 * needs both the prefabs from InitPrefab and the game data from InitGDE to be ready, and uses
 * MakePZInBox and IsPointInBox to fit zones and togglable pieces to the chosen rectangle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using RenleDor.AEX;
using System.Linq;
using GameDataEditor;
using sylalia;
using uFrame.IOC;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using uFrame.MVVM;
using Object = UnityEngine.Object;


namespace RenleDor.AEX
{
    public partial class LevelLoaderService : LevelLoaderServiceBase
    {
        [Inject("LevelManagerRoot")]
        public LevelManagerViewModel LevelManagerRoot;

        /// <summary>
        /// Searched by LoadLevels for LevelInfo components to add beside the data-driven levels.
        /// </summary>
        public GameObject LevelsContainer;

        [Inject]
        public static LevelLoaderService Instance;

        /// <summary>
        /// Starts false in Setup and turns true at the end of the data step of InitGDE, whether GDE
        /// initialization succeeded or failed; nothing here sets it back to false, so a later load
        /// does not reset it.
        /// </summary>
        public ReactiveProperty<bool> initGDE_finished;

        /// <summary>
        /// Written only by SubmitSelectedLevelIDHandler from the event payload.
        /// </summary>
        public int SelectedLevelID;
        public LevelType SelectedLevelType;

        /// <summary>
        /// Created lazily on first read so callers never get null; InitGDE clears and refills this
        /// same list instance rather than replacing it, so anyone holding a reference sees the new
        /// levels.
        /// </summary>
        public List<LevelInfo> Levels
        {
            get { return _levels ?? (_levels = new List<LevelInfo>()); }
            set { _levels = value; }
        }

        /// <summary>
        /// sketchd prefab
        /// </summary>
        public GameObject sketch_board;
        public GameObject sketch_wood;
        public GameObject sketch_snail;
        public GameObject sketch_star;
        public GameObject sketch_target;
        public GameObject sketch_portal;
        public GameObject sketch_prohibited_zone;
        /// <summary>
        /// Loaded synchronously in Setup, unlike the other sketch prefabs, and used for the two
        /// axis markers of each belt.
        /// </summary>
        private GameObject prefab_Sketch_BeltAxis;

        //PZ
        public double pz_top = 5.3f;
        public double pz_bottom = -5.5f;
        public double pz_left = -9.0f;
        public double pz_right = 9.0f;

        /// <summary>
        /// Edges of the VIDEO box; its top and bottom differ from the first set while its left and
        /// right match at -9 and 9.
        /// </summary>
        public double pz_top_2 = 7.0f;
        public double pz_bottom_2 = -6.0f;
        public double pz_left_2 = -9.0f;
        public double pz_right_2 = 9.0f;

        /// <summary>
        /// Rectangles built once in Setup from the pz_ fields, so changing those fields later
        /// affects IsPointInBox at once but not the clipping in MakePZInBox.
        /// </summary>
        private List<VertexBase> vs_scr;
        private List<VertexBase> vs_scr_2;

        public override void Setup()
        {
            // The base call subscribes the request events, so any of them arriving after Setup
            // reaches the handlers below.
            base.Setup();

            // Corners in the order top-left, bottom-left, bottom-right, top-right; with the
            // defaults this is (-9, 5.3), (-9, -5.5), (9, -5.5), (9, 5.3).
            vs_scr = new List<VertexBase>()
            {
                new Vertex(pz_left, pz_top),
                new Vertex(pz_left, pz_bottom),
                new Vertex(pz_right, pz_bottom),
                new Vertex(pz_right, pz_top)
            };

            vs_scr_2 = new List<VertexBase>()
            {
                new Vertex(pz_left_2, pz_top_2),
                new Vertex(pz_left_2, pz_bottom_2),
                new Vertex(pz_right_2, pz_bottom_2),
                new Vertex(pz_right_2, pz_top_2)
            };

            // Created here so subscribers can attach before any InitGDE run sets it.
            initGDE_finished = new ReactiveProperty<bool>(false);

            prefab_Sketch_BeltAxis = Resources.Load<GameObject>("Sketch_BeltAxis");
            // The sketch prefabs load over several frames; CreateSketchBoard must not run before
            // this coroutine has finished.
            StartCoroutine(InitPrefab());
        }

        private List<LevelInfo> _levels;

        /// <summary>
        /// When true, as set by the refresh request, InitGDE skips lowering the loading-operation
        /// count; the designer request sets it false so the count is lowered once.
        /// </summary>
        private bool LoadOperationFromGameDesignerFlag = false;

        /// <summary>
        /// Coroutine started by name from the refresh and designer handlers; the data step runs
        /// synchronously in the first frame, and only the two preload steps span frames.
        /// </summary>
        private IEnumerator InitGDE()
        {

            // The status string on the view model moves from Loading to either the error text or
            // Server Level Loaded.
            LevelManagerRoot.ServerLevelLoadStatus = "Loading";

            TextAsset levelData = AssetBundleManager.GetAssetByType<TextAsset>("leveldesigndata", "LevelDesignData"
                , "default");

            // On failure Levels keeps its previous contents and no loading operation is removed,
            // but the finished flag and both preloads still follow.
            if (!GameDataEditor.GDEDataManager.Init(levelData, false))
            {
                Debug.LogError("Error initializing!");
                LevelManagerRoot.ServerLevelLoadStatus = "Error Initializing!";
            }
            else
            {
                Dictionary<string, object> dic;

                GDEDataManager.GetAllDataBySchema("LevelScene", out dic);

                // Each LevelScene entry becomes one LevelInfo whose Id is its position in the
                // dictionary's enumeration and whose Title and LevelScene are both the entry key;
                // for keys Level1 and Level2 the ids are 0 and 1.
                List<LevelInfo> levels = new List<LevelInfo>();

                for (int i = 0; i < dic.Count; i++)
                {
                    LevelInfo li = new LevelInfo()
                    {
                        Id = i,
                        Title = dic.ElementAt(i).Key,
                        LevelScene = dic.ElementAt(i).Key,
                    };

                    levels.Add(li);
                }

                // Clear and AddRange keep the same list object; any LevelInfo that LoadLevels
                // added earlier is dropped too.
                Levels.Clear();

                Levels.AddRange(levels);

                Debug.Log("Loading Level Data Done. LevelCount = " + Levels.Count);
                LevelManagerRoot.ServerLevelLoadStatus = "Server Level Loaded";

                if (!LoadOperationFromGameDesignerFlag)
                {
                    Publish(new RemoveLoadingOperationsCount() {OperationsCount = 1});
                }
            }

            initGDE_finished.Value = true;
            
            // preload finishes fully before resPreload starts, because each is awaited in turn.
            yield return StartCoroutine(preload());
            yield return StartCoroutine(resPreload());
        }

        public IEnumerator preload()
        {
            // Replaced on every run, so assets from an earlier run are dropped from the map rather
            // than merged.
            AssetBundleManager.preloadedAssets = new Dictionary<string, UnityEngine.Object>();
            for (int i = 0; i < AssetBundleSettings.Instance.preloadAssets.Count; i++)
            {
                AssetBundlePreloadStruct abps = AssetBundleSettings.Instance.preloadAssets[i];
                // Disabled entries are skipped without any event.
                if (abps.enable)
                {

                    // Only GameObject assets are requested here, keyed below by bundle and asset
                    // name.
                    AssetBundleLoadAssetOperation request = AssetBundleManager.LoadAssetAsync(abps.assetBundleName,
                        abps.assetName, typeof (GameObject), abps.urlId);

                    // A null request ends this whole coroutine, so the remaining entries are not
                    // preloaded; InitGDE then moves on to resPreload.
                    if (request == null)
                    {
                        yield break;
                    }
                    yield return StartCoroutine(request);

                    GameObject go = request.GetAsset<GameObject>();

                    string key = AssetBundleManager.makeAssetPreloadKey(abps.assetBundleName, abps.assetName);

                    // With duplicate entries the first loaded asset is kept and later ones are
                    // discarded.
                    if (!AssetBundleManager.preloadedAssets.ContainsKey(key))
                    {
                        AssetBundleManager.preloadedAssets.Add(key, go);
                    }
                }
            }
        }

        public IEnumerator resPreload()
        {
            // Replaced on every run, like the bundle map.
            AssetBundleManager.resPreloadedAssets = new Dictionary<string, UnityEngine.Object>();
            for (int i = 0; i < AssetBundleSettings.Instance.resPreloadAssets.Count; i++)
            {
                ResourcesPreloadStruct rps = AssetBundleSettings.Instance.resPreloadAssets[i];
                if (rps.enable)
                {
                    // Loads by Resources path; the asset is stored whatever its type.
                    ResourceRequest rr = Resources.LoadAsync(rps.key);
                    yield return rr;

                    // The first entry wins for duplicate keys.
                    if (!AssetBundleManager.resPreloadedAssets.ContainsKey(rps.key))
                    {
                        AssetBundleManager.resPreloadedAssets.Add(rps.key, rr.asset);
                    }
                    
                    // Each enabled entry lowers the loading-operation count by one, even when its
                    // key was already present.
                    Publish(new RemoveLoadingOperationsCount() {OperationsCount = 1});
                }
            }
        }
        
        
        

        /// <summary>
        /// Appends the LevelInfo components on LevelsContainer that are not already in Levels;
        /// Except also drops repeats among the components themselves, so no component is added
        /// twice.
        /// </summary>
        private void LoadLevels()
        {
            IEnumerable<LevelInfo> localLevelInfo = LevelsContainer.GetComponents<LevelInfo>()
                .Except(Levels);
            Levels.AddRange(localLevelInfo);
        }

        public override void SubmitSelectedLevelIDHandler(SubmitSelectedLevelID data)
        {
            base.SubmitSelectedLevelIDHandler(data);

            // The base handler is empty, so storing the payload is the whole effect.
            SelectedLevelID = data.SelectedLevelID;
            SelectedLevelType = data.SelectedLevelType;
        }

        public override void RequestLoadCurrentLevelCommandHandler(RequestLoadCurrentLevelCommand data)
        {
            base.RequestLoadCurrentLevelCommandHandler(data);
            // Turns the event into a LoadCurrentLevel command on the shared root view model; this
            // service does no loading itself.
            LevelManagerRoot.LoadCurrentLevel.OnNext(new LoadCurrentLevelCommand());
        }

        public override void RequestLoadNextLevelCommandHandler(RequestLoadNextLevelCommand data)
        {
            base.RequestLoadNextLevelCommandHandler(data);
            // Same forwarding as above, for the next level.
            LevelManagerRoot.LoadNextLevel.OnNext(new LoadNextLevelCommand());
        }

        public override void RequestRefreshLevelDataCommandHandler(RequestRefreshLevelDataCommand data)
        {
            base.RequestRefreshLevelDataCommandHandler(data);

            // Must be set before the coroutine starts, because InitGDE reads it in the same frame
            // once the data has loaded.
            LoadOperationFromGameDesignerFlag = true;

            // Started by method name, so renaming InitGDE breaks this call at run time rather than
            // at compile time.
            StartCoroutine("InitGDE");
        }

        public override void RequestDesignerLevelDataCommandHandler(RequestDesignerLevelDataCommand data)
        {
            base.RequestDesignerLevelDataCommandHandler(data);
            
            LoadOperationFromGameDesignerFlag = false;
            
            StartCoroutine("InitGDE");
        }

        /// <summary>
        /// Loads the seven sketch prefabs one after another, one yield per load; a missing resource
        /// or a non-GameObject asset leaves that field null.
        /// </summary>
        public IEnumerator InitPrefab()
        {
            ResourceRequest request = Resources.LoadAsync("Sketch_Board");
            yield return request;
            if (request.isDone)
            {
                sketch_board = request.asset as GameObject;
            }

            request = Resources.LoadAsync("Sketch_Wood");
            yield return request;
            if (request.isDone)
            {
                sketch_wood = request.asset as GameObject;
            }

            request = Resources.LoadAsync("Sketch_Snail");
            yield return request;
            if (request.isDone)
            {
                sketch_snail = request.asset as GameObject;
            }

            request = Resources.LoadAsync("Sketch_Star");
            yield return request;
            if (request.isDone)
            {
                sketch_star = request.asset as GameObject;
            }

            request = Resources.LoadAsync("Sketch_Target");
            yield return request;
            if (request.isDone)
            {
                sketch_target = request.asset as GameObject;
            }


            request = Resources.LoadAsync("Sketch_Portal");
            yield return request;
            if (request.isDone)
            {
                sketch_portal = request.asset as GameObject;
            }

            request = Resources.LoadAsync("Sketch_ProhibitedZone");
            yield return request;
            if (request.isDone)
            {
                sketch_prohibited_zone = request.asset as GameObject; 
            }
        }

        /// <summary>
        /// Instantiates a fresh board plus one child sketch per drawable element of the level's
        /// stored LevelScene data, and returns the board to the caller.
        /// </summary>
        public GameObject CreateSketchBoard(string stageId, MiniMapSketchType mst)
        {
            string sid = stageId;
            // Stage ids use lowercase level while the data keys use Level, so level12 becomes
            // Level12; every occurrence is replaced.
            sid = sid.Replace("level", "Level");

            GameObject board = Object.Instantiate(sketch_board);

            GDELevelSceneData parseData;
            // The stage must exist in the loaded game data, so InitGDE must have succeeded before
            // this is called.
            GDEDataManager.DataDictionary.TryGetCustom(sid, out parseData);

            for (int i = 0; i < parseData.Elements.Count; i++)
            {
                GDEElementPropertyData ed = parseData.Elements.ElementAt(i);

                // Tags with no case here, and Wall, Planet and Box, add nothing to the board.
                switch (ed.Tag)
                {
                    // Goals and stars are plain sprites at the element position, enlarged 1.2
                    // times and drawn at order 46.
                    case (int) NavigatorElementType.SnailGoal:
                    {
                        GameObject go = Object.Instantiate(sketch_snail);
                        go.transform.SetParent(board.transform);
                        go.transform.localPosition = ed.Position;
                        go.transform.localScale = Vector3.one * 1.2f;
                        go.GetComponent<SpriteRenderer>().sortingOrder = 46;
                    }
                        break;

                    case (int) NavigatorElementType.LionGoal:
                    {
                        GameObject go = Object.Instantiate(sketch_target);
                        go.transform.SetParent(board.transform);
                        go.transform.localPosition = ed.Position;
                        go.transform.localScale = Vector3.one * 1.2f;
                        go.GetComponent<SpriteRenderer>().sortingOrder = 46;
                    }
                        break;

                    case (int) NavigatorElementType.Star:
                    {
                        GameObject go = Object.Instantiate(sketch_star);
                        go.transform.SetParent(board.transform);
                        go.transform.localPosition = ed.Position;
                        go.transform.localScale = Vector3.one * 1.2f;
                        go.GetComponent<SpriteRenderer>().sortingOrder = 46;
                    }
                        break;

                    case (int) NavigatorElementType.Wall:
                        break;

                    // The belt shape comes from the serialized data; its two axis markers are
                    // children of the belt piece at scale 2, so they move with it.
                    case (int) NavigatorElementType.Belt:
                    {
                        GameObject go = Object.Instantiate(sketch_wood);
                        go.transform.SetParent(board.transform);

                        SketchWood bs = go.GetComponent<SketchWood>();
                        if (bs == null)
                        {
                            bs = go.AddComponent<SketchWood>();
                        }

                        bs.ApplyForBelt(ed.CustomSerialData);

                        bs.GetComponent<MeshRenderer>().sortingOrder = 46;
                        bs.transform.localScale = Vector3.one;


                        GameObject a0 = Object.Instantiate(prefab_Sketch_BeltAxis);
                        a0.transform.SetParent(go.transform);
                        a0.transform.localPosition = bs.axis_0;
                        a0.transform.localScale = Vector3.one * 2.0f;
                        a0.GetComponent<SpriteRenderer>().sortingOrder = 46;

                        GameObject a1 = Object.Instantiate(prefab_Sketch_BeltAxis);
                        a1.transform.SetParent(go.transform);
                        a1.transform.localPosition = bs.axis_1;
                        a1.transform.localScale = Vector3.one * 2.0f;
                        a1.GetComponent<SpriteRenderer>().sortingOrder = 46;
                    }
                        break;

                    // The zone is split against the mode's box and each resulting polygon gets its
                    // own sketch; order 47 draws zones above the other pieces at 46.
                    case (int) NavigatorElementType.PZ:
                    {
                        List<List<VertexBase>> pzInBox = MakePZInBox(ed.ProhibitedZoneVector, mst);

                        for (int j = 0; j < pzInBox.Count; j++)
                        {
                            List<Vector3> points = pzInBox[j].Select(a => (Vector3) a.ToPoint()).ToList();

                            GameObject go = Object.Instantiate(sketch_prohibited_zone);
                            go.transform.SetParent(board.transform);

                            SketchProhibitedZone pz = go.GetComponent<SketchProhibitedZone>();
                            if (pz == null)
                            {
                                pz = go.AddComponent<SketchProhibitedZone>();
                            }

                            // Position, rotation and scale are handed to the component along with
                            // the cut points, while the transform itself keeps unit scale.
                            pz.ApplyForProhibitedZone(ed.Position, ed.Rotation, ed.Scale, points);

                            pz.GetComponent<MeshRenderer>().sortingOrder = 47;
                            pz.transform.localScale = Vector3.one;
                        }
                    }

                        break;

                    case (int) NavigatorElementType.Planet:
                        break;

                    case (int) NavigatorElementType.Box:
                        break;

                    case (int) NavigatorElementType.Togglable:
                    {
                        // Togglable pieces are drawn as wood shaped from their own serialized
                        // data.
                        GameObject go = Object.Instantiate(sketch_wood);
                        go.transform.SetParent(board.transform);

                        SketchWood sw = go.GetComponent<SketchWood>();
                        if (sw == null)
                        {
                            sw = go.AddComponent<SketchWood>();
                        }

                        sw.ApplyForWood(ed.CustomSerialData);

                        sw.GetComponent<MeshRenderer>().sortingOrder = 46;
                        sw.transform.localScale = Vector3.one;


                        // Checked against the position that ApplyForWood leaves on the piece;
                        // pieces outside the box are removed, and Object.Destroy takes effect at
                        // the end of the frame.
                        if (!IsPointInBox(sw.transform.localPosition, mst))
                        {
                            Object.Destroy(go);
                        }
                    }

                        break;
                    case (int) NavigatorElementType.Gizmo:
                        //deserialization json ->  GizmoAxis.SerializeStruct
                    {
                        GizmoAxis.SerializeStruct ss =
                            Newtonsoft.Json.JsonConvert.DeserializeObject<GizmoAxis.SerializeStruct>(ed
                                .CustomSerialData);

                        // Every piece of the group gets its own shape from its json, then the
                        // group's shared position and rotation.
                        for (int j = 0; j < ss.Gizmos.Length; j++)
                        {
                            GizmoAxis.SerializeStruct.GizmoInfo gi = ss.Gizmos[j];

                            GameObject go = Object.Instantiate(sketch_wood);
                            go.transform.SetParent(board.transform);

                            SketchWood sw = go.GetComponent<SketchWood>();
                            if (sw == null)
                            {
                                sw = go.AddComponent<SketchWood>();
                            }

                            sw.ApplyForWood(gi.Json);

                            sw.GetComponent<MeshRenderer>().sortingOrder = 46;
                            sw.transform.localScale = Vector3.one;

                            sw.transform.localPosition = ss.Pos.ParseSerialize();
                            sw.transform.localRotation = Quaternion.Euler(ss.Rot.ParseSerialize());
                        }
                    }

                        break;

                    case (int) NavigatorElementType.Portal:
                        //deserialization json ->  GizmoPortalInfo
                    {
                        // The portal data gives its position and facing direction.
                        GizmoPortal.GizmoPortalInfo gpi =
                            Newtonsoft.Json.JsonConvert.DeserializeObject<GizmoPortal.GizmoPortalInfo>(ed
                                .CustomSerialData);

                        GameObject go = Object.Instantiate(sketch_portal);
                        go.transform.SetParent(board.transform);
                        go.transform.localPosition = gpi.Position;
                        // Setting right turns the portal so its local x axis points along the
                        // stored direction.
                        go.transform.right = gpi.Direction;
                        go.GetComponent<SpriteRenderer>().sortingOrder = 46;
                        go.transform.localScale = Vector3.one;
                    }
                        break;

                    // Collectables reuse the wood prefab but are shaped by ApplyForBlob.
                    case (int) NavigatorElementType.Collectable:
                        {
                            GameObject go = Object.Instantiate(sketch_wood);
                            go.transform.SetParent(board.transform);

                            SketchWood sw = go.GetComponent<SketchWood>();
                            if (sw == null)
                            {
                                sw = go.AddComponent<SketchWood>();
                            }

                            sw.ApplyForBlob(ed.CustomSerialData);

                            sw.GetComponent<MeshRenderer>().sortingOrder = 46;
                            sw.transform.localScale = Vector3.one;
                        }
                        break;
                }
            }

            return board;
        }

        /// <summary>
        /// Drops z from each zone point, picks the box for the mode, and returns the polygon lists
        /// that ArbitraryPolygonCut.Cut yields for the two; VIDEO uses vs_scr_2 and VIDEO_CENTER
        /// uses vs_scr.
        /// </summary>
        public List<List<VertexBase>> MakePZInBox(List<Vector3> pzv, MiniMapSketchType mst)
        {
            List<VertexBase> vs =
                pzv.Select(a => (VertexBase) new Vertex(a.x, a.y)).ToList();

            List<VertexBase> vs_box = null;

            // Any other mode leaves vs_box null when it reaches the cut.
            switch (mst)
            {
                case MiniMapSketchType.VIDEO:

                    vs_box = vs_scr_2;

                    break;
                case MiniMapSketchType.VIDEO_CENTER:

                    vs_box = vs_scr;

                    break;
            }

            List<List<VertexBase>> resultCut = ArbitraryPolygonCut.Cut(vs, vs_box);

            return resultCut;
        }

        /// <summary>
        /// Edges count as inside and z is ignored; in VIDEO_CENTER the point (9, 0) is inside while
        /// (9.1, 0) is not. Modes other than the two listed always report true.
        /// </summary>
        public bool IsPointInBox(Vector3 v, MiniMapSketchType mst)
        {
            switch (mst)
            {
                case MiniMapSketchType.VIDEO:
                    if (v.y > pz_top_2 || v.y < pz_bottom_2 ||
                        v.x < pz_left_2 || v.x > pz_right_2)
                    {
                        return false;
                    }

                    break;
                case MiniMapSketchType.VIDEO_CENTER:

                    if (v.y > pz_top || v.y < pz_bottom ||
                        v.x < pz_left || v.x > pz_right)
                    {
                        return false;
                    }

                    break;
            }

            return true;
        }
        
        /// <summary>
        /// Starts the unload and returns at once; the caller gets no signal when it completes.
        /// </summary>
        public void UnloadUnusedAssets()
        {
            StartCoroutine(unload_unused_assets());
        }
        
        /// <summary>
        /// Yielding the AsyncOperation keeps this coroutine alive until Unity finishes unloading.
        /// </summary>
        IEnumerator unload_unused_assets()
        {
            yield return Resources.UnloadUnusedAssets();
        }
    }
    
    /// <summary>
    /// Plain holder for a selected level id and its type.
    /// </summary>
    public class SubmitSelectedLevelIDBase
    {
        private int _SelectedLevelID;
        private LevelType _SelectedLevelType;
        public SubmitSelectedLevelIDBase()
        {
        }
            
        public int SelectedLevelID
        {
            get
            {
                return this._SelectedLevelID;
            }
            set
            {
                this._SelectedLevelID = value;
            }
        }
            
        public LevelType SelectedLevelType
        {
            get
            {
                return this._SelectedLevelType;
            }
            set
            {
                this._SelectedLevelType = value;
            }
        }
    }
    
    /// <summary>
    /// Empty bases for request events that carry no data; only the event type matters to
    /// subscribers.
    /// </summary>
    public class RequestLoadCurrentLevelCommandBase
    {
        public RequestLoadCurrentLevelCommandBase()
        {
        }
    }
    
    public class RequestLoadNextLevelCommandBase
    {
        public RequestLoadNextLevelCommandBase()
        {
        }
    }
    
    public class RequestRefreshLevelDataCommandBase
    {
        public RequestRefreshLevelDataCommandBase()
        {
        }
    }
    
    public class RequestDesignerLevelDataCommandBase
    {
        public RequestDesignerLevelDataCommandBase()
        {
        }
    }
    /// <summary>
    /// Concrete event type that LevelLoaderServiceBase.Setup subscribes to for designer data
    /// requests.
    /// </summary>
    public class RequestDesignerLevelDataCommand : RequestDesignerLevelDataCommandBase
    {
    }
    
}
