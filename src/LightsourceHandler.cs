/*
 * Reports true when any assigned light source has one or more left, and false for an empty array.
 */
using UnityEngine;

public class LightsourceHandler : MonoBehaviour {

	public MultipleRemaining[] lightsources;
	
	public bool HasLightsource()
	{
		foreach(MultipleRemaining item in lightsources)
		{
			if(item.HasOneOrMoreRemaining())
			{
				return true;
			}
		}

		return false;
	}
}
