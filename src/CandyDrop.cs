/*
 * Destroys its own game object a set number of seconds after it starts, using a coroutine launched
 * from Start.
 */
using UnityEngine;
using System.Collections;

public class CandyDrop : MonoBehaviour {
	public float time;

	IEnumerator WaitThenDoThings(float time)
	{
		yield return new WaitForSeconds(time);
		Destroy(gameObject);
		yield break;
	}

	// Use this for initialization
	void Start()
	{
		StartCoroutine (WaitThenDoThings (time));
	}
}
