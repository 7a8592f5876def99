using UnityEngine;

public class CameraMovement : MonoBehaviour {
	public Transform Player;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Only y follows the player; x and z keep their scene values, and the clamp below still
		// runs without a player.
		if (Player != null) {
			Vector3 temp = transform.position;
			temp.y = Player.position.y;
			transform.position = temp;
		}

		//clamping the camera from going out of bounds.
		if(transform.position.y > 51f){
			transform.position = new Vector3(transform.position.x,51, transform.position.z);
		}
		if (transform.position.y < -1f) {
			transform.position = new Vector3(transform.position.x,-1, transform.position.z);
		}
	}
}
