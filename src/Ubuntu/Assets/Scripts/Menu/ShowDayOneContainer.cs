/*
 * On start, shows a loading cover for one second if the tagged SaveLoadGameHandler reports a saved
 * game; otherwise shows the day-one container. It needs an object tagged "SaveLoadGameHandler"
 * that carries that component.
 */
using UnityEngine;
using System.Collections;

public class ShowDayOneContainer : MonoBehaviour {

	public GameObject dayOneContainerToShowGO;
	public GameObject loadingExistingGame;
	SaveLoadGameHandler saveLoadGameHandler;
	// Use this for initialization
	void Start () {

		saveLoadGameHandler = GameObject.FindWithTag("SaveLoadGameHandler").GetComponent<SaveLoadGameHandler>();
		

		if( saveLoadGameHandler.SaveGameExists() )
		{
			loadingExistingGame.SetActive(true);

			StartCoroutine(WaitAndHideLoadingScreen( 1 ));
		}
		else
		{
			dayOneContainerToShowGO.SetActive(true);

		}
		
	}

	IEnumerator WaitAndHideLoadingScreen( float waitTime )
	{
		yield return new WaitForSeconds(waitTime );
		
		loadingExistingGame.SetActive(false );
		
		
	}
}
