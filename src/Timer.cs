/*
 * Counts targetTime down each frame, shows it as whole seconds truncated toward zero, and loads
 * scene 6 once it reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour {

	public GameObject timeText;
	public float targetTime = 120;

	void Update(){
		targetTime-= Time.deltaTime;
		timeText.GetComponent<Text> ().text = ((int)targetTime).ToString ();

		if(targetTime <= 0f){
			endGame();
		}
	}
	void endGame(){
		Application.LoadLevel (6);
	}
}
