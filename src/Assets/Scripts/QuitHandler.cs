/*
 * Button handlers: ResumeGame shows showGO and hides hideGo, and QuitGame exits the application.
 */
using UnityEngine;

public class QuitHandler : MonoBehaviour {

    public GameObject showGO;
    public GameObject hideGo;

	// Use this for initialization
	void Start () {
	
	}

    public void ResumeGame()
    {
        showGO.SetActive(true);
        hideGo.SetActive(false);
    }
    public void QuitGame()
    {
        Application.Quit();
    }
    
}
