/*
 * Types the public text into the attached TextMesh one more character every 0.1 seconds, beginning
 * when Start runs.
 */
using UnityEngine;
using System.Collections;

public class DrawToStartTip : MonoBehaviour {

	private MeshRenderer TextMeshRenderer;
	private TextMesh TextMesh;

	public string text;

	private string cur_text;

	private int cur_pos = 0;
	// Use this for initialization
	void Start () {
		TextMeshRenderer = GetComponent<MeshRenderer> ();
		TextMesh = GetComponent<TextMesh> ();
		BeginShow ();
	}
	
	private void BeginShow(){
		this.cur_pos = 0;
		// cur_pos is zero here, so this holds an empty string until the coroutine adds characters.
		cur_text = text.Substring (0, this.cur_pos);
		StartCoroutine (Step ());

	}

	private IEnumerator Step(){
		while (cur_pos< text.Length) {
			cur_pos++;
			cur_text = text.Substring (0, this.cur_pos);
			TextMesh.text = cur_text;
			yield return new WaitForSeconds (0.1f);
		}
		yield return null;
	}
}
