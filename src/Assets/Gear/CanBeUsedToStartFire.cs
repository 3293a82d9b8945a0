/*
 * Stores the minutes and odds for starting a fire (odds default to 50) plus a sound, read through
 * getters; Start and Update are empty.
 */
using UnityEngine;

public class CanBeUsedToStartFire : MonoBehaviour 
{
	public int minutesToCreateFire;
	public int oddsOfCreatingFire = 50;
	public AudioClip startFireClip;


	public int GetMinutesToCreateFire ()
	{
		return minutesToCreateFire;
	}


	public int GetOddsOfCreatingFire ()
	{
		return oddsOfCreatingFire;
	}


	public AudioClip GetStartFireClip ()
	{
		return startFireClip;
	}


	void Start() 
	{}


	void Update()
	{}
}
