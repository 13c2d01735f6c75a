/*
 * Rebuilds level objects for record playback. The recording side reduces each element to a small
 * JSON reference (level name, element index, tag, prefab name) through EPDToSimpleEPDSer. At
 * replay, CreateAPrefab deserializes that reference, looks the full element data up again in the
 * level data, and dispatches on the tag to one of the Create* builders. Other recorded objects
 * come from asset bundles through CreateAPrefabFromAssetsBundle, which attaches replay-specific
 * components by key. The shared Skin, Sprite and ball settings are inspector fields read by these
 * builders.
 */
using System;
using System.Linq;
using GameDataEditor;
using UnityEngine;
using sylalia;
using uFrame.MVVM.Bindings;


namespace RenleDor.AEX
{
	public class GameRecordService : GameRecordServiceBase
	{
		// 静态实例
		[uFrame.IOC.Inject]
		public static GameRecordService Instance;

		/// <summary>
		/// Finds the service on the "Kernel/Services" scene object, so that object must exist and
		/// carry this component when this is called.
		/// </summary>
		static public GameRecordService GetService()
		{
			UnityEngine.GameObject go = GameObject.Find("Kernel/Services") ;
			return go.GetComponent<GameRecordService>();
		}
		/// <summary>
		/// Skin passed to every wood and axis gizmo built by CreateGizmoWood and CreateGizmoAxis.
		/// </summary>
		public sylalia.GizmoWoodSkin overrideSkin;

		public Sprite WoodBoard;
		public Texture2D WoodBigTexture;

		/// <summary>
		/// When non-null, this level name replaces the one stored in each serialized reference, so
		/// records can be replayed against a different level.
		/// </summary>
		static public string levelNameInReplay =null;


        //回放时使用测试球
        public bool ForceTutorialBall = true;
        /// <summary>
        /// Key that replaces the requested key for "stageball" assets while ForceTutorialBall is
        /// true.
        /// </summary>
        public readonly  string TutorialBall_AssetsKey = "Ball_0";

		/// <summary>
		/// Only the reference fields are serialized, not position or custom data. CreateAPrefab
		/// reads the rest back from the level data by LSDIdx, so the index must still match the
		/// level's element order at replay.
		/// </summary>
		static public string EPDToSimpleEPDSer(GDEElementPropertyData epd, string StageId, int LSDIdx)
		{
			GizmoSimpleEPD simpleEpd = new GizmoSimpleEPD();
			simpleEpd.LevelName = StageId;
			simpleEpd.LSDIdx = LSDIdx;
			simpleEpd.EPDTag = epd.Tag;
			simpleEpd.PrefabName = epd.PrefabName;
			return Newtonsoft.Json.JsonConvert.SerializeObject(simpleEpd);
		}

		static public GizmoSimpleEPD SimpleEPDSerToSimpleEPD(string epd_ser)
		{
			return Newtonsoft.Json.JsonConvert.DeserializeObject<GizmoSimpleEPD>(epd_ser);
		}

		public GameObject CreateAPrefab(string epd_ser)
		{
			GizmoSimpleEPD simpleEpd = SimpleEPDSerToSimpleEPD(epd_ser);
			GDELevelSceneData levelScene;
			// The lookup uses levelNameInReplay first and falls back to the recorded LevelName.
			GDEDataManager.DataDictionary.TryGetCustom(levelNameInReplay ?? simpleEpd.LevelName, out levelScene);
			// LSDIdx is a zero-based position in Elements; ElementAt throws if it is past the end.
			GDEElementPropertyData epd = levelScene.Elements.ElementAt(simpleEpd.LSDIdx);

			GameObject result = null;
			switch (epd.Tag)
			{
				case (int)GDEToolsExtensions.ItemTagsAdventure.IG_GIZMOS:
					result = CreateGizmoCommon(epd);
					break;
				case (int)GDEToolsExtensions.ItemTagsAdventure.IG_GIZMOROTATE:
					result = CreateGizmoRotate(epd);
					break;
				case (int)GDEToolsExtensions.ItemTagsAdventure.IG_CONVAYINGBELT:
					result = CreateGizmoBelt(epd);
					break;
				case (int)GDEToolsExtensions.ItemTagsAdventure.IG_WOOD:
					result = CreateGizmoWood(epd);
					break;
				case (int)GDEToolsExtensions.ItemTagsAdventure.IG_AXIS:
					result = CreateGizmoAxis(epd);
					break;
				case (int)GDEToolsExtensions.ItemTagsAdventure.IG_PORTAL:
					result = CreateGizmoPortal(epd);
					break;
				case (int)GDEToolsExtensions.ItemTagsAdventure.IG_BLOB:
					result = CreateGizmoBlob(epd);
					break;
			}
			// Returns null when the tag matches none of the seven cases.
			return result;
		}

		/// <summary>
		/// "gameeffect" and "stageball" are loaded with "Artworks" as the last argument, and every
		/// other bundle with "default".
		/// </summary>
		public GameObject CreateAPrefabFromAssetsBundle(string assets_bundle_name, string assets_bundle_key)
		{
			GameObject prefab = null;
			if (assets_bundle_name == "gameeffect")
			{
				prefab = AssetBundleManager.GetAssetByType<GameObject>(assets_bundle_name, assets_bundle_key, "Artworks");
			}
			else if (assets_bundle_name == "stageball")
			{
				if (ForceTutorialBall)
				{
					prefab = AssetBundleManager.GetAssetByType<GameObject>(assets_bundle_name, TutorialBall_AssetsKey, "Artworks");
				}
				else
				{
					prefab = AssetBundleManager.GetAssetByType<GameObject>(assets_bundle_name, assets_bundle_key, "Artworks");
				}
			}
			else
			{
				prefab = AssetBundleManager.GetAssetByType<GameObject>(assets_bundle_name, assets_bundle_key, "default");
			}

			// The component checks below compare the caller's key, not the substituted tutorial
			// key.
			GameObject instance = UnityEngine.Object.Instantiate<GameObject>(prefab);

			if (assets_bundle_key == "ig_replay_hand")
			{
				ReplayHand replayHand = instance.AddComponent<ReplayHand>();
				replayHand.IsReplay = true;
				replayHand.SetEnable(false, true);
			}
			if (assets_bundle_key == "ig_stone")
			{
				instance.AddComponent<TargetObjectView>();
			}
			if (assets_bundle_key == "ig_star")
			{
				instance.AddComponent<IgStarScriptForReplay>();
			}
			return instance;
		}

		public void CreateDetail(GameObject parent, GameObject gsab, GDEElementPropertyData epd)
		{
			LevelManagerView.CreateDetail(parent, gsab, epd);
		}

		/// <summary>
		/// The wrapper keeps its prefab pose, and only the child element gets the recorded
		/// position, rotation and scale. A Resources prefab of that name takes priority over the
		/// "structureprefab" bundle. Only the bundle path calls CreateDetail.
		/// </summary>
		public GameObject CreateGizmoCommon(GDEElementPropertyData epd)
		{
			GameObject gizmo = UnityEngine.Object.Instantiate(Resources.Load("GizmoCommon")) as GameObject;
			string prefabName = epd.PrefabName;
			UnityEngine.Object resource = Resources.Load(prefabName);
			if (resource == null)
			{
				GameObject bundlePrefab = (GameObject)AssetBundleManager.GetAssetByType("structureprefab", prefabName, typeof(GameObject), "default");
				if (bundlePrefab != null)
				{
					GameObject element = UnityEngine.Object.Instantiate<GameObject>(bundlePrefab);
					// The pose is set in world space before parenting; SetParent with its default
					// argument keeps that world pose.
					element.transform.position = epd.Position;
					element.transform.Rotate(epd.Rotation);
					element.transform.localScale = epd.Scale;
					element.transform.SetParent(gizmo.transform);
					CreateDetail(gizmo, element, epd);
				}
			}
			else
			{
				GameObject element = UnityEngine.Object.Instantiate(resource) as GameObject;
				element.transform.position = epd.Position;
				element.transform.Rotate(epd.Rotation);
				element.transform.localScale = epd.Scale;
				element.transform.SetParent(gizmo.transform);
			}
			return gizmo;
		}

		/// <summary>
		/// Unlike CreateGizmoCommon, the recorded pose goes on the wrapper. The child is placed at
		/// an offset from it but is not rotated.
		/// </summary>
		public GameObject CreateGizmoRotate(GDEElementPropertyData epd)
		{
			GameObject gizmo = UnityEngine.Object.Instantiate(Resources.Load("GizmoRotate")) as GameObject;
			gizmo.transform.position = epd.Position;
			gizmo.transform.Rotate(epd.Rotation);
			gizmo.transform.localScale = epd.Scale;
			string prefabName = epd.PrefabName;
			UnityEngine.Object resource = Resources.Load(prefabName);
			if (resource == null)
			{
				GameObject bundlePrefab = AssetBundleManager.GetAssetByType<GameObject>("structureprefab", prefabName, "default");
				if (bundlePrefab != null)
				{
					GameObject element = UnityEngine.Object.Instantiate<GameObject>(bundlePrefab);
					// For example, Position (1,2,0) with SubElementPosition (0,0.5,0) puts the
					// element at (1,2.5,0).
					element.transform.position = epd.Position + epd.HingeJoint.SubElementPosition;
					element.transform.localScale = epd.Scale;
					element.transform.SetParent(gizmo.transform);
					// Details attach to the element's first child, so the bundle prefab needs at
					// least one child or GetChild(0) throws.
					CreateDetail(element, element.transform.GetChild(0).gameObject, epd);
				}
			}
			else
			{
				GameObject element = UnityEngine.Object.Instantiate(resource) as GameObject;
				element.transform.position = epd.Position + epd.HingeJoint.SubElementPosition;
				element.transform.localScale = epd.Scale;
				element.transform.SetParent(gizmo.transform);
			}
			return gizmo;
		}

		/// <summary>
		/// Belt, wood, axis, portal and blob builders share one pattern. Each instantiates a fixed
		/// template, gets its component through EnsureComponent, and rebuilds it from
		/// epd.CustomSerialData.
		/// </summary>
		public GameObject CreateGizmoBelt(GDEElementPropertyData epd)
		{
			GameObject prefab = AssetBundleManager.GetAssetByType<GameObject>("structureprefab", "GizmoBelt_Clone", "GameDesign");
			GameObject instance = UnityEngine.Object.Instantiate<GameObject>(prefab);
			sylalia.GizmoBelt belt = instance.EnsureComponent<sylalia.GizmoBelt>();
			belt.Apply(epd.CustomSerialData);
			return instance;
		}

		public GameObject CreateGizmoWood(GDEElementPropertyData epd)
		{
			GameObject prefab = AssetBundleManager.GetAssetByType<GameObject>("structureprefab", "GizmoWood_Clone", "GameDesign");
			GameObject instance = UnityEngine.Object.Instantiate<GameObject>(prefab);
			sylalia.GizmoWood wood = instance.EnsureComponent<sylalia.GizmoWood>();
			// The override skin is set before Apply runs on the serialized data.
			wood.SetOverrideSkin(overrideSkin);
			wood.Apply(epd.CustomSerialData);
			// Both drawing flags are turned off after Apply.
			wood.DoDrawGizmos = false;
			wood.DoDrawUnityCommonGizmos = false;
			return instance;
		}

		public GameObject CreateGizmoAxis(GDEElementPropertyData epd)
		{
			GameObject prefab = AssetBundleManager.GetAssetByType<GameObject>("structureprefab", "GizmoAxis_Clone", "GameDesign");
			GameObject instance = UnityEngine.Object.Instantiate<GameObject>(prefab);
			sylalia.GizmoAxis axis = instance.EnsureComponent<sylalia.GizmoAxis>();
			axis.SetOverrideSkin(overrideSkin);
			axis.Apply(epd.CustomSerialData);
			axis.DoDrawUnityCommonGizmos = false;
			return instance;
		}

		public GameObject CreateGizmoPortal(GDEElementPropertyData epd)
		{
			// Portals come from the "gameeffect" bundle with "Artworks", unlike the other
			// templates, which use "structureprefab" with "GameDesign".
			GameObject prefab = AssetBundleManager.GetAssetByType<GameObject>("gameeffect", "sendingDoor", "Artworks");
			GameObject instance = UnityEngine.Object.Instantiate<GameObject>(prefab);
			sylalia.GizmoPortal portal = instance.EnsureComponent<sylalia.GizmoPortal>();
			portal.Apply(epd.CustomSerialData);
			return instance;
		}

		public GameObject CreateGizmoBlob(GDEElementPropertyData epd)
		{
			GameObject prefab = AssetBundleManager.GetAssetByType<GameObject>("structureprefab", "Blob_Clone", "GameDesign");
			GameObject instance = UnityEngine.Object.Instantiate<GameObject>(prefab);
			sylalia.GizmoBlob blob = instance.EnsureComponent<sylalia.GizmoBlob>();
			// InitRageSpline runs before Apply.
			blob.InitRageSpline();
			blob.Apply(epd.CustomSerialData);
			return instance;
		}
	}
}
