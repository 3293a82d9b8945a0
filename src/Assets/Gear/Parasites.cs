using UnityEngine;

// food or water that may carry parasites
public class Parasites : MonoBehaviour 
{
	public int oddsOfParasites = 50;

	// true with the item's odds, in percent
	public bool RollContainsParasites ()
	{
		return Random.Range (1, 101) <= oddsOfParasites;
	}
}
