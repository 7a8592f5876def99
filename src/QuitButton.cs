using UnityEngine;

public class QuitButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void onQuitClick(){
		// Application.Quit does nothing in the editor; it only closes built players.
		Application.Quit ();
	}
}
