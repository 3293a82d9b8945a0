/*
 * Shows the start prompt after 2.5 seconds and, from then on, loads the "intro" scene on a left
 * click. Clicks during the wait are ignored.
 */
using UnityEngine;
using System.Collections;

public class ShowClickToStartNew : MonoBehaviour {

	public GameObject clickToStartNewGameGO;

	float allowMouseClickTime;

	// Use this for initialization
	void Start () {
	
		allowMouseClickTime = Time.time + 2.5f; 
		StartCoroutine("ShowClickToStartNewButton");
	}
	
	void Update()
	{

		if(   Input.GetMouseButtonDown(0) &&  Time.time > allowMouseClickTime )
		{ 

			Application.LoadLevel( "intro" );
		}

	}

	IEnumerator ShowClickToStartNewButton()
	{
		yield return new WaitForSeconds(2.5f);

		clickToStartNewGameGO.SetActive(true);
		
	}
}
