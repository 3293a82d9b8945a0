/*
 * Starts the attached AudioSource and stops it after a given number of seconds. A coroutine on
 * this component waits out the delay, and RequireComponent makes sure the source exists.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class CutSceneAudio : MonoBehaviour {
	private AudioSource source;
	
	public void Play(float stopAudioAfterSeconds) {
		source = GetComponent<AudioSource>();
		source.Play();
		StartCoroutine(DelayedStopAudio(stopAudioAfterSeconds));
	}
	
	private IEnumerator DelayedStopAudio(float stopAudioAfterSeconds) {
		yield return new WaitForSeconds(stopAudioAfterSeconds);
		source.Stop();
	}
}
