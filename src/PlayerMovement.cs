/*
 * Moves the player with the arrow keys at MoveSpeed units per second, scaled by frame time.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerMovement : MonoBehaviour {
	public float MoveSpeed = 6.0f;
	// The standing sprite of each skin, in SkinSelect's image order.
	public List<Sprite> StandingSprites = new List<Sprite>();

	/// <summary>
	/// Each key is checked separately, so opposite keys cancel and diagonals combine, and Translate
	/// moves along the object's local axes.
	/// </summary>
	void Update () {
		if (Input.GetKey (KeyCode.UpArrow)) {
			transform.Translate(new Vector2 (0, 1) * MoveSpeed * Time.deltaTime);

		}
		
		if (Input.GetKey (KeyCode.DownArrow)) {
			transform.Translate(new Vector2 (0, 1) * -MoveSpeed * Time.deltaTime);
			
		}
		
		if (Input.GetKey (KeyCode.LeftArrow)) {
			transform.Translate(new Vector2 (1, 0) * -MoveSpeed * Time.deltaTime);
			
		}
		
		if (Input.GetKey (KeyCode.RightArrow)) {
			transform.Translate(new Vector2 (1, 0) * MoveSpeed * Time.deltaTime);
			
		}
		
	}
}
