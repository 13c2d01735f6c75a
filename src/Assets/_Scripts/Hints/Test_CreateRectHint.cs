/*
 * Drives a CreateRectHint from two-finger touches by placing two marker transforms at the touch
 * points in world space. Handlers are subscribed to EasyTouch and EasyTouchEx events on enable and
 * removed on disable. Starting a two-finger touch puts the hint in Size mode. Lifting one finger
 * switches it to Rotation, anchored at that finger's marker, and lifting the second sets Finally.
 * Each handler calls Set2FingerPosition before touching CRH, because the CRH calls read the marker
 * positions it has just written.
 */
using UnityEngine;
using HedgehogTeam.EasyTouch;

namespace sylalia {
	public class Test_CreateRectHint : MonoBehaviour {
		public Transform FingerA;
		public Transform FingerB;
		public CreateRectHint CRH;

		// Use this for initialization
		void Start () {
			// Markers are looked up among direct children, replacing any values assigned in the
			// Inspector.
			FingerA = transform.FindChild("FingerA");
			FingerB = transform.FindChild("FingerB");

			// Hides both markers until a touch arrives; the gesture is not read when enable is
			// false, so null is accepted.
			Set2FingerPosition(null, false);
		}
	
		// Update is called once per frame
		void Update () {
		
		}

		/// <summary>
		/// With OnlyOne set, only FingerA moves, to the gesture position, and FingerB is hidden;
		/// FingerA's active state is left as it was.
		/// </summary>
		void Set2FingerPosition(Gesture gesture, bool enable, bool OnlyOne = false){
			if(enable){
				if(OnlyOne){
					FingerA.position = Camera.main.ScreenToWorldPoint(gesture.position);
					FingerB.gameObject.SetActive(false);
				}else{
					Vector2[] fps = EasyTouchEx.instance.GetTwoFingerPositions();

					FingerA.position = Camera.main.ScreenToWorldPoint(fps[0]);
					FingerB.position = Camera.main.ScreenToWorldPoint(fps[1]);
					FingerA.gameObject.SetActive(true);
					FingerB.gameObject.SetActive(true);
				}
			}else{
				FingerA.gameObject.SetActive(false);
				FingerB.gameObject.SetActive(false);
			}
		}

		void EasyTouchEx_On_TouchDownSingle2Fingers (Gesture gesture)
		{
			Set2FingerPosition(gesture, true, true);

			CRH.SetRotation(FingerA.position);
		}

		void EasyTouchEx_On_TouchStartSingle2Fingers (Gesture gesture)
		{
			Set2FingerPosition(gesture, true);

			CRH.Mode = CreateRectHint.HintMode.Size;
			CRH.SetSizeAnim(FingerA.position, FingerB.position);
		}

		void EasyTouchEx_On_TouchUpSecond2Fingers (Gesture gesture)
		{
			Set2FingerPosition(gesture, false);
			CRH.Mode = CreateRectHint.HintMode.Finally; 
		}

		void EasyTouchEx_On_TouchUpFirst2Fingers (Gesture gesture)
		{
			Set2FingerPosition(gesture, true);

			CRH.Mode = CreateRectHint.HintMode.Rotation;

			// Index 0 picks FingerA and any other index picks FingerB, using positions refreshed
			// from both fingers on the first line of this handler.
			if(gesture.fingerIndex == 0){
				CRH.SetRotationPA(FingerA.position);
			}else{
				CRH.SetRotationPA(FingerB.position);
			}

			// Then collapses to a single marker at the gesture position, hiding FingerB.
			Set2FingerPosition(gesture, true, true);
		}

		void EasyTouch_On_TouchDown2Fingers (Gesture gesture)
		{
			Set2FingerPosition(gesture, true);

			CRH.SetSize(FingerA.position, FingerB.position, true);
		}
	
		void EasyTouch_On_TouchStart2Fingers (Gesture gesture)
		{
			Set2FingerPosition(gesture, true);

			CRH.Mode = CreateRectHint.HintMode.Size;
			CRH.SetSize(FingerA.position, FingerB.position, true);
		}

		void OnEnable()
		{
			EasyTouch.On_TouchStart2Fingers += EasyTouch_On_TouchStart2Fingers;
			EasyTouch.On_TouchDown2Fingers += EasyTouch_On_TouchDown2Fingers;

			EasyTouchEx.On_TouchUpFirst2Fingers += EasyTouchEx_On_TouchUpFirst2Fingers;
			EasyTouchEx.On_TouchUpSecond2Fingers += EasyTouchEx_On_TouchUpSecond2Fingers;
			EasyTouchEx.On_TouchStartSingle2Fingers += EasyTouchEx_On_TouchStartSingle2Fingers;
			EasyTouchEx.On_TouchDownSingle2Fingers += EasyTouchEx_On_TouchDownSingle2Fingers;
		}
		
		/// <summary>
		/// Removes the same six handlers, so the static events stop calling this object once it is
		/// disabled.
		/// </summary>
		void OnDisable()
		{
			EasyTouch.On_TouchStart2Fingers -= EasyTouch_On_TouchStart2Fingers;
			EasyTouch.On_TouchDown2Fingers -= EasyTouch_On_TouchDown2Fingers;

			EasyTouchEx.On_TouchUpFirst2Fingers -= EasyTouchEx_On_TouchUpFirst2Fingers;
			EasyTouchEx.On_TouchUpSecond2Fingers -= EasyTouchEx_On_TouchUpSecond2Fingers;
			EasyTouchEx.On_TouchStartSingle2Fingers -= EasyTouchEx_On_TouchStartSingle2Fingers;
			EasyTouchEx.On_TouchDownSingle2Fingers -= EasyTouchEx_On_TouchDownSingle2Fingers;
		}
	}
}
