using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MultipleRemainingTests : GameTest
{
	[Fact]
	public void CountsStayBetweenZeroAndMaxAndMoveTheItemBetweenItsParents()
	{
		Transform carried = new GameObject("carried").transform;
		Transform gone = new GameObject("gone").transform;
		MultipleRemaining water = Make<MultipleRemaining>("Water");
		water.remainingMax = 5;
		water.parentAfterIncrease = carried;
		water.parentAfterLastRemainingUsed = gone;

		water.IncreaseRemainingCount(7);
		Assert.Equal(5, water.GetRemainingCount());
		Assert.True(water.ReachedMaxRemaining());
		Assert.Same(carried, water.transform.parent);

		water.ReduceRemainingCountBy(9);
		Assert.Equal(0, water.GetRemainingCount());
		Assert.Same(gone, water.transform.parent);

		water.SetRemainingCountTo(3);
		water.SetMaxRemainingCountTo(2);
		Assert.Equal(2, water.GetRemainingCount());
	}

	[Fact]
	public void NotifiesWhenGoingFromNothingToMoreAndWhenTheLastOneIsUsed()
	{
		List<string> heard = new List<string>();
		Messenger.AddListener("GotWater", () => heard.Add("GotWater"));
		Messenger.AddListener("NoWaterLeft", () => heard.Add("NoWaterLeft"));
		MultipleRemaining water = Make<MultipleRemaining>("Water");
		water.NotifyAfterIncreaseFromZeroToMore = true;
		water.NotifyAfterIncreaseFromZeroToMoreEvent = "GotWater";
		water.notifyAfterUsesLastOne = true;
		water.notifyAfterUsesLastOneEvent = "NoWaterLeft";

		water.IncreaseRemainingCount(2);
		water.IncreaseRemainingCount(1);
		water.ReduceRemainingCountByOne();
		water.ReduceRemainingCountBy(2);
		water.ReduceRemainingCountByOne();

		Assert.Equal(new[] { "GotWater", "NoWaterLeft" }, heard);
	}

	[Fact]
	public void SpaceTakenGrowsWithTheCount()
	{
		MultipleRemaining wood = Make<MultipleRemaining>("Wood");
		wood.takesSpace = 1;
		wood.takesAdditionalSpacePerRemaining = 2;
		wood.takesAdditionalSpacePerRemainingThree = 3;
		wood.increasesCarryingSpace = 4;
		Assert.Equal(0, wood.GetIncreasesCarryingSpaceIfSomethingRemaining());

		wood.SetRemainingCountTo(6);

		Assert.Equal(1 + 12 + 6, wood.GetTakesTotalSpace());
		Assert.Equal(4, wood.GetIncreasesCarryingSpaceIfSomethingRemaining());
	}
}
