/*
 * Requests 60 frames per second, and each Update moves deltaTime 10% toward the latest frame time.
 */
using UnityEngine;

public class FPSDisplay : MonoBehaviour {

	private float deltaTime;
	void Update() {
		deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
	}
	private void Awake () {
		Application.targetFrameRate = 60;
	}
	void OnGUI() {
		
	}
}
