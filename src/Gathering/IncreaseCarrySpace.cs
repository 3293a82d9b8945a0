/*
 * Holds one carry-space increase value, returned unchanged by its getter.
 */
using UnityEngine;

public class IncreaseCarrySpace : MonoBehaviour 
{
	public int increasesCarrySpaceBy;


	public int GetIncreasesCarrySpaceBy ()
	{
		return increasesCarrySpaceBy;
	}
}
