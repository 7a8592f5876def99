/*
 * Moves the object with W, A, S and D at movecube units per second along its local axes, with each
 * key adding its own step so diagonals combine.
 */
using UnityEngine;

public class cubemovement : MonoBehaviour {
	public float movecube = 6.0f;

	void Update () {
		if (Input.GetKey (KeyCode.W)) {
			transform.Translate(new Vector2 (0, 1) * movecube * Time.deltaTime);
		
		}

		if (Input.GetKey (KeyCode.S)) {
			transform.Translate(new Vector2 (0, 1) * -movecube * Time.deltaTime);
			
		}

		if (Input.GetKey (KeyCode.A)) {
			transform.Translate(new Vector2 (1, 0) * -movecube * Time.deltaTime);
			
		}

		if (Input.GetKey (KeyCode.D)) {
			transform.Translate(new Vector2 (1, 0) * movecube * Time.deltaTime);
			
		}

	}
}
