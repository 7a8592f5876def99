using UnityEngine;

public class Instructions : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void onInstructionsClick(){
		// Build index 4 must stay the instructions scene in build settings.
		Application.LoadLevel (4);
	}
}
