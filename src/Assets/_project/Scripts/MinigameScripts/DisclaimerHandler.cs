/*
 * Starts the game only after a stored EULA approval. On Start, if the PlayerPrefs key exists the
 * game begins at once; otherwise the disclaimer panel is shown.
 */
using UnityEngine;
using UnityEngine.UI;


public class DisclaimerHandler : MonoBehaviour {

	public VolumeToValue volumeHandler;
	public AudioSource musicPlayerHandler;
	public GameObject disclaimerGO;
	public InitializeCurrentPlayer playerinitializer;

	// Use this for initialization
	void Start () {
		
		if (HasApprovedEULA()) {
			this.BeginGame ();
		} else {
			this.disclaimerGO.SetActive (true);
		}

	}

	public bool HasApprovedEULA(){
		
		// Only the key's presence counts, so any stored value, even 0, reads as approved.
		if (PlayerPrefs.HasKey ("approved_eula")) {
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Only records approval; it neither calls BeginGame nor hides the panel.
	/// </summary>
	public void ApproveEULA(){
		PlayerPrefs.SetInt ("approved_eula", 1);
	}

	public void BeginGame(){
		volumeHandler.FadeToMaxVolume();
		musicPlayerHandler.Play ();
		this.playerinitializer.CheckCurrentPlayer ();
		this.disclaimerGO.SetActive (false);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
