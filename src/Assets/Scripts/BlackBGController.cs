/*
 * Fades a panel's image material in or out over about 0.2 seconds of unscaled time whenever Active
 * changes. The setter shows the panel and zeroes "_a" on activation. Update then ramps "_a" and
 * sets the panel's final visibility. The first instance to wake is exposed statically.
 */
using UnityEngine;

using UnityEngine.EventSystems;
using UnityEngine.UI;

public class BlackBGController : MonoBehaviour {

	private static BlackBGController instance;

	public static BlackBGController Instance{
		get{ 
			return instance;
		}
	}

	public void Awake(){
		if (instance == null) {
			instance = this;
		}
	}

	public GameObject PanelButton;


	private bool active;

	public bool Active {
		get {
			return active;
		}
		set {
			if (active != value)
			{
				active = value;
				PlayAnim = true;
				time = 0;

				if (value) {
					// Activation starts from transparent and shows the panel immediately, so the
					// fade-in is visible. Deactivation leaves the panel shown until Update hides
					// it.
					Material.SetFloat ("_a", 0);
					PanelButton.SetActive (true);
				} 
			}
		}
	}


	private bool PlayAnim;

	private Material material;
	private Material Material{
		get{ 

			// Cached on first use and stays null while PanelButton is unset.
			if (material == null && PanelButton != null) {
				material = PanelButton.GetComponent<Image> ().materialForRendering;
			}

			return material;
		}
	}

	private float time;

	void Update () {

		if (PlayAnim) {

			if (Active) {
				// Lerp clamps t, so "_a" reaches 1 at 0.2s. On fade-out, 1 - time*10 hits 0 at
				// 0.1s and holds there until the 0.2s cutoff.
				Material.SetFloat ("_a", Mathf.Lerp (0, 1, time * 5));
			} else {
			
				Material.SetFloat ("_a", Mathf.Lerp (0, 1, 1 - time * 10));
			}

			if (time > 0.2f) {
				PanelButton.SetActive (Active);
				// Restores "_a" to 1 after hiding, so the next activation's reset to 0 starts from
				// a known state.
				Material.SetFloat ("_a", 1);
				PlayAnim = false;
			}
			time += Time.unscaledDeltaTime;

		}

	} 

}
