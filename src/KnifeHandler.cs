/*
 * Answers cutting-tool questions by checking whether assigned MultipleRemaining counters have at
 * least one left. The axe check falls back to the cuttingTools array, while the quality check
 * looks only at outdoorKnife.
 */
using UnityEngine;

public class KnifeHandler : MonoBehaviour 
{
	public MultipleRemaining[] cuttingTools;
	public MultipleRemaining axe;
	public MultipleRemaining outdoorKnife;
	
	public bool HasKnifeOrAxe()
	{
		if(axe.HasOneOrMoreRemaining())
		{
			return true;
		}
		
		return HasKnife();
	}
	
	public bool HasQualityKnife()
	{
		if(outdoorKnife.HasOneOrMoreRemaining())
		{
			return true;
		}

		return false;
	}
	
	public bool HasKnife()
	{
		// An empty array gives false.
		foreach(MultipleRemaining item in cuttingTools)
		{
			if(item.HasOneOrMoreRemaining())
			{
				return true;
			}
		}

		return false;
	}
}
