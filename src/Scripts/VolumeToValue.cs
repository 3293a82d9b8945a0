/*
 * Sets an Animator's MaxVolume flag to true to fade the sound up.
 */
using UnityEngine;

public class VolumeToValue : MonoBehaviour {

    private Animator animator;

	// Use this for initialization
	void Start () {
        animator = GetComponent<Animator>();
	}

	public void FadeToMaxVolume()
    {
        // Fetches the Animator again so the call works even before Start has run.
        animator = GetComponent<Animator>();
        animator.SetBool("MaxVolume", true);
    }
}
