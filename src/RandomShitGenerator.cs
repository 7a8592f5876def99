/*
 * Shows a sprite picked at random from StuffSprites; the integer Random.Range excludes Count, so
 * every index can come up.
 */
using UnityEngine;
using System.Collections.Generic;

public class RandomShitGenerator : MonoBehaviour {
	private int StuffSpriteNumber;
	public List<Sprite> StuffSprites =  new List<Sprite>();
	
	// Use this for initialization
	void Start () {
		StuffSpriteNumber = Random.Range (0, StuffSprites.Count);
		GetComponent<SpriteRenderer> ().sprite = StuffSprites [StuffSpriteNumber];
	}	
}
