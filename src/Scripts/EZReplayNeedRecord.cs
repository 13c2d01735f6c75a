using UnityEngine;

public class EZReplayNeedRecord : MonoBehaviour {


	// Use this for initialization
	void Start () {
		if (EZReplayManager.get.getCurrentMode() == EZReplayManager.Mode.Recording) {
			EZReplayManager.get.mark4Recording (this.gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
