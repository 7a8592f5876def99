/*
 * Holds the round's score, shows it in ScoreText and copies it into the persistent
 * PlayerSkinControl object, which Update keeps looking up until it is found.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreKeeper : MonoBehaviour {
	public int Score = 0;
	public GameObject ScoreText;
	public GameObject PlayerSkinControl;
	// Use this for initialization
	void Start () {
		UpdateScore();
	}
	
	// Update is called once per frame
	void Update () {
		if (PlayerSkinControl == null) {
			PlayerSkinControl = GameObject.Find("PlayerSkinControl");
		}
	}

	public void LosePoints(){
		// The score never drops below zero: a hit at under 100 points costs nothing.
		if (Score >= 100) {
			Score -= 100;
			UpdateScore ();
		}
	}
	public void GainPoints(){
		Score += 200;
		UpdateScore();
	}

	private void UpdateScore(){
		ScoreText.GetComponent<Text> ().text = Score.ToString ();
		if (PlayerSkinControl != null) {
			PlayerSkinControl.GetComponent<PlayerSkinControl>().Score = Score;
		}
	}
}
