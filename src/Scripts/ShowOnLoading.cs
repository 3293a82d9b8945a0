/*
 * Listens for the LoadingNextScene message only while enabled, and removes the listener on disable
 * so that no handler stays registered on a disabled object.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowOnLoading : MonoBehaviour {

    public string textToShow = "Loading...";

    // Use this for initialization
    void Start () {

	}

    void OnEnable()
    {
        Messenger.AddListener("LoadingNextScene", OnLoadingNextScene);
    }
    void OnDisable()
    {
        Messenger.RemoveListener("LoadingNextScene", OnLoadingNextScene);
    }

    private void OnLoadingNextScene()
    {

    }
}
