/*
 * Builds the playable scene for a level from stored level-scene data and wires its objects into
 * the MVVM layer. When the current level changes, the view creates a fresh level from the
 * Level_000 view and walks the level's element list, switching on each element's tag to place the
 * ball, targets, collectables, prohibited zones and gizmo kinds. It then links portal pairs,
 * attaches the replay hand and moves the level under LevelContainer. Next it fills the game and
 * mechanism view models, sets the main object's start state and tutorial or black-hole hints.
 * Black-hole bonus stages and replay loads reuse the same creation helpers: black-hole stages add
 * items to the level kept from the last load, and replays build prohibited zones only.
 */
using uFrame.MVVM;
using uFrame.Kernel.Serialization;
using uFrame.Kernel;
using System.Collections.Generic;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;
using uFrame.Attributes;
using UniRx;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;
using System.Collections.Generic;
using System.Linq;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using UnityEngine.EventSystems;
using uFrame.IOC;
using System;
using UnityEngine;
using uFrame.MVVM;
using UnityEngine.UI;
using GameDataEditor;
using System.Collections;
using Unity.Linq;
using Newtonsoft.Json.Linq;
using sylalia;

namespace RenleDor.AEX {
    
    
    /// <summary>
    /// Level-loading view; its creation helpers share the level and blackHolePos fields, and the
    /// black-hole stage builder depends on a level having been loaded first.
    /// </summary>
    public class LevelManagerView : LevelManagerViewBase {

        public Transform LevelContainer;

        public Transform DrawTip;

        private int CurrentLevelID;

        public Sprite WoodBoard;

        public static GameObject Ball_Normal_prefab;

        /// <summary>
        /// Root view of the most recently loaded level; GenBlackHoleLevelExecuted adds its
        /// containers and reward items under this object, so it must be set by CurrentLevelChanged
        /// beforehand.
        /// </summary>
        private GameViewBase level;

        /// <summary>
        /// Position of the black hole placed in the current load, or null when none was created;
        /// CurrentLevelChanged resets it before reading elements, so a hole from a previous level
        /// never triggers the black-hole tip.
        /// </summary>
        private Vector3? blackHolePos;

        /// <summary>
        /// Reward prefab names picked by index from the cumulative reward-probability table in
        /// GenBlackHoleLevelExecuted, so entry i pairs with the i-th probability in the table's "P"
        /// list.
        /// </summary>
        private string[] RewardPrefabNames = { "Reward_Diamond", "Reward_Heart", "Reward_Lives", "Reward_Ticket", "Reward_Tower" };

        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);

        }
        
        public override void Bind() 
{
            base.Bind();



        }
        /// <summary>
        /// Gives a structure object a nine-sliced board look with a wood detail texture: adds a
        /// SlicedSprite with 12-unit borders on every side, slices the structure's own sprite,
        /// hides the original SpriteRenderer and layers a MakeDetail texture over it.
        /// </summary>
        public static void CreateDetail(GameObject parent, GameObject gsab, GameDataEditor.GDEElementPropertyData epd)
        {
            sylalia.SlicedSprite slicedSprite = gsab.AddComponent<sylalia.SlicedSprite>();
            slicedSprite.Border = new sylalia.Border()
            {
                Left = 12,
                Bottom = 12,
                Right = 12,
                Top = 12
            };
            // Material and texture come from Resources at fixed paths; a missing asset there
            // yields a null material or texture on the component.
            slicedSprite.BoardMaterial = Resources.Load<Material>("_Material/BoardMaterial");
            slicedSprite.InitPixelRatio();
            slicedSprite.RefreshHolderSprite();
            slicedSprite.DoSlice();

            // The sprite rect is read before the renderer is disabled; the structure must carry a
            // SpriteRenderer with a sprite or these lines throw.
            var sr = gsab.GetComponent<SpriteRenderer>();
            float structureWidth = sr.sprite.rect.width;
            float structureHeight = sr.sprite.rect.height;
            sr.enabled = false;

            var md = gsab.AddComponent<MakeDetail>();
            md.DetailTexture = Resources.Load<Texture2D>("_Texture/WoodBigTexture");
            md.DoRefresh();
        }

        /// <summary>
        /// Creates a generic gizmo view, stamps it with its element data, level name and element
        /// index, then loads the element's structure prefab from the structureprefab asset bundle,
        /// places it with the element's transform values and tags it as a part of the gizmo.
        /// </summary>
        private void CreateGizmoCommon(GDEElementPropertyData epd, Transform templateWorld, string levelName, int lsdIdx)
		{
            // InstantiateView creates the view with a new CommonGizmoViewModel; the view model
            // fields below are filled after the game object exists, so they reach the same
            // instance later fetched by GetViewModel.
            var go = (InstantiateView("GizmoCommon", MVVMKernelExtensions.CreateViewModel<CommonGizmoViewModel>()) as CommonGizmoView).gameObject;
            go.transform.SetParent(templateWorld);
            go.GetViewModel<CommonGizmoViewModel>().EPD = epd;
            go.GetViewModel<CommonGizmoViewModel>().LevelName = levelName;
            go.GetViewModel<CommonGizmoViewModel>().LSDIdx = lsdIdx;
            go.GetViewModel<CommonGizmoViewModel>().CanCheckEdge = true;
            go.GetViewModel<CommonGizmoViewModel>().CanBlockCreation = false;
            var prefabName = epd.PrefabName;
            var res = (UnityEngine.Object)null;
            if (res == null)
            {
                // A null asset leaves the gizmo with no structure child; no error is raised.
                var structureGO = AssetBundleManager.GetAssetByType<GameObject>("structureprefab", prefabName, "default");
                if (structureGO != null)
                {
                    var son = GameObject.Instantiate(structureGO) as GameObject;
                    // Position is set as localPosition before SetParent; Unity's default SetParent
                    // keeps the world position, so the stored value ends up as the world position.
                    son.transform.localPosition = epd.Position;
                    son.transform.Rotate(epd.Rotation);
                    son.transform.localScale = epd.Scale;
                    son.transform.SetParent(go.transform);
                    var gpv = son.AddComponent<GizmoPartView>();

                    // The part's view model is attached silently and then pointed at the parent
                    // gizmo's view model, which is how a part knows which gizmo owns it.
                    gpv.SetViewModelObjectSilently(MVVMKernelExtensions.CreateViewModel<GizmoPartViewModel>());
                    gpv.GizmoPart.ParentGizmo = go.GetViewModel<CommonGizmoViewModel>();

                    // Adds the sliced wood board to the structure object itself.
                    CreateDetail(go, son, epd);
                }
            }
            else
            {
                var son = GameObject.Instantiate(res) as GameObject;
                son.transform.position = epd.Position;
                son.transform.Rotate(epd.Rotation);
                son.transform.localScale = epd.Scale;
                son.transform.SetParent(go.transform);
                son.AddComponent<GizmoPartView>();
                son.GetComponent<GizmoPartView>().OverrideViewModel = true;
                son.GetComponent<GizmoPartView>()._ParentGizmo = go.GetView<CommonGizmoView>();
            }
        }

		/// <summary>
		/// Creates a rotating gizmo at the element's transform and hangs its structure on it,
		/// trying a Resources prefab of the same name first and falling back to the structureprefab
		/// asset bundle.
		/// </summary>
		private void CreateGizmoRotate(GDEElementPropertyData epd, Transform templateWorld, string levelName, int lsdIdx)
		{
			var go = (InstantiateView("GizmoRotate", MVVMKernelExtensions.CreateViewModel<RotateGizmoViewModel>()) as RotateGizmoView).gameObject;
            go.transform.position = epd.Position;
            go.transform.Rotate(epd.Rotation);
            go.transform.localScale = epd.Scale;
            go.transform.SetParent(templateWorld);
			go.GetViewModel<RotateGizmoViewModel>().EPD = epd;
			go.GetViewModel<RotateGizmoViewModel>().LevelName = levelName;
			go.GetViewModel<RotateGizmoViewModel>().LSDIdx = lsdIdx;
			go.GetViewModel<RotateGizmoViewModel>().CanCheckEdge = true;
            var prefabName = epd.PrefabName;
            var res = Resources.Load(prefabName);

            if (res == null)
            {
                var structureGO = AssetBundleManager.GetAssetByType<GameObject>("structureprefab", prefabName, "default");
                if (structureGO != null)
                {
                    var son = GameObject.Instantiate(structureGO) as GameObject;
                    // The structure is offset by the hinge sub-element position, e.g. element at
                    // (2,1,0) with sub-position (0,0.5,0) puts the structure at (2,1.5,0) in world
                    // space.
                    son.transform.position = epd.Position + epd.HingeJoint.SubElementPosition;
                    son.transform.localScale = epd.Scale;
                    son.transform.SetParent(go.transform);

                    // The board look is applied to the first child of the bundle structure, so
                    // that prefab must have at least one child.
                    CreateDetail(son, son.transform.GetChild(0).gameObject, epd);
                }
            }
            else
            {
                var son = GameObject.Instantiate(res) as GameObject;
                son.transform.position = epd.Position + epd.HingeJoint.SubElementPosition;
                son.transform.localScale = epd.Scale;
                son.transform.SetParent(go.transform);
            }
        }

		/// <summary>
		/// Builds a conveyor belt from the GizmoBelt_Clone bundle view when no Resources prefab
		/// matches the element's prefab name, and makes both axle objects and the chain physics
		/// object parts of the belt gizmo.
		/// </summary>
		private void CreateGizmoConvyingBelt(GDEElementPropertyData epd, Transform templateWorld, string levelName, int lsdIdx)
        {
            var prefabName = epd.PrefabName;
            var res = Resources.Load(prefabName);
            // Logs the prefab name and the raw custom serial data that the belt will be built
            // from.
            Debug.Log("BeltName = " + prefabName + " With CustomSerialData : " + epd.CustomSerialData);
            if (res == null)
            {
                var gizmoBeltView = AssetBundleManager.GetAssetsWithView<GizmoBeltView>("structureprefab", "GizmoBelt_Clone", "GameDesign");
                var gizmoBeltViewModel = gizmoBeltView.GetViewModel<GizmoBeltViewModel>();
                gizmoBeltViewModel.CanCheckEdge = true;
                gizmoBeltViewModel.CanCheckOuterEdge = true;
                gizmoBeltViewModel.EPD = epd;
                gizmoBeltViewModel.LevelName = levelName;
                gizmoBeltViewModel.LSDIdx = lsdIdx;

                var go = gizmoBeltView.gameObject;
                go.name = "GizmoBelt";
                go.transform.SetParent(templateWorld);
                var component = go.EnsureComponent<sylalia.GizmoBelt>();
                // Apply rebuilds the belt from the element's serialized custom data, which must
                // exist before the axles and chain are read below.
                component.Apply(epd.CustomSerialData);

                // The loop reads exactly two axles, so Apply must leave at least two entries in
                // Axises.
                for (int i = 0; i < 2; i++)
                {
                    var axisGameObject = component.Axises[i].gameObject;
                    var axisView = axisGameObject.EnsureComponent<GizmoPartView>();
                    // EnsureComponent adds a GizmoPartView when absent; FetchViewModel then
                    // returns that view's model so its parent can be set.
                    var axisViewModel = ViewService.FetchViewModel(axisView) as GizmoPartViewModel;
                    axisViewModel.ParentGizmo = gizmoBeltViewModel;
                }

                var chainView = component.ChainPhysics.EnsureComponent<GizmoPartView>();
                var chainViewModel = ViewService.FetchViewModel(chainView) as GizmoPartViewModel;
                chainViewModel.ParentGizmo = gizmoBeltViewModel;
            }            
        }

        /// <summary>
        /// Builds a wood gizmo from the bundle view, picks its skin from the level number and
        /// applies the element's serialized shape.
        /// </summary>
        private void CreateGizmoWood(GDEElementPropertyData epd, Transform templateWorld, string levelName, int lsdIdx)
        {
            var gizmoWoodView = AssetBundleManager.GetAssetsWithView<GizmoWoodView>("structureprefab", "GizmoWood_Clone", "GameDesign");
            var gizmoWoodViewModel = gizmoWoodView.GetViewModel<GizmoWoodViewModel>();
            gizmoWoodViewModel.CanCheckEdge = true;
            gizmoWoodViewModel.CanBlockCreation = false;
            gizmoWoodViewModel.CanCheckOuterEdge = true;
            gizmoWoodViewModel.EPD = epd;
            gizmoWoodViewModel.LevelName = levelName;
            gizmoWoodViewModel.LSDIdx = lsdIdx;			

			var go = gizmoWoodView.gameObject;
            go.name = "GizmoWood";
			go.transform.SetParent(templateWorld);           
			var component = go.EnsureComponent<GizmoWood>();
            // The level number is the part after the first underscore: "Level_045" gives "045" and
            // then 45; the name must contain an underscore and a number there or Split or Convert
            // throws.
            var levelNumber = System.Convert.ToInt32(levelName.Split('_')[1]);
            // Integer division groups levels into blocks of 30: level 45 gives (45-1)/30 = 1,
            // level 30 gives 0, level 31 gives 1.
            var buildingType = Mathf.FloorToInt((levelNumber - 1) / 30);
            // WOOD is the default; it stays when the block index is 6 or more (level 181 onward)
            // or below 0.
            component.SetOverrideSkin(GizmoWoodSkin.WOOD);
            if (buildingType == 0)
            {
                component.SetOverrideSkin(GizmoWoodSkin.GARBAGE);
            }
            else if (buildingType == 1)
            {
                component.SetOverrideSkin(GizmoWoodSkin.WOOD);
            }
            else if (buildingType == 2)
            {
                component.SetOverrideSkin(GizmoWoodSkin.BATHROOM);
            }
            else if (buildingType == 3)
            {
                component.SetOverrideSkin(GizmoWoodSkin.KITCHEN);
            }
            else if (buildingType == 4)
            {
                component.SetOverrideSkin(GizmoWoodSkin.BEDROOM);
            }
            else if (buildingType == 5)
            {
                component.SetOverrideSkin(GizmoWoodSkin.BACKYARD);
            }
			// The skin is set before Apply, so the shape built from the serial data uses the
			// chosen skin; editor gizmo drawing is then switched off and the object refreshed.
			component.Apply(epd.CustomSerialData);     
			component.DoDrawGizmos = false;
            component.DoDrawUnityCommonGizmos = false;
			component.RefreshSelf ();
        }

        /// <summary>
        /// Builds an axis gizmo the same way as a wood gizmo, then makes every object in its
        /// GizmoContainer a part of the axis gizmo.
        /// </summary>
        private void CreateGizmoAxis(GDEElementPropertyData epd, Transform templateWorld, string levelName, int lsdIdx)
        {
            var gizmoAxisView = AssetBundleManager.GetAssetsWithView<GizmoAxisView>("structureprefab", "GizmoAxis_Clone", "default");
            var gizmoAxisViewModel = gizmoAxisView.GetViewModel<GizmoAxisViewModel>();
            // Unlike wood and blob gizmos, an axis does not check edges but can block creation.
            gizmoAxisViewModel.CanCheckEdge = false;
            gizmoAxisViewModel.CanBlockCreation = true;
            gizmoAxisViewModel.EPD = epd;
            gizmoAxisViewModel.LevelName = levelName;
            gizmoAxisViewModel.LSDIdx = lsdIdx;

            var go = gizmoAxisView.gameObject;
            go.name = "GizmoAxis";
            go.transform.SetParent(templateWorld);
            var component = go.EnsureComponent<GizmoAxis>();
            var levelNumber = System.Convert.ToInt32(levelName.Split('_')[1]);
            var buildingType = Mathf.FloorToInt((levelNumber - 1) / 30);
            component.SetOverrideSkin(GizmoWoodSkin.WOOD);
            if (buildingType == 0)
            {
                component.SetOverrideSkin(GizmoWoodSkin.GARBAGE);
            }
            else if (buildingType == 1)
            {
                component.SetOverrideSkin(GizmoWoodSkin.WOOD);
            }
            else if (buildingType == 2)
            {
                component.SetOverrideSkin(GizmoWoodSkin.BATHROOM);
            }
            else if (buildingType == 3)
            {
                component.SetOverrideSkin(GizmoWoodSkin.KITCHEN);
            }
            else if (buildingType == 4)
            {
                component.SetOverrideSkin(GizmoWoodSkin.BEDROOM);
            }
            else if (buildingType == 5)
            {
                component.SetOverrideSkin(GizmoWoodSkin.BACKYARD);
            }
            // RefreshSelf runs once after the skin is set and again after Apply and the
            // gizmo-drawing switch, so the container children read below reflect the applied data.
            component.RefreshSelf();
            component.Apply(epd.CustomSerialData);
            component.DoDrawUnityCommonGizmos = false;
            component.RefreshSelf();

            // Each container child gets a new GizmoPartView whose model points back at the axis
            // view model; AddComponent is used here, so a child that already has the view would
            // gain a second one.
            for (int i = 0; i < component.GizmoContainer.childCount; i++)
            {
                var p = component.GizmoContainer.GetChild(i);
                var gpv = p.gameObject.AddComponent<GizmoPartView>();
                var gpvm = ViewService.FetchViewModel(gpv) as GizmoPartViewModel;
                gpvm.ParentGizmo = gizmoAxisViewModel;
            }
        }

        /// <summary>
        /// Creates a portal from the sendingDoor effect bundle view, adds a collider view on its
        /// gizmo_portal_core child and links the portal and collider view models both ways.
        /// </summary>
        private void CreateGizmoPortal(GDEElementPropertyData epd, Transform templateWorld, string levelName, int lsdIdx)
        {
            var gizmoPortalView = AssetBundleManager.GetAssetsWithView<GizmoPortalView>("gameeffect", "sendingDoor", "Artworks");
            // FindChild returns null if the prefab lacks gizmo_portal_core, and .gameObject then
            // throws.
            var gizmoPortalGameObject = gizmoPortalView.gameObject.transform.FindChild("gizmo_portal_core").gameObject;
            var gizmoPortalColliderView = gizmoPortalGameObject.AddComponent<GizmoPortalColliderView>();
            var gizmoPortalColliderViewModel = ViewService.FetchViewModel(gizmoPortalColliderView) as GizmoPortalColliderViewModel;
            var gizmoPortalViewModel = gizmoPortalView.GetViewModel<GizmoPortalViewModel>();
            gizmoPortalViewModel.CanCheckEdge = false;
            gizmoPortalViewModel.CanBlockCreation = false;
            gizmoPortalViewModel.EPD = epd;
            gizmoPortalViewModel.LevelName = levelName;
            gizmoPortalViewModel.LSDIdx = lsdIdx;
            gizmoPortalViewModel.ColliderVM = gizmoPortalColliderViewModel;
            gizmoPortalColliderViewModel.ParentVM = gizmoPortalViewModel;

            var go = gizmoPortalView.gameObject;
            go.transform.SetParent(templateWorld);
            var component = go.EnsureComponent<sylalia.GizmoPortal>();
            // Apply loads the portal's settings from the serial data, including the Id and
            // TargetId that GizmoProtalInit later pairs on.
            component.Apply(epd.CustomSerialData);

            // Only z is changed, to -0.1 local, keeping the x and y that Apply left.
            go.transform.localPosition = new Vector3(go.transform.localPosition.x, go.transform.localPosition.y, -0.1f);
            go.name = "GizmoPortal";
        }

        /// <summary>
        /// Pairs portals after all elements are created: the first pass maps every direct child
        /// portal's Id to its component and view model, the second looks up each portal's TargetId
        /// and stores the target before running the portal's init command.
        /// </summary>
        private void GizmoProtalInit(Transform gizmoParent)
        {
            Dictionary<string, GizmoPortal> gpDic = new Dictionary<string, GizmoPortal>();
            Dictionary<string, GizmoPortalViewModel> gpViewDic = new Dictionary<string, GizmoPortalViewModel>();

            for (int i = 0; i < gizmoParent.childCount; i++)
            {
                var childTransform = gizmoParent.GetChild(i);
                var gpv = childTransform.GetComponent<GizmoPortalView>();
                if (gpv != null)
                {
                    gpv.GizmoPortal.MyGizmoPortal = childTransform.GetComponent<GizmoPortal>();
                    // Dictionary.Add throws on a repeated Id, so two portals in one container with
                    // the same Id stop the load.
                    gpDic.Add(gpv.GizmoPortal.MyGizmoPortal.Info.Id, gpv.GizmoPortal.MyGizmoPortal);
                    gpViewDic.Add(gpv.GizmoPortal.MyGizmoPortal.Info.Id, gpv.GizmoPortal);
                }
            }

            for (int i = 0; i < gizmoParent.childCount; i++)
            {
                var childTransform = gizmoParent.GetChild(i);
                var gpv = childTransform.GetComponent<GizmoPortalView>();
                if (gpv != null)
                {
                    // A portal whose TargetId matches no portal in this container keeps no target,
                    // yet its init command still runs.
                    if (gpDic.ContainsKey(gpv.GizmoPortal.MyGizmoPortal.Info.TargetId))
                    {
                        gpv.GizmoPortal.TargetGizmoPortal = gpDic[gpv.GizmoPortal.MyGizmoPortal.Info.TargetId];
                        gpv.GizmoPortal.TargetGizmoPortalVM = gpViewDic[gpv.GizmoPortal.MyGizmoPortal.Info.TargetId];
                    }
                    gpv.GizmoPortal.ExecuteGizmoPortalInit();
                }
            }
        }

        /// <summary>
        /// Builds a blob gizmo from the Blob_Clone bundle view; the RageSpline is initialised
        /// before Apply so the serialized shape has a spline to write into.
        /// </summary>
        private void CreateGizmoBlob(GDEElementPropertyData epd, Transform templateWorld, string levelName, int lsdIdx)
        {
            var gizmoBlobView = AssetBundleManager.GetAssetsWithView<GizmoBlobView>("structureprefab", "Blob_Clone", "default");
            var gizmoBlobViewModel = gizmoBlobView.GetViewModel<GizmoBlobViewModel>();
            gizmoBlobViewModel.CanCheckEdge = true;
            gizmoBlobViewModel.CanBlockCreation = false;
            gizmoBlobViewModel.CanCheckOuterEdge = true;
            gizmoBlobViewModel.EPD = epd;
            gizmoBlobViewModel.LevelName = levelName;
            gizmoBlobViewModel.LSDIdx = lsdIdx;

            var go = gizmoBlobView.gameObject;
            go.name = "GizmoBlob";
            go.transform.SetParent(templateWorld);
            var component = go.EnsureComponent<GizmoBlob>();

            component.InitRageSpline();
            component.Apply(epd.CustomSerialData);
        }

        /// <summary>
        /// Creates a prohibited zone at the element's transform and adds one "_Vertex" child per
        /// stored vertex at that vertex's local position.
        /// </summary>
        private void CreateProhibitedZone(GDEElementPropertyData epd, Transform templeteProhibitedZone)
        {
            var go = (InstantiateView("ProhibitedZone", MVVMKernelExtensions.CreateViewModel<ProhibitedZoneViewModel>()) as ProhibitedZoneView).gameObject;
            go.transform.position = epd.Position;
            go.transform.Rotate(epd.Rotation);
            go.transform.localScale = epd.Scale;
            go.transform.SetParent(templeteProhibitedZone);

            // Vertices are copied into a list first and then each becomes a child in the same
            // order as stored, keeping the polygon's vertex order.
            List<Vector3> originVerticesPosition = new List<Vector3>();
            for (int i = 0; i < epd.ProhibitedZoneVector.Count; i++)
            {
                originVerticesPosition.Add(epd.ProhibitedZoneVector.ElementAt(i));
            }
            for (int i = 0; i < originVerticesPosition.Count; i++)
            {
                Vector3 position = originVerticesPosition[i];
                GameObject son = new GameObject("_Vertex");
                son.transform.SetParent(go.transform);
                son.transform.localPosition = position;
            }

            var pzv = go.GetComponent<ProhibitedZoneView>();
            // InitDisplayInGame runs after the vertex children are added, so they are present when
            // the zone is set up for display.
            pzv.InitDisplayInGame();

            var pzvm = pzv.GetViewModel<ProhibitedZoneViewModel>();            
            pzvm.CanBreak = false;
            pzvm.CanCheckEdge = true;
            pzvm.CanBlockCreation = true;
            pzvm.CanAutoCreate = false;
            pzvm.CanPauseCreation = true;
            pzvm.IgnoreMagnify = true;
        }

        /// <summary>
        /// Builds a moving gizmo from the GizmoMoving Resources prefab, copies each stored movement
        /// step into a MovingStepInfo and hangs the moved structure on it.
        /// </summary>
        private void CreateGizmoMoving(GDEElementPropertyData epd, Transform templateWorld)
        {
            GameObject go = GameObject.Instantiate(Resources.Load("GizmoMoving")) as GameObject;
            go.transform.position = epd.Position;
            go.transform.Rotate(epd.Rotation);
            go.transform.localScale = epd.Scale;
            go.transform.SetParent(templateWorld);
            MovingGizmoView mgv = go.transform.GetComponent<MovingGizmoView>();
            mgv.Loops = epd.MovingObject.Loops;
            // Stored integers are cast straight to DOTween enums, so the saved numbers must match
            // the enum values of the DOTween build in use.
            mgv.LoopType = (DG.Tweening.LoopType)epd.MovingObject.LoopType;
            List<MovingStepInfo> ms = new List<MovingStepInfo>();

            // Steps keep their stored order; the resulting array replaces any steps on the prefab.
            for (int i = 0; i < epd.MovingObject.MovingStepInfo.Count; i++)
            {
                MovingStepInfo msi = new MovingStepInfo();
                GameDataEditor.GDEMovingStepPropertyData msdp = epd.MovingObject.MovingStepInfo.ElementAt(i);
                msi.Duration = msdp.Duration;
                msi.Delay = msdp.Delay;
                UnityEngine.Debug.Log("msdp.pathtype = " + msdp.PathType);
                msi.PathType = (DG.Tweening.PathType)msdp.PathType;
                UnityEngine.Debug.Log("mspd.EaseType" + msdp.EaseType);
                msi.Ease = (DG.Tweening.Ease)msdp.EaseType;
                msi.Loops = msdp.Loops;
                msi.LoopType = (DG.Tweening.LoopType)msdp.LoopType;
                msi.RoutePathData = msdp.PathData;
                ms.Add(msi);
            }
            mgv.Steps = ms.ToArray();
            string prefabName = string.Empty;
            UnityEngine.Object res = null;
            // The sub-element prefab name is read only when its tag is the common-gizmo tag;
            // otherwise res stays null and only the asset bundle lookup is tried.
            if (epd.MovingObject.SubElementTag == (int)GDEToolsExtensions.ItemTagsAdventure.IG_GIZMOS)
            {
                prefabName = epd.MovingObject.SubElementPrefabName;
                res = Resources.Load(prefabName);
            }
            if (res == null)
            {
                var structureGO = AssetBundleManager.GetAssetByType<GameObject>("structureprefab", prefabName, "default");
                // A null bundle asset leaves MovingTransform unset.
                if (structureGO != null)
                {
                    var son = GameObject.Instantiate(structureGO) as GameObject;
                    son.transform.position = epd.Position + epd.HingeJoint.SubElementPosition;
                    son.transform.localScale = epd.Scale;
                    son.transform.SetParent(go.transform);
                    mgv.MovingTransform = son.transform;
                }
            }
            else
            {
                var son = GameObject.Instantiate(res) as GameObject;
                son.transform.position = epd.Position + epd.HingeJoint.SubElementPosition;
                son.transform.localScale = epd.Scale;
                son.transform.SetParent(go.transform);
                mgv.MovingTransform = son.transform;
            }
        }

        /// <summary>
        /// Places the black-hole effect at the element's transform under the world container, adds
        /// its controller and records its world position for the black-hole tip.
        /// </summary>
        public void CreateGizmoBlackHole(GDEElementPropertyData epd, Transform templateWorld, string levelName, int lsdIdx)
        {
            var blackHoleEffectPrefab = AssetBundleManager.GetAssetByType<GameObject>("gameeffect", "GizmoBlackHole_Clone", "Artworks");
            var blackHoleEffectGo = GameObject.Instantiate(blackHoleEffectPrefab) as GameObject;
            blackHoleEffectGo.transform.position = epd.Position;
            blackHoleEffectGo.transform.Rotate(epd.Rotation);
            blackHoleEffectGo.transform.localScale = epd.Scale;
            blackHoleEffectGo.transform.SetParent(templateWorld);
            blackHoleEffectGo.name = "GizmoBlackHole";
            blackHoleEffectGo.AddComponent<BlackHoleController>();
            blackHolePos = blackHoleEffectGo.transform.position;
        }

        /// <summary>
        /// Loads the Ball_Normal prefab from Resources once and caches it in the static field;
        /// later calls reuse the cached object while it is non-null.
        /// </summary>
        public static void Init_Ball_Normal_prefab()
        {
            if (Ball_Normal_prefab == null)
            {
                Ball_Normal_prefab = Resources.Load<GameObject>("Ball_Normal");
            }
        }

        /// <summary>
        /// Read-only accessor that makes sure the cached ball prefab is loaded before returning it.
        /// </summary>
        public static GameObject Get_Ball_Normal_prefab
        {
            get
            {
                Init_Ball_Normal_prefab();
                return Ball_Normal_prefab;
            }
        }

        /// <summary>
        /// Rebuilds the scene for a new level: ends any running game, creates the level,
        /// instantiates every element, then configures the game, mechanism and main object view
        /// models and tutorial state. A null level does nothing.
        /// </summary>
        public override void CurrentLevelChanged(LevelInfo arg1) {
            if (arg1 == null)
            {
                Debug.Log("160325 a");
                return;
            }
            Debug.Log("160325 b");

            // Exactly one child means a level is already shown; its game, if any, is sent an end
            // command before children are destroyed.
            if (LevelContainer.childCount == 1)
            {
                Debug.Log("160325 c");
                if (LevelManager.CurrentGame != null)
                {
                    LevelManager.CurrentGame.EndGame.OnNext(new EndGameCommand());
                }
            }

            // Old level children are destroyed immediately rather than at frame end.
            for (int i = 0; i < LevelContainer.childCount; i++)
            {
                Debug.Log("160325 d" + i);
                GameObject.DestroyImmediate(LevelContainer.GetChild(i).gameObject);
            }

            string structureLevelJsonName = string.Empty;

            Debug.Log("160325 f");

            var sw = new System.Diagnostics.Stopwatch();
            sw.Start();

            // The new level is created from the Level_000 view, whose named child containers are
            // looked up next and receive the created elements.
            level = this.InstantiateView("Level_000", (string)null) as GameViewBase;

            DeveloperCodeService.RedLog("加载 Level_000, 花费: " + sw.Elapsed.TotalMilliseconds);

            var worldObjectContainer = level.gameObject.transform.Find("WorldObjectsContainer");
            var targetsContainer = level.gameObject.transform.Find("TargetsContainer");
            var collectablesContainer = level.gameObject.transform.Find("CollectablesContainer");
            var prohibitedZoneContainer = level.gameObject.transform.Find("ProhibitedZoneContainer");

            // Data key from the 0-based Id: Id 4 with part 0 gives 5 and "Level_005"; each part
            // adds part times MenuService.TotalLeveCount; tutorial levels use the "TLevel_"
            // prefix.
            int levelIndex = arg1.Id + 1;

            levelIndex += DataService.instance.part * MenuService.TotalLeveCount;
            structureLevelJsonName = "Level_" + levelIndex.ToString("D3");
            if (arg1.IsTutorial == true)
            {
                structureLevelJsonName = "TLevel_" + levelIndex.ToString("D3");
            }

            GDELevelSceneData sceneData = null;

            // If no entry exists for the name, sceneData stays null and reading Elements below
            // throws.
            GDEDataManager.DataDictionary.TryGetCustom(structureLevelJsonName, out sceneData);

            bool blackHoleOn;
            // A forced black hole skips the per-level lookup and the use count; otherwise the hole
            // appears only when BlackHoleDataManager reports one for this level, and each such
            // load adds one use.
            if (DataService.instance.force_black_hole)
            {
                blackHoleOn = true;
            }
            else
            {
                blackHoleOn = BlackHoleDataManager.Instance.GetHaveBlackHold(arg1.Id);
                if (blackHoleOn)
                {
                    BlackHoleDataManager.Instance.AddLevelBlackHoleDataTimes(arg1.Id);
                }
            }

            {
                // Cleared before the loop so the tip check later sees only a hole created in this
                // load.
                blackHolePos = null;
                // Elements are handled in stored order; the element index becomes LSDIdx on
                // gizmos, tying each gizmo back to its entry in the level data.
                for (int elementIdx = 0; elementIdx < sceneData.Elements.Count; elementIdx++)
                {
                    GDEElementPropertyData epd = sceneData.Elements.ElementAt(elementIdx);

                    switch (epd.Tag)
                    {
                        // The ball sets the controller's start position and becomes the level's
                        // main object; its bundle name comes from the element's prefab name.
                        case (int)GDEToolsExtensions.ItemTagsAdventure.IG_BiLL:
                            {
                                GameObject ballObj = GameObject.Instantiate(Get_Ball_Normal_prefab) as GameObject;
                                LevelManagerController.MainObjectStartPosition = epd.Position;
                                ballObj.transform.position = epd.Position;
                                ballObj.transform.Rotate(epd.Rotation);
                                ballObj.transform.localScale = epd.Scale;
                                ballObj.transform.parent = level.gameObject.transform;
                                level._MainObject = ViewExtensions.GetView(ballObj);
                                var _mainobject = level._MainObject as MainObjectView;
                                _mainobject.SetBundleName(epd.PrefabName);
                            }
                            break;
                        case (int)GDEToolsExtensions.ItemTagsAdventure.IG_STONE:
                            {
                                var targetObj = AssetBundleManager.GetAssetsWithView<TargetObjectView>("gameeffect", "ig_stone", "default");
                                targetObj.transform.position = epd.Position;
                                targetObj.transform.Rotate(epd.Rotation);
                                targetObj.transform.localScale = epd.Scale;
                                targetObj.transform.parent = targetsContainer;
                            }
                            break;
                        case (int)GDEToolsExtensions.ItemTagsAdventure.IG_STAR:
                            {
                                var starObj = AssetBundleManager.GetAssetsWithView<CollectableObjectView>("gameeffect", "ig_star", "default");
                                starObj.transform.position = epd.Position;
                                starObj.transform.Rotate(epd.Rotation);
                                // Stars always get unit scale, ignoring the stored scale.
                                starObj.transform.localScale = Vector3.one;
                                starObj.transform.parent = collectablesContainer;
                            }
                            break;
                        case (int)GDEToolsExtensions.ItemTagsAdventure.IG_GIZMOROTATE:
                            {
                                CreateGizmoRotate(epd, worldObjectContainer, structureLevelJsonName, elementIdx);
                            }
                            break;
                        case (int)GDEToolsExtensions.ItemTagsAdventure.IG_CONVAYINGBELT:
                            {
                                CreateGizmoConvyingBelt(epd, worldObjectContainer, structureLevelJsonName, elementIdx);
                            }
                            break;
                        case (int)GDEToolsExtensions.ItemTagsAdventure.IG_PROHIBITEDZONE:
                            CreateProhibitedZone(epd, prohibitedZoneContainer);
                            break;
                        case (int)GDEToolsExtensions.ItemTagsAdventure.IG_GIZMOS:
                            {
                                CreateGizmoCommon(epd, worldObjectContainer, structureLevelJsonName, elementIdx);
                            }
                            break;
                        case (int)GDEToolsExtensions.ItemTagsAdventure.IG_GIZMOMOVING:
                            {
                                CreateGizmoMoving(epd, worldObjectContainer);
                            }
                            break;
                        case (int)GDEToolsExtensions.ItemTagsAdventure.IG_WOOD:
                            {
                                CreateGizmoWood(epd, worldObjectContainer, structureLevelJsonName, elementIdx);
                            }
                            break;
                        case (int)GDEToolsExtensions.ItemTagsAdventure.IG_AXIS:
                            {
                                CreateGizmoAxis(epd, worldObjectContainer, structureLevelJsonName, elementIdx);
                            }
                            break;
                        case (int)GDEToolsExtensions.ItemTagsAdventure.IG_PORTAL:
                            {
                                CreateGizmoPortal(epd, worldObjectContainer, structureLevelJsonName, elementIdx);
                            }
                            break;
                        case (int)GDEToolsExtensions.ItemTagsAdventure.IG_BLOB:
                            {
                                CreateGizmoBlob(epd, worldObjectContainer, structureLevelJsonName, elementIdx);
                            }
                            break;
                        // Black-hole elements are skipped unless blackHoleOn was decided above;
                        // tags not listed here, such as black-hole rewards, are ignored in normal
                        // levels.
                        case (int)GDEToolsExtensions.ItemTagsAdventure.IG_BLACK_HOLE:
                            {
                                if (blackHoleOn)
                                {
                                    CreateGizmoBlackHole(epd, worldObjectContainer, structureLevelJsonName, elementIdx);
                                }
                            }
                            break;
                        default:
                            break;
                    }

                    // Logs progress and elapsed milliseconds after each element.
                    DeveloperCodeService.RedLog("加载Element " + (elementIdx + 1) + "/" + sceneData.Elements.Count + " , 计时: " + sw.Elapsed.TotalMilliseconds);

                }

                // Portals are paired only after every element exists, since a portal's target may
                // come later in the list.
                GizmoProtalInit(worldObjectContainer);

                var ig_replay_hand_prefab = AssetBundleManager.GetAssetByType<GameObject>("gameeffect", "ig_replay_hand", "Artworks");
                var ig_replay_hand_go = GameObject.Instantiate(ig_replay_hand_prefab) as GameObject;
                ig_replay_hand_go.name = "ig_replay_hand";
                ig_replay_hand_go.transform.SetParent(level.transform);
                var ig_replay_hand = ig_replay_hand_go.AddComponent<ReplayHand>();
                // The replay hand is attached to the level and starts disabled.
                ig_replay_hand.SetEnable(false, true);

                DeveloperCodeService.RedLog("用户手完成, 计时: " + sw.Elapsed.TotalMilliseconds);

                // The clear command is issued before the new level is parented, so the new level
                // is not among the LevelContainer children being cleared.
                LevelManager.ExecuteClearLevelContainer();
                level.transform.parent = LevelContainer;

                DeveloperCodeService.RedLog("清空原 LevelContainer 完成, 计时: " + sw.Elapsed.TotalMilliseconds);
                DeveloperCodeService.RedLog("CreateViewModel GameViewModel 完成, 计时: " + sw.Elapsed.TotalMilliseconds);
                // The game view model is fetched from the level view; the flags and mechanism data
                // below are written to it before the init commands run.
                var gameViewModel = ViewService.FetchViewModel(level) as GameViewModel;
                gameViewModel.IsPreTutorialLevel = arg1.IsTutorial;

                DeveloperCodeService.RedLog("FetchViewModel GameViewModel 完成, 计时: " + sw.Elapsed.TotalMilliseconds);
                gameViewModel.mechanismData = sceneData.Mechanism;
                // Pre-tutorial levels get animation and replay suffixes from the Id: Id 7 gives
                // "t007" and "008".
                if (gameViewModel.IsPreTutorialLevel)
                {
                    gameViewModel.mechanismData.TIIAnimSuff = "t" + arg1.Id.ToString("D3");
                    gameViewModel.mechanismData.TIIReplaySuff = (arg1.Id + 1).ToString("D3");
                }
                // Levels with Id 0 to 29 count as tutorial levels, whatever the pre-tutorial flag
                // says.
                gameViewModel.IsTutorialLevel = (arg1.Id < 30);
                gameViewModel.IsNonFreeTutorialLevel = true;
                gameViewModel.StarNumberHistory = 0;

                var gameMechanism = level.gameObject.GetComponentInChildren<GameMechanismView>();
                var gameMechanismViewModel = ViewService.FetchViewModel(gameMechanism) as GameMechanismViewModel;
                DeveloperCodeService.RedLog("FetchViewModel GameMechanismViewModel 完成, 计时: " + sw.Elapsed.TotalMilliseconds);
                // Mechanism and gains view models are linked into the game before
                // ExecuteInitGamePara, then the mechanism is initialised.
                gameViewModel.Mechanism = gameMechanismViewModel;

                var gainStuff = level.gameObject.GetComponentInChildren<GainStuffView>();
                var gainStuffViewModel = ViewService.FetchViewModel(gainStuff) as GainStuffViewModel;
                DeveloperCodeService.RedLog("FetchViewModel GainStuffViewModel 完成, 计时: " + sw.Elapsed.TotalMilliseconds);
                gameViewModel.Gains = gainStuffViewModel;
                level.ExecuteInitGamePara();

                DeveloperCodeService.RedLog("ExecuteInitGamePara 完成, 计时: " + sw.Elapsed.TotalMilliseconds);
                gameMechanismViewModel.ExecuteMechanism_Init();
                DeveloperCodeService.RedLog("ExecuteMechanism_Init 完成, 计时: " + sw.Elapsed.TotalMilliseconds);

                // Resets 2D gravity to straight down at 9.81 each load.
                UnityEngine.Physics2D.gravity = new UnityEngine.Vector2(0f, -9.81f);

                DeveloperCodeService.RedLog("SwitchMainObjectSkill 完成, 计时: " + sw.Elapsed.TotalMilliseconds);
                // The main object starts normal when a regular level's mechanism says Normal or a
                // pre-tutorial level's data says LiveOnStart; in all other cases it starts silent.
                if ((!gameViewModel.IsPreTutorialLevel && gameViewModel.Mechanism.MainObjectOriginStatus == MainObjectOriginStatus.Normal) ||
                    (gameViewModel.IsPreTutorialLevel && gameViewModel.mechanismData.LiveOnStart))
                {

                    gameViewModel.MainObject.MainObjectStatusToNormal.OnNext(new MainObjectStatusToNormalCommand());
                    gameViewModel.MainObject.ExecuteAnim_ToNormal();
                }
                else
                {
                    gameViewModel.MainObject.MainObjectStatusToSilent.OnNext(new MainObjectStatusToSilentCommand());
                    // In the silent case wood and blob gizmos found by name among the world
                    // container's children are frozen: a wood becomes kinematic when its acs array
                    // is empty, a blob when its ss is not kinematic.
                    var gizmoWoods = worldObjectContainer.gameObject.Children().Where(go => go.name == "GizmoWood" || go.name == "GizmoBlob").ToList();

                    for (int gizmoIdx = 0; gizmoIdx < gizmoWoods.Count; gizmoIdx++)
                    {
                        if (gizmoWoods[gizmoIdx].name == "GizmoWood")
                        {
                            var gizmoWood = gizmoWoods[gizmoIdx].GetComponent<GizmoWood>();
                            if (gizmoWood.acs.Length == 0)
                            {
                                var rigidbody2D = gizmoWoods[gizmoIdx].GetComponent<Rigidbody2D>();
                                rigidbody2D.isKinematic = true;
                            }
                        }
                        else if (gizmoWoods[gizmoIdx].name == "GizmoBlob")
                        {
                            if (gizmoWoods[gizmoIdx].GetComponent<GizmoBlob>().ss.isKinematic == false)
                            {
                                var rigidbody2D = gizmoWoods[gizmoIdx].GetComponent<Rigidbody2D>();
                                rigidbody2D.isKinematic = true;
                            }
                        }
                    }

                }

                var levelmainObjectview = level._MainObject as MainObjectView;
                // Hides the ball sprite and shows the snail mesh with sorting order 1.
                levelmainObjectview.BallTran.GetComponent<SpriteRenderer>().enabled = false;
                var snailInGameSR = levelmainObjectview.SnailInGameVC.GetComponent<MeshRenderer>();
                snailInGameSR.enabled = true;
                snailInGameSR.sortingOrder = 1;

                DeveloperCodeService.RedLog("初始状态设置 完成, 计时: " + sw.Elapsed.TotalMilliseconds);

                FaceToEnum ft;
                // The snail faces toward the centre: x = 3 faces Left, x = -3 or exactly 0 faces
                // Right.
                if (gameViewModel.MainObject.Position.x > 0f)
                    ft = FaceToEnum.Left;
                else
                    ft = FaceToEnum.Right;

                gameViewModel.MainObject.Execute(new SnailFaceToCommand()
                {
                    FaceTo = ft
                });

                // Resets the distance counter and uses the start position as the last position.
                gameViewModel.MainObject.TotalMoveDistance = 0f;
                gameViewModel.MainObject.LastPosition = gameViewModel.MainObject.Position;

                DeveloperCodeService.RedLog("CreatePathObject 开始, 计时: " + sw.Elapsed.TotalMilliseconds);
                // Asks the game to create its path object; the log before and after brackets its
                // cost.
                level.Game.CreatePathObject.OnNext(new CreatePathObjectCommand());
                DeveloperCodeService.RedLog("CreatePathObject 开始, 计时: " + sw.Elapsed.TotalMilliseconds);

                // EnsureComponent adds the fever component only once even if the level already has
                // it.
                level.gameObject.EnsureComponent<GameFeverComponent>();

                if (DrawTip != null)
                {
                    DrawTip.gameObject.SetActive(true);
                }

                DrawTipMode dtm;
                if (level.Game.Mechanism.MainObjectOriginStatus == MainObjectOriginStatus.Normal)
                {
                    dtm = DrawTipMode.In;
                }
                else
                    dtm = DrawTipMode.Disable;

                // Unlocks any user operations whose unlock level is this one, then loads game
                // limits from the tutorial settings.
                try_open_user_operate(arg1.Id);
                gameViewModel.GameLimit.ExecuteLoadFromTiiSetting();
                // The black-hole tip shows once per user: only while OpenBHTipCount is zero or
                // below and only when a black hole was placed in this load, at that hole's
                // position.
                if (DataService.instance.UserCommonInfo.OpenBHTipCount <= 0 && blackHolePos.HasValue)
                {
                    DataService.instance.UserCommonInfo.OpenBHTipCount++;

                    GameHudScreenViewModel hudScreen = MenuService.Instance.GetMenuScreenViewModel(typeof(GameHudScreenViewModel)) as GameHudScreenViewModel;

                    hudScreen.ExecuteShowGameTipCmd(new GameTipInfo
                        {
                            Position = blackHolePos.Value,
                            Info = "BlackHole",
                            TipText = "LOC_Black_EnterTip",
                        });
                }

                DeveloperCodeService.RedLog("ExecuteLoadFromTiiSetting 完成, 计时: " + sw.Elapsed.TotalMilliseconds);

                // For tutorial levels a non-empty text suffix sets the tip text path, e.g. "abc"
                // gives "TutorialTips/LOC_TutorialTip_abc", otherwise the tip text is hidden; a
                // non-empty animation suffix adds stage animation 0.
                if (gameViewModel.IsTutorialLevel)
                {
                    if (string.IsNullOrEmpty(gameViewModel.mechanismData.TIITextSuff) == false)
                    {
                        Publish(new SetTiiTextCommand()
                            {
                                Argument = string.Format("TutorialTips/LOC_TutorialTip_{0}", gameViewModel.mechanismData.TIITextSuff),
                            });
                    }
                    else
                    {
                        Publish(new ShowTiiTextCommand()
                            {
                                Argument = false
                            });
                    }

                    if (string.IsNullOrEmpty(gameViewModel.mechanismData.TIIAnimSuff) == false)
                    {
                        Publish(new TII_AddStageAnim() { stage_idx = 0 });
                    }
                }
                sw.Stop();
                DeveloperCodeService.RedLog("CurrentLevelChanged完成, 总花费: " + sw.Elapsed.TotalMilliseconds);
                // Frees assets no longer referenced, as a coroutine since UnloadUnusedAssets is an
                // async operation.
                StartCoroutine(this.unload_unused_assets());
            }
        }

        public IEnumerator unload_unused_assets()
        {
            yield return Resources.UnloadUnusedAssets();
        }

        /// <summary>
        /// Unlocks every user operation whose configured unlock level equals this level number
        /// (0-based id plus 1), e.g. id 9 unlocks operations set to level 10, and uploads the
        /// tutorial data once if any was unlocked.
        /// </summary>
        public void try_open_user_operate(int lv_id)
        {
            string[] limits = new string[] {
            TIIService.user_can_draw_line,
            TIIService.user_can_make_custom,
            TIIService.user_can_longtap_circle,
            TIIService.user_can_make_rect,
            TIIService.user_can_cut,
            TIIService.user_can_del,
        };
            bool found = false;
            foreach (string op in limits)
            {
                // The indexer is used directly, so each of the six keys must exist in level_limit.
                if (TIISettings.Instance.level_limit[op] == lv_id + 1)
                {
                    TIIService.instance.SetKeyValue(op, true);
                    found = true;
                }
            }
            if (found)
            {
                Publish(new TII_UploadData()
                    {
                        UploadImmediately = true,
                    });
            }
        }

        /// <summary>
        /// For replays only prohibited zones are rebuilt, into a new "ProhibitedZone" container
        /// placed under LevelContainer; every other tag is skipped.
        /// </summary>
        public override void LoadCurrentLevelForReplayExecuted(LoadCurrentLevelForReplayCommand command)
        {
            base.LoadCurrentLevelForReplayExecuted(command);
            Transform prohibitedZoneContainer = new GameObject("ProhibitedZone").transform;
            // Stage ids map to data keys by case-sensitive replacement: "level_012" gives
            // "Level_012", or "TLevel_012" for pre-tutorial.
            string name = command.StageId.Replace("level", "Level");
            if (command.IsPreTutorial) name = "T" + name;
            GameDataEditor.GDELevelSceneData sceneData;
            GameDataEditor.GDEDataManager.DataDictionary.TryGetCustom(name, out sceneData);
            for (int i2 = 0; i2 < sceneData.Elements.Count; i2++)
            {
                GameDataEditor.GDEElementPropertyData epd2 = sceneData.Elements.ElementAt(i2);

                switch (epd2.Tag)
                {
                    case (int)GDEToolsExtensions.ItemTagsAdventure.IG_BiLL:
                        break;
                    case (int)GDEToolsExtensions.ItemTagsAdventure.IG_STONE:
                        break;
                    case (int)GDEToolsExtensions.ItemTagsAdventure.IG_STAR:
                        break;
                    case (int)GDEToolsExtensions.ItemTagsAdventure.IG_GIZMOROTATE:
                        break;
                    case (int)GDEToolsExtensions.ItemTagsAdventure.IG_CONVAYINGBELT:
                        break;
                    case (int)GDEToolsExtensions.ItemTagsAdventure.IG_PROHIBITEDZONE:
                        {
                            CreateProhibitedZone(epd2, prohibitedZoneContainer);
                        }
                        break;
                    case (int)GDEToolsExtensions.ItemTagsAdventure.IG_GIZMOS:
                        {
                            break;
                        }
                    case (int)GDEToolsExtensions.ItemTagsAdventure.IG_GIZMOMOVING:
                        {
                            break;
                        }
                    default:
                        break;
                }
            }
            prohibitedZoneContainer.SetParent(LevelContainer);
        }
        /// <summary>
        /// Destroys every child of LevelContainer after the base handling; Destroy is deferred to
        /// frame end, so the children stay in place and the index loop visits each one.
        /// </summary>
        public override void ClearLevelContainerExecuted(ClearLevelContainerCommand command)
{
            base.ClearLevelContainerExecuted(command);
            for (int levelContainerIdx = 0; levelContainerIdx < LevelContainer.childCount; levelContainerIdx++)
            {
                var go = LevelContainer.GetChild(levelContainerIdx);
                GameObject.Destroy(go.gameObject);
            }
        }

        public override void ExecuteGenBlackHoleLevel(GenBlackHoleLevelCommand command)
        {
            base.ExecuteGenBlackHoleLevel(command);

        }

        /// <summary>
        /// Adds a black-hole bonus stage into the existing level: makes new containers under it,
        /// repositions the main object, builds belts, woods, axes, portals and stars, and fills
        /// reward spots with items drawn from a probability table.
        /// </summary>
        public override void GenBlackHoleLevelExecuted(GenBlackHoleLevelCommand command)
        {
            var worldObjectContainer = new GameObject("WorldObjectsContainer").transform;
            var targetsContainer = new GameObject("TargetsContainer").transform;
            var collectablesContainer = new GameObject("CollectablesContainer").transform;
            var prohibitedZoneContainer = new GameObject("ProhibitedZoneContainer").transform;
            worldObjectContainer.SetParent(level.gameObject.transform);
            targetsContainer.SetParent(level.gameObject.transform);
            collectablesContainer.SetParent(level.gameObject.transform);
            prohibitedZoneContainer.SetParent(level.gameObject.transform);

            GDELevelSceneData sceneData;
            GDEDataManager.DataDictionary.TryGetCustom(command.level_id, out sceneData);

            int reward_count = 0;

            List<int> isReward = new List<int>();
            // Reward weights come from row ori_level_num - 1 of the black-hole reward table (so
            // the original level number is 1-based), read as a comma-separated "P" string.
            string[] _values = DataService.instance.GeneralInfo.BHRewardTable[command.ori_level_num - 1]["P"].Value<string>().Split(new char[] { ',' });
            float[] bh_reward_table_probs = _values.Select(a => (float)System.Convert.ToDouble(a)).ToArray();
            // Turns weights into running totals: "0.5,0.3,0.2" becomes 0.5, 0.8, 1.0, with 1.0 as
            // the total.
            for (int i = 1; i < bh_reward_table_probs.Length; i++)
            {
                bh_reward_table_probs[i] = bh_reward_table_probs[i] + bh_reward_table_probs[i - 1];
            }
            float totalProb = bh_reward_table_probs[bh_reward_table_probs.Length - 1];

            for (int elementIdx = 0; elementIdx < sceneData.Elements.Count; elementIdx++)
            {
                var epd = sceneData.Elements.ElementAt(elementIdx);
                switch (epd.Tag)
                {
                    case (int)GDEToolsExtensions.ItemTagsAdventure.IG_BiLL:
                        {
                            // The main object is restarted and switched to its fly animation, its
                            // ball sprite hidden and snail mesh shown.
                            level.Game.MainObject.ExecuteRestartMainObject();
                            level.Game.MainObject.ExecuteAnim_ToFly();

                            level._MainObject.transform.FindChild("Ball").GetComponent<SpriteRenderer>().enabled = false;
                            level._MainObject.transform.FindChild("SnailInGame").GetComponent<MeshRenderer>().enabled = true;

                            // The root goes to the origin and the Ball child is moved to the
                            // element's position, which is also stored as the black-hole start
                            // position.
                            level._MainObject.transform.position = Vector3.zero;
                            GameObject ballObj = level._MainObject.transform.FindChild("Ball").gameObject;
                            ballObj.transform.position = epd.Position;
                            ballObj.transform.Rotate(epd.Rotation);
                            ballObj.transform.localScale = epd.Scale;
                            LevelManager.BlackHoleSnailStartPosition = epd.Position;
                        }
                        break;
                    case (int)GDEToolsExtensions.ItemTagsAdventure.IG_STAR:
                        {
                            var starObj = AssetBundleManager.GetAssetsWithView<CollectableObjectView>("gameeffect", "ig_star", "default");
                            starObj.transform.position = epd.Position;
                            starObj.transform.Rotate(epd.Rotation);
                            starObj.transform.localScale = Vector3.one;
                            starObj.transform.parent = collectablesContainer;
                        }
                        break;
                    case (int)GDEToolsExtensions.ItemTagsAdventure.IG_CONVAYINGBELT:
                        {
                            CreateGizmoConvyingBelt(epd, worldObjectContainer, command.level_id, elementIdx);
                        }
                        break;
                    case (int)GDEToolsExtensions.ItemTagsAdventure.IG_WOOD:
                        {
                            CreateGizmoWood(epd, worldObjectContainer, command.level_id, elementIdx);
                        }
                        break;
                    case (int)GDEToolsExtensions.ItemTagsAdventure.IG_AXIS:
                        {
                            CreateGizmoAxis(epd, worldObjectContainer, command.level_id, elementIdx);
                        }
                        break;
                    case (int)GDEToolsExtensions.ItemTagsAdventure.IG_PORTAL:
                        {
                            CreateGizmoPortal(epd, worldObjectContainer, command.level_id, elementIdx);
                        }
                        break;
                    case (int)GDEToolsExtensions.ItemTagsAdventure.IG_BLACK_HOLE_REWARD:
                        {
                            // Picks the first running total above r: with totals 0.5, 0.8, 1.0, r
                            // = 0.65 gives index 1 ("Reward_Heart"); when r reaches the total the
                            // loop stops at the last index, so the index never passes the table's
                            // end.
                            float r = UnityEngine.Random.Range(0f, totalProb);
                            int pIdx = 0;
                            for (; pIdx < bh_reward_table_probs.Length; ++pIdx)
                            {
                                if (r < bh_reward_table_probs[pIdx])
                                    break;
                                if (pIdx == bh_reward_table_probs.Length - 1)
                                    break;
                            }

                            string name = RewardPrefabNames[pIdx];
                            GameObject rewardPrefab = AssetBundleManager.GetAssetByType<GameObject>("gameeffect", name, "default");
                            GameObject rewardObj = GameObject.Instantiate(rewardPrefab) as GameObject;
                            rewardObj.transform.position = epd.Position;
                            rewardObj.transform.Rotate(epd.Rotation);
                            rewardObj.transform.localScale = Vector3.one;
                            rewardObj.transform.parent = collectablesContainer;

                            // Counts placed rewards; the count is handed to the game after the
                            // loop.
                            reward_count += 1;
                        }
                        break;
                    default:
                        break;
                }
            }

            // Portals are paired after all elements exist, as in a normal load.
            GizmoProtalInit(worldObjectContainer);
            // The stage's time and live-on-start flag come from the scene's mechanism data; with
            // live-on-start the main object becomes a normal, non-kinematic ball at once.
            level.Game.BHRemainTime = sceneData.Mechanism.AvgTime;
            level.Game.bh_reward_count = reward_count;
            level.Game.bh_liveOnStart = sceneData.Mechanism.LiveOnStart;
            if (level.Game.bh_liveOnStart)
            {
                level.Game.MainObject.ExecuteAnim_ToBall();
                level.Game.MainObject.MainObjectStatusToNormal.OnNext(new MainObjectStatusToNormalCommand());
                level.Game.MainObject.ExecuteSetKinematic(false);
            }
        }

        /// <summary>
        /// Builds a fixed test layout with hard-coded positions: a ball, a common gizmo with
        /// Structure001, a conveyor belt, a rotate gizmo with RotateStructure under its Center
        /// child, and a 10 by 5 prohibited zone, then places it under LevelContainer.
        /// </summary>
        public void InstantiateLevelWithDevFromJson(LevelInfo levelInfo)
        {
            GameObject levelPrefab = Resources.Load("Level_000") as GameObject;
            var level = this.InstantiateView("Level_000", (string)null) as GameViewBase;

            var worldObjectContainer =  level.gameObject.transform.Find("WorldObjectsContainer");
            var targetsContainer = level.gameObject.transform.Find("TargetsContainer");
            var collectablesContainer = level.gameObject.transform.Find("CollectablesContainer");
            var prohibitedZoneContainer = level.gameObject.transform.Find("ProhibitedZoneContainer");


            GameObject ballObj = GameObject.Instantiate(Resources.Load("Ball_Normal")) as GameObject;
            ballObj.transform.position = new Vector3(-6.04F, 3.68F, 0f);
            ballObj.transform.parent = level.gameObject.transform;
            
            level._MainObject = ViewExtensions.GetView(ballObj);

            GameObject commonGizmo = GameObject.Instantiate(Resources.Load("GizmoCommon")) as GameObject;
            commonGizmo.transform.SetParent(worldObjectContainer);
            commonGizmo.transform.position = new Vector3(-5.65f, -1.2f, 0f);
            commonGizmo.transform.Rotate(new Vector3(0f, 0f, 0f));
            commonGizmo.transform.localScale = new Vector3(1f, 1f, 1f);
            GameObject structureGO3 = GameObject.Instantiate(Resources.Load("Structure001")) as GameObject;
            structureGO3.transform.position = new Vector3(-5.65f, -1.2f, 0f);
            structureGO3.transform.SetParent(commonGizmo.transform);
            structureGO3.AddComponent<GizmoPartView>();
            // OverrideViewModel is set and the part is tied to its parent gizmo's view directly
            // rather than through a view model.
            structureGO3.GetComponent<GizmoPartView>().OverrideViewModel = true;
            structureGO3.GetComponent<GizmoPartView>()._ParentGizmo = commonGizmo.GetView<CommonGizmoView>();
            

            GameObject gizmoView = GameObject.Instantiate(Resources.Load("GizmoConvyingBelt")) as GameObject;
            gizmoView.transform.position = new Vector3(-3.58f, 2.83f, 0f);
            gizmoView.transform.Rotate(new Vector3(0f, 0f, 0f));
            gizmoView.transform.localScale = new Vector3(1f, 1f, 1f);
            gizmoView.transform.SetParent(worldObjectContainer);


            GameObject rotateGizmo = GameObject.Instantiate(Resources.Load("GizmoRotate")) as GameObject;
            rotateGizmo.transform.position = new Vector3(3.89f, -0.26f, 0f);
            rotateGizmo.transform.Rotate(new Vector3(0f, 0f, 0f));
            rotateGizmo.transform.localScale = new Vector3(1f, 1f, 1f);
            rotateGizmo.transform.SetParent(worldObjectContainer);
            GameObject structureGOInside = GameObject.Instantiate(Resources.Load("RotateStructure")) as GameObject;
            structureGOInside.transform.position = new Vector3(3.89f, -0.26f, 0f);
            structureGOInside.transform.SetParent(rotateGizmo.transform.FindChild("Center").transform);
            structureGOInside.AddComponent<GizmoPartView>();
            structureGOInside.GetComponent<GizmoPartView>().OverrideViewModel = true;
            structureGOInside.GetComponent<GizmoPartView>()._ParentGizmo = rotateGizmo.GetView<RotateGizmoView>();

            GameObject pzv = GameObject.Instantiate(Resources.Load("ProhibitedZone")) as GameObject;
            pzv.transform.position = new Vector3(-2, -2, 0);
            pzv.transform.SetParent(prohibitedZoneContainer);
            // Four corners of a 10 by 5 rectangle, added as unnamed children in order relative to
            // the zone at (-2,-2,0).
            List<Vector3> originVerticesPosition = new List<Vector3>();
            originVerticesPosition.Add(new Vector3(0, 0, 0));
            originVerticesPosition.Add(new Vector3(10, 0, 0));
            originVerticesPosition.Add(new Vector3(10, 5, 0));
            originVerticesPosition.Add(new Vector3(0, 5, 0));
            for (int j = 0; j < originVerticesPosition.Count; j++)
            {
                Vector3 position = originVerticesPosition[j];
                GameObject son = new GameObject();
                son.transform.SetParent(pzv.transform);
                son.transform.localPosition = position;
            }

            // As in CurrentLevelChanged, the clear command is issued before the new level is
            // parented under LevelContainer.
            LevelManager.ExecuteClearLevelContainer();
            level.transform.parent = LevelContainer;
        }
    }
}
