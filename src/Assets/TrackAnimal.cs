/*
 * Marks whether an animal leaves tracks and shows or hides the track image. Start throws if tracks
 * are enabled but no image object is assigned.
 */
using UnityEngine;

public class TrackAnimal : MonoBehaviour {
	public GameObject animalTrackGO;
	public bool leavesTracks = true;

	public bool GetHasTrack() {
		return leavesTracks;
	}

	public void HideAnimalTrackImage() {
		animalTrackGO.SetActive(false);
	}

	public void ShowAnimalTrackImage() {
		animalTrackGO.SetActive(true);
	}

	private void Start() {
		if (leavesTracks && animalTrackGO == null) {
			throw new UnityException("animal leaves tracks but trackGO is NULL for: " + gameObject.name + " --- sir, please add image GO or take away leaves tracks");
		}
	}
}
