/*
 * Handles the player's trigger contacts: enemies cost points, play the hit clip and spawn a hit
 * effect, while lit houses ring, award points, go dark and start the pumpkin display animation.
 */
using UnityEngine;

public class CollitionTracker : MonoBehaviour {
	private ScoreKeeper Score;
	private GameObject house;
	public AudioClip HitAudio;
	public GameObject HitPlayer;
	
	private GameObject gameControllerObject;
	private GameObject PumpkinUI;
	// Use this for initialization
	void Start () {
		gameControllerObject = GameObject.FindGameObjectWithTag ("GameController");
		PumpkinUI = GameObject.Find ("PumpkinUI");
		
		if (gameControllerObject != null) {
			Score = gameControllerObject.GetComponent<ScoreKeeper> ();
		}
		if (Score == null) {
			Debug.Log("Cannot find 'GameController' script");
		}
	}
	
	/// <summary>
	/// The two tag checks are independent, and a house pays out only once because UnliteHouseLights
	/// clears Lit.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "Enemy") {
			Score.LosePoints();

			GetComponent<AudioSource> ().clip = HitAudio;
			GetComponent<AudioSource>().Play ();

			// This runs after LosePoints, so a hit that brings the score to zero spawns no hit
			// effect.
			if(gameControllerObject.GetComponent<ScoreKeeper>().Score > 0){
				Instantiate(HitPlayer, transform.position, transform.rotation);
			}
		} 
		if (other.tag == "House") {
			other.GetComponent<House>().PlayAudio();
			if(other.GetComponent<House>().Lit == true){
				Score.GainPoints();
				other.GetComponent<House>().UnliteHouseLights();
				PumpkinUI.GetComponent<Animator>().SetBool("Animate",true);

			}
		}

	}
}
