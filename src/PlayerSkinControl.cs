/*
 * Keeps the chosen skin index and the score across scene loads: in scene 2 it copies the pick from
 * SkinSelect every frame, in scene 3 it resets the score and dresses the player in that skin, and
 * in scene 6 it shows the score.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class PlayerSkinControl : MonoBehaviour {
	public List<RuntimeAnimatorController> PlayerSkinAnimatorControllers = new List<RuntimeAnimatorController>();
	public int PlayerSkinInt = 0;
	public int Score;

	public void Awake(){
		DontDestroyOnLoad(this);

		// FindObjectsOfType also counts this instance, so more than one means an earlier copy
		// survived, and this newer object removes itself.
		if (FindObjectsOfType(GetType()).Length > 1)
		{
			Destroy(gameObject);
		}
	}

	// Update is called once per frame
	void Update () {
		if (Application.loadedLevel == 2) {
			this.PlayerSkinInt = GameObject.Find ("Main Camera").GetComponent<SkinSelect> ().GetCurrentImageInt ();
		}
	}
	
    void OnLevelWasLoaded() {
		if (Application.loadedLevel == 3) {
			this.Score = 0;
			if (GameObject.Find("Player") != null){
				GameObject.Find ("Player").GetComponent<Animator> ().runtimeAnimatorController = PlayerSkinAnimatorControllers [PlayerSkinInt];
				GameObject.Find ("Player").GetComponent<SpriteRenderer> ().sprite = GameObject.Find("Player").GetComponent<PlayerMovement>().StandingSprites[PlayerSkinInt];
			}
		}
		if(Application.loadedLevel == 6) {
			GameObject.Find ("ScoreText").GetComponent<Text> ().text = this.Score.ToString ();
		}
	}
}
