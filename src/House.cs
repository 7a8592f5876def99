/*
 * Gives each house a random lit sprite and the doorbell clip; once unlit it shows the matching
 * unlit sprite, and after the doorbell stops, the clip switches to a random one from GTFOList for
 * later visits.
 */
using UnityEngine;
using System.Collections.Generic;
 
public class House : MonoBehaviour 
{
	private int HouseSpriteNumber;
	public List<Sprite> HouseSprites =  new List<Sprite>();
	public List<Sprite> HouseSpritesUnlit =  new List<Sprite>();
	public AudioClip Doorbell;
	public bool Lit = true;
	public List<AudioClip> GTFOList = new List<AudioClip>();
	
	// Use this for initialization
	void Start () {
		// The same index picks the unlit sprite later, so HouseSpritesUnlit must line up with
		// HouseSprites and be at least as long.
		HouseSpriteNumber = Random.Range (0, HouseSprites.Count);
		GetComponent<SpriteRenderer> ().sprite = HouseSprites [HouseSpriteNumber];
		GetComponent<AudioSource> ().clip = Doorbell;

	}
	
	// Update is called once per frame
	void Update () {
		if (Lit == false && GetComponent<AudioSource> ().isPlaying == false && GetComponent<AudioSource> ().clip == Doorbell) {
			GetComponent<AudioSource> ().clip = GTFOList [Random.Range (0, GTFOList.Count)];
		}
	}

	public void UnliteHouseLights(){
		GetComponent<SpriteRenderer> ().sprite = HouseSpritesUnlit [HouseSpriteNumber];
		Lit = false;
	}

	public void PlayAudio(){
		if (GetComponent<AudioSource> ().isPlaying == false) {
			GetComponent<AudioSource>().Play();
		}
	}
}
