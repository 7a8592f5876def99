using UnityEngine;

public class PlayGame : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void onClick(){
		// Index 2 is where PlayerSkinControl reads the SkinSelect choice.
		Application.LoadLevel (2);
	}
}
