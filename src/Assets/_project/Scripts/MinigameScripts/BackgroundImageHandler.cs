/*
 * Each frame, tints one UI background image with dayColor or nightColor, picked by asking the
 * assigned GameTimeTicks whether it is night. SetCurrentBackgroundImage changes which image gets
 * the tint and activates it, while the previous image keeps its last color.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackgroundImageHandler : MonoBehaviour {
	public GameTimeTicks gametime;
	
	public Image currentBackgroundImage;
	public Color dayColor;
	public Color nightColor;

	public void SetCurrentBackgroundImage(Image img){
		this.currentBackgroundImage = img;
		this.currentBackgroundImage.gameObject.SetActive (true);
	}

	private void UpdateBackgroundColor(){

		if (this.currentBackgroundImage != null) {

			if(gametime.IsNight()){
				currentBackgroundImage.color = nightColor;
			} else {
				currentBackgroundImage.color = dayColor;
			}

		}
	}

	// Use this for initialization
	void Start () {
			
	}
	
	// Update is called once per frame
	void Update () {
		// Without a gametime, nothing is tinted and IsNight is never called.
		if (gametime != null) {
			UpdateBackgroundColor ();
		}
	}


}
