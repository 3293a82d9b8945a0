/*
 * Plays the required AudioSource's current clip on each PlayWalkSound call, and logs an error at
 * Start if walkSounds is empty.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class WalksoundHandler : MonoBehaviour {

	public AudioClip[] walkSounds;
	AudioSource source;

	// Use this for initialization
	void Start () {
		if (walkSounds.Length == 0){
			Debug.LogError("walksound length should not be zero");
		}

		source = GetComponent<AudioSource>();
	}

	public void PlayWalkSound(){
		source.Play();
	}

}
