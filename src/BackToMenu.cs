using UnityEngine;

public class BackToMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void onMenuClick(){
		// Build index 1 is the scene Title also loads on any key.
		Application.LoadLevel (1);
	}
}
