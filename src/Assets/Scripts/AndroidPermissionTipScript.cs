/*
 * Fills two TextMesh labels with localized text from a JSON resource, then requests a list of
 * Android permissions when the screen is tapped. Start loads the JSON first, because GetStr reads
 * json_data. GetStr picks the entry for the device language and falls back to the "_" key. The
 * click subscription is tied to the GameObject's lifetime through AddTo.
 */
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SA.Android.Manifest;
using SA.Common.Pattern;
using UniRx;

public class AndroidPermissionTipScript : MonoBehaviour
{
	public List<AN_Permission> np;
	public MeshRenderer text0;
	public MeshRenderer text1;

	public TextAsset json_data;

	public JObject jo;

	public AndroidPermissionTipScript ()
	{
	}

	void  Start ()
	{
		// Must come before the GetStr calls below, which parse json_data.text.
		json_data = Resources.Load<TextAsset> ("AndroidPermissionScreen/apt_locate");
		this.text0.sortingOrder = 2;
		this.text1.sortingOrder = 2;

		string content = GetStr ("android", "tip");
		string _content = GetStr ("android", "tip2");

		this.text0.GetComponent<TextMesh> ().text = content;
		this.text1.GetComponent<TextMesh> ().text = _content;

		// Delay shifts every per-frame tick by one second, so clicks are only checked from about a
		// second after Start.
		Observable.EveryUpdate ().Delay (TimeSpan.FromSeconds (1)).Subscribe (_ => {
			if (Input.GetMouseButtonDown (0)) {
				Debug.Log ("AndroidPermissionTipScript");
				PermissionsManager.Instance.RequestPermissions (np.ToArray ());
			}
		}).AddTo (gameObject);
	}

	public string GetStr (string platform, string tag)
	{
		

		// SystemLanguage enum names such as "English" are the lookup keys under jo[platform][tag].
		// When the key is missing, the "_" entry is used.
		string tomap = Application.systemLanguage.ToString ();

		Debug.Log ("language: " + tomap);

		// The whole asset is parsed again on each call, and jo is overwritten each time.
		jo = JsonConvert.DeserializeObject<JObject> (json_data.text);

		string str;

		JObject jon = jo [platform] [tag] as JObject;
		JToken tk;
		if (jon.TryGetValue (tomap, out tk)) {
			str = tk.Value<string> ();
		} else {
			str = jon ["_"].Value<string> ();
		}

		return str;
	}
}
