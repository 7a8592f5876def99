using UnityEngine;

public class Title : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Any key or mouse button moves on to build index 1.
		if (Input.anyKey) {
			Application.LoadLevel(1);
		}
	}
}
