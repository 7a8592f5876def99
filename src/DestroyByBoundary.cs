/*
 * Destroys enemy objects once they leave this object's trigger area.
 */
using UnityEngine;

public class DestroyByBoundary : MonoBehaviour {
	
	void OnTriggerExit2D(Collider2D other) {
		if(other.tag == "Enemy"){
			Destroy(other.gameObject);
		}
	}
}
