/*
 * Launches the object along its up axis and layers its sprite around the player by height.
 */
using UnityEngine;

public class Mover : MonoBehaviour {
	private GameObject player;
	public float speed;
	
	// Use this for initialization
	void Start () {
		player = GameObject.Find ("Player");
		GetComponent<Rigidbody2D> ().velocity = transform.up * speed;
	}
	
	// Update is called once per frame
	void Update () {

		// Higher objects sort at 3 and lower ones at 7, and at equal height the previous order
		// stays.
		if (transform.position.y > player.transform.position.y) {
			GetComponent<SpriteRenderer>().sortingOrder = 3;
		}
		if (transform.position.y < player.transform.position.y) {
			GetComponent<SpriteRenderer>().sortingOrder = 7;
		}
		
	}


}
