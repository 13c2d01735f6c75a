/*
 * Builds a jointed assembly of child pieces under a "GizmoContainer" child, shows two sprites
 * picked by skin, and saves or restores the whole layout as JSON. Each editor gizmo pass runs
 * RefreshSelf, which goes through a pending apply, standardization, a child rescan, sprite
 * rendering and an optional serialize, in that order. DoTryApply, DoStandardization and
 * DoTrySerialize are one-shot triggers that are cleared when they run. Apply rebuilds the children
 * from nested JSON through CreateAGizmoWood, restores the transform and joint settings, then
 * rescans and standardizes. The gs array, Json and currentSkin are shared by these steps.
 */
using System;
using UnityEngine;
using RenleDor.AEX;
using Newtonsoft.Json;

namespace sylalia {
	public class GizmoAxis : MonoBehaviour, ICustomSerializable {
		public Transform GizmoContainer;

		/// <summary>
		/// Sprite names for the "fixed" renderer, one per skin, read by RenderAxis.
		/// </summary>
		public static string s_wood_axis_fixed_roll = "gizmo_wood_axis_fixed_Roll";
		public static string s_bathroom_axis_fixed_roll = "gizmo_bathRoom_axis_fixed_Roll";
		public static string s_garbage_axis_fixed_roll = "gizmo_garage_axis_fixed_Roll";
		public static string s_kitchen_axis_fixed_roll = "gizmo_kitchen_axis_fixed_Roll";
		public static string s_bedroom_axis_fixed_roll = "gizmo_bedroom_axis_fixed_Roll";
		public static string s_backyard_axis_fixed_roll = "gizmo_backyard_axis_fixed_Roll";

		/// <summary>
		/// Sprite names for the "roll" renderer; while a name is empty, RenderAxis loads nothing
		/// and disables that renderer.
		/// </summary>
		public static string s_wood_axis_roll = string.Empty;
		public static string s_bathroom_axis_roll = string.Empty;
		public static string s_garbage_axis_roll = string.Empty;
		public static string s_kitchen_axis_roll = string.Empty;
		public static string s_bedroom_axis_rool = string.Empty;
		public static string s_backyard_axis_rool = string.Empty;

		public bool DoDrawUnityCommonGizmos;
		public bool DoStandardization;
		public bool DoTrySerialize;
		public static bool ForceDetail;

		/// <summary>
		/// Child pieces in container order, rebuilt by SetupChildren; index 0 is the pivot in
		/// Standardization.
		/// </summary>
		public Transform[] gs;
		public GizmoWoodSkin currentSkin;

		public Bounds RenderBounds;

		private string Json;
		private GizmoWoodSkin overrideSkin;

		public string DoTryApply = string.Empty;
		public bool SkinDirty = true;

		void OnDrawGizmos(){
			RefreshSelf();
			DrawGizmos();
		}

		public void RefreshSelf(){
			TryApply();
			Standardization();

			SetupChildren();
			RenderAxis();

			SkinDirty = false;

			TrySerialize();
		}

		/// <summary>
		/// Requires children named "fixed" and "roll", each with a SpriteRenderer; a skin outside
		/// the six handled cases throws.
		/// </summary>
		public void RenderAxis(){
			string fixed_roll = null;
			string roll = null;
			switch (currentSkin) {
			case GizmoWoodSkin.WOOD:
				fixed_roll = s_wood_axis_fixed_roll;
				roll = s_wood_axis_roll;
				break;

			case GizmoWoodSkin.BATHROOM:
				fixed_roll = s_bathroom_axis_fixed_roll;
				roll = s_bathroom_axis_roll;
				break;

			case GizmoWoodSkin.GARBAGE:
				fixed_roll = s_garbage_axis_fixed_roll;
				roll = s_garbage_axis_roll;						
				break;

			case GizmoWoodSkin.KITCHEN:
				fixed_roll = s_kitchen_axis_fixed_roll;
				roll = s_kitchen_axis_roll;
				break;

			case GizmoWoodSkin.BEDROOM:
				fixed_roll = s_bedroom_axis_fixed_roll;
				roll = s_bedroom_axis_rool;
				break;

			case GizmoWoodSkin.BACKYARD:
				fixed_roll = s_backyard_axis_fixed_roll;
				roll = s_backyard_axis_rool;
				break;

			default:
				throw new ArgumentOutOfRangeException();
			}

			// Setup: Fixed
			var fixedImage = AssetBundleManager.GetSprite ("structuresprite", fixed_roll, "GameDesign");

			// Roll
			Sprite rollImage = null;
			if(!string.IsNullOrEmpty(roll)){
				rollImage = AssetBundleManager.GetSprite ("structuresprite", roll, "GameDesign");
			}

			Transform p = transform;

			p.FindChild("fixed").GetComponent<SpriteRenderer>().sprite = fixedImage;
			if (rollImage != null) {
				p.FindChild("roll").GetComponent<SpriteRenderer>().sprite = rollImage;
				p.FindChild ("roll").GetComponent<SpriteRenderer> ().enabled = true;
			} else {
				p.FindChild ("roll").GetComponent<SpriteRenderer> ().enabled = false;
			}
		}

	    #region Common Methods
		public void DrawGizmos(){
		}

		/// <summary>
		/// Auto-configuration is switched on and then off on both joints, so it always ends off.
		/// </summary>
		public void Standardization_Anchor(){
			var hj = GetComponent<HingeJoint2D> ();
			hj.autoConfigureConnectedAnchor = true;
			hj.autoConfigureConnectedAnchor = false;

			var dj = gameObject.EnsureComponent<DistanceJoint2D> ();
			dj.autoConfigureConnectedAnchor = true;
			dj.autoConfigureConnectedAnchor = false;
		}

		public void Standardization(){
			// Clears its own flag first, so it runs once per request.
			if(DoStandardization){
				DoStandardization = false;

				if (GizmoContainer != null) {
					// Children are detached and then re-parented below, each reset to identity
					// rotation and unit scale.
					GizmoContainer.DetachChildren ();
				}
				transform.localScale = Vector3.one;

				Rigidbody2D mRbPiovt = new Rigidbody2D();
				for (int i = 0; i < gs.Length; i++) {
					var t = gs [i];
					// The first piece is the pivot: it loses any FixedJoint2D, and every later
					// piece is fixed to its Rigidbody2D.
					if(i == 0){
						mRbPiovt = t.GetComponent<Rigidbody2D> ();
						var fj = t.GetComponent<FixedJoint2D> ();
						if(fj != null){
							DestroyImmediate (fj);
						}
					}else{
						var fj = t.gameObject.EnsureComponent<FixedJoint2D> ();
						fj.connectedBody = mRbPiovt;
					}

					t.SetParent (GizmoContainer);
					t.localRotation = Quaternion.identity;
					t.localScale = Vector3.one;
				}

				// The hinge and distance joint on this object both attach to the pivot body.
				var mPivot = GetComponent<HingeJoint2D> ();
				mPivot.connectedBody = mRbPiovt;

				var mDistLimit = GetComponent<DistanceJoint2D> ();
				mDistLimit.connectedBody = mRbPiovt;

				var mainRB = GetComponent<Rigidbody2D> ();
				mainRB.collisionDetectionMode = CollisionDetectionMode2D.Continuous;

				Standardization_Anchor();
			}
		}
		#endregion

		/// <summary>
		/// Rescans the container in its current child order, so the pivot is whatever child is
		/// first.
		/// </summary>
		public void SetupChildren(){
			GizmoContainer = transform.FindChild ("GizmoContainer");

			gs = new Transform[GizmoContainer.childCount];
			for (int i = 0; i < GizmoContainer.childCount; i++) {
				gs [i] = GizmoContainer.GetChild (i);
			}

			RenderBounds = GetRenderWorldBound_Wood ();
		}

		/// <summary>
		/// Uses the gs from the last scan; callers must rescan afterwards.
		/// </summary>
		public void DestroyAllGizmos(){
			for (int i = 0; i < gs.Length; i++) {
				var t = gs [i];
				DestroyImmediate (t.gameObject);
			}
		}

		public void CreateAGizmoWood(string json){
			var go = AssetBundleManager.GetAssetByType<GameObject> ("structureprefab", "GizmoWood_Clone", "GameDesign");
			var gizmoWood = GameObject.Instantiate (go);
			gizmoWood.name = "GizmoWood";

			gizmoWood.transform.SetParent (GizmoContainer);

			// A clone is configured only when it has JSON; it takes this object's currentSkin, so
			// that must be set before calling.
			if (!string.IsNullOrEmpty (json)) {
				var gw = gizmoWood.EnsureComponent<GizmoWood> ();
				gw.SetOverrideSkin (currentSkin);
				gw.Apply (json);

				gw.DoDrawGizmos = false;
			}
		}

		public Bounds GetRenderWorldBound_Wood(){
			// Includes inactive renderers but skips the "fixed" and "roll" sprites. The first
			// match seeds the box; for x spans 0..2 and 3..5 the result has center 2.5 and size 5
			// on x. With no matches it returns an empty box at the origin.
			Renderer[] rs = gameObject.GetComponentsInChildren<Renderer> (true);
			Bounds b = new Bounds ();

			bool isFirst = true;
			foreach (var r in rs) {
				if(r.gameObject.name != "fixed" && r.gameObject.name != "roll"){
					if (isFirst) {
						isFirst = false;
						b = new Bounds (r.bounds.center, r.bounds.size);
					}
					b.Encapsulate (r.bounds);
				}
			}
			return b;
		}

		public void TrySerialize(){
			if (DoTrySerialize) {
				DoTrySerialize = false;

				DoSerialize ();

				// Logs the name, instance ID and JSON for copying.
				Debug.LogFormat ("Name/InstanceID: {0} / {1}, Json:\n{2}", name, GetInstanceID(), Json);
			}
		}

		public string TryApply(){
			if(!string.IsNullOrEmpty(DoTryApply)){
				Apply (DoTryApply);

				DoTryApply = string.Empty;
			}
			return null;
		}

		public string DoSerialize(){
			var hj = GetComponent<HingeJoint2D> ();
			SerializeStruct s = new SerializeStruct ();
			// Pieces without a GizmoWood leave a null slot, which Apply skips.
			s.Gizmos = new SerializeStruct.GizmoInfo[gs.Length];
			s.Pos = transform.localPosition.Serialize ();
			s.Rot = transform.localRotation.eulerAngles.Serialize ();
			s.HJ = new SerializeStruct.HingeJointProperty () {
				UseMotor = hj.useMotor,
				Speed = hj.motor.motorSpeed,
				MaxForce = hj.motor.maxMotorTorque,
				ConnectedAnchor = ((Vector3)hj.connectedAnchor).Serialize()
			};

			for (int i = 0; i < gs.Length; i++) {
				GizmoWood gw = gs [i].GetComponent<GizmoWood> ();
				if (gw != null) {
					s.Gizmos [i] = new SerializeStruct.GizmoInfo () {
						GizmoType = "GizmoWood",
						Json = gw.DoSerialize ()
					};
				}
			}
			Json = JsonConvert.SerializeObject (s);
			return Json;
		}

		public void SetOverrideSkin(GizmoWoodSkin overrideSkin){
			this.overrideSkin = overrideSkin;
		}

		public void Apply(string data){
			Json = data;
			var ss = JsonConvert.DeserializeObject<SerializeStruct> (Json);

			DestroyAllGizmos ();

			// Set before the children are created so each new piece takes this skin.
			currentSkin = overrideSkin;
			SkinDirty = true;

			for (int i = 0; i < ss.Gizmos.Length; i++) {
				var g = ss.Gizmos [i];
				if (g != null && g.GizmoType == "GizmoWood") {
					CreateAGizmoWood (g.Json);
				}
			}

			transform.localPosition = Vector3_Extend.ParseSerialize (ss.Pos);
			transform.localRotation = Quaternion.Euler(Vector3_Extend.ParseSerialize (ss.Rot));

			var hj = GetComponent<HingeJoint2D> ();
			hj.autoConfigureConnectedAnchor = false;
			// The hinge and the distance joint share the stored anchor, and the distance joint is
			// held at zero length.
			hj.connectedAnchor = Vector3_Extend.ParseSerialize (ss.HJ.ConnectedAnchor);
			hj.motor = new JointMotor2D () {
				motorSpeed = ss.HJ.Speed,
				maxMotorTorque = ss.HJ.MaxForce
			};
			hj.useMotor = ss.HJ.UseMotor;

			var dj = GetComponent<DistanceJoint2D> ();
			dj.autoConfigureDistance = false;
			dj.distance = 0;
			dj.autoConfigureConnectedAnchor = false;
			dj.connectedAnchor = Vector3_Extend.ParseSerialize (ss.HJ.ConnectedAnchor);

			// Rescans to pick up the new pieces, then forces standardization to rebuild the
			// joints.
			SetupChildren ();
			DoStandardization = true;
			Standardization ();
		}

		void Start(){
			// Sets the sprites once at startup.
			RenderAxis ();
		}

		/// <summary>
		/// JSON shape: each child is stored as a type tag plus its own JSON string, and HJ holds
		/// both the hinge motor and the shared connected anchor.
		/// </summary>
		public class SerializeStruct{
			public GizmoInfo[] Gizmos;
			public string Pos;
			public string Rot;

			public class GizmoInfo{
				public string GizmoType;
				public string Json;
			}

			public HingeJointProperty HJ;
			public class HingeJointProperty{
				public bool UseMotor;
				public float Speed;
				public float MaxForce;

				public string ConnectedAnchor;
			}
		}
	}
}
