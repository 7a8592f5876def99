using UnityEngine;

public class Credits : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void onCreditsClick(){
		// Switches to build index 5; the index must match the build settings order.
		Application.LoadLevel (5);
	}
}
