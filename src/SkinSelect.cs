/*
 * Lets the player page through skin images with the left and right buttons, wrapping at both ends;
 * PlayerSkinControl reads the index, and NextLevel loads the following scene.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class SkinSelect : MonoBehaviour {
	public GameObject LeftButton;
	public GameObject RightButton;
	public GameObject SkinImage;
	public List<Sprite> SkinImages =  new List<Sprite>();
	private int currentImageInt  = 0;

	void Start () {
		SetSprite ();
	}
	
	void Update () {
	
	}

	public void LeftButtonPress(){
		currentImageInt --;
		// For example, with 7 images, pressing left at 0 wraps to 6.
		if (currentImageInt < 0) {
			currentImageInt = SkinImages.Count - 1;
		}
		SetSprite();
	}
	public void RightButtonPress(){
		currentImageInt ++;
		if (currentImageInt > SkinImages.Count -1) {
			currentImageInt = 0;
		}
		SetSprite ();
	}

	private void SetSprite(){
		// At index 6 this object's audio clip plays as that image appears.
		if (currentImageInt == 6) {
			GetComponent<AudioSource> ().Play ();
		}
		SkinImage.GetComponent<Image> ().sprite = SkinImages [currentImageInt];
	}

	public int GetCurrentImageInt(){
		return currentImageInt;
	}

	public void NextLevel(){
		Application.LoadLevel(Application.loadedLevel +1);
	}
}
