/*
 * Sets an Animator's MaxVolume flag to false, either when called directly or when a
 * LoadingNextScene message arrives while enabled, to fade the audio out.
 */
using UnityEngine;

public class VolumeToZero : MonoBehaviour {

    private Animator animator;

	// Use this for initialization
	void Start () {
        animator = GetComponent<Animator>();
    }

    void OnEnable()
    {
        Messenger.AddListener("LoadingNextScene", OnLoadingNextScene);
    }
    void OnDisable()
    {
        Messenger.RemoveListener("LoadingNextScene", OnLoadingNextScene);
    }

    public void FadeVolumeToZero()
    {
        animator.SetBool("MaxVolume", false);
    }

    private void OnLoadingNextScene()
    {
        animator.SetBool("MaxVolume", false);
    }
}
