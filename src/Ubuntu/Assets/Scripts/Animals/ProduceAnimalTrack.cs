/*
 * Adds one to a configured MultipleRemaining counter on request and exposes which counter it
 * feeds.
 */
using UnityEngine;

public class ProduceAnimalTrack : MonoBehaviour {

	public MultipleRemaining trackToProduce;

	public void GenerateAnimalTrack()
	{
				trackToProduce.IncreaseRemainingCountByOne();
	}

	public MultipleRemaining GetAnimalTrack()
	{
		return trackToProduce;

	}

}
