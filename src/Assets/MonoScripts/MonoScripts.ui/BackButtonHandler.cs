/*
 * On each Escape press, hides hideGO and shows showGO; Android's back button reports as Escape.
 */
using UnityEngine;

public class BackButtonHandler : MonoBehaviour
{
	public GameObject hideGO;
	public GameObject showGO;

	void Start(){
	}

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape)) {
			hideGO.SetActive(false);
			showGO.SetActive(true);
        }
    }
}
