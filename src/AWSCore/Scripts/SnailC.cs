/*
 * Spins the object about z each frame and, while switcher is set, feeds elapsed time to the
 * material's _CTime until time times |_V| exceeds pi.
 */
using UnityEngine;

public class SnailC : MonoBehaviour {

    public bool switcher;
    bool Switcher;
    public float z;
    public Material material;
    float v;
    float time = 0;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        transform.Rotate(0, 0, z);

        if (switcher)
        {
            Switcher = true;
            material.SetFloat("_V",1);
        }
        else { Switcher = false; }

        if(Switcher) {
            time = time + Time.deltaTime;
            v = material.GetFloat("_V");
			material.SetFloat ("_CTime", time);
			if (time * Mathf.Abs(v) > Mathf.PI) {
				time = 0;
				material.SetFloat ("_CTime", 0);
				// Clearing the flag ends the run.
				switcher = false;
			}
        }
	}
}
