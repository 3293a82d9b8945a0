using StandIn;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdsTests : GameTest
{
	[Fact]
	public void WithNoAdReadyTheStartingGearButtonsShow()
	{
		BootToMainMenu();
		Engine.Press("startingGear", "SetActive", "true");
		Assert.True(Engine.Find("startingGearButtons").activeSelf);
		Assert.False(Engine.Find("watchAdButton").activeSelf);

		Engine.Find("startingGearButtons").SetActive(false);
		AdsFrequencyHandler frequency = Engine.Find("ads").GetComponent<AdsFrequencyHandler>();
		frequency.secondsBetweenAds = 1f;
		frequency.ResetAdTimer();
		// 1.5 s rounds to 15 frames, past the one-second gap, so the buttons come back only
		// because no ad is ready, not because the timer blocks the ad.
		Engine.RunSeconds(1.5f);
		Engine.Press("ads", "PlayRewardedVideoAd");

		Assert.True(Engine.Find("startingGearButtons").activeSelf);
		Assert.Empty(Ads.Shown);
	}

	[Fact]
	public void AReadyAdIsShownOnlyOnceEnoughTimeHasPassedAndEachResultIsHandled()
	{
		BootToMainMenu();
		AdsHandler ads = Engine.Find("ads").GetComponent<AdsHandler>();
		GameObject buttons = ads.startingGearButtonsGO;
		ads.adsFrequencyHandler.secondsBetweenAds = 2f;
		ads.adsFrequencyHandler.ResetAdTimer();

		Ads.MakeReady(ShowResult.Finished);
		// Right after ResetAdTimer the 2 s gap has not passed, so even a ready ad is not shown,
		// and the buttons are active.
		ads.ShowRewardedAd();
		Assert.Empty(Ads.Shown);
		Assert.True(buttons.activeSelf);

		foreach (ShowResult result in new[] { ShowResult.Skipped, ShowResult.Failed, ShowResult.Finished })
		{
			Engine.RunSeconds(2.5f);
			buttons.SetActive(false);
			Ads.MakeReady(result);
			ads.ShowRewardedAd();
			// A skipped ad leaves the buttons off, while a failed or finished one turns them back
			// on.
			Assert.Equal(result != ShowResult.Skipped, buttons.activeSelf);
		}
		Assert.Equal(new[] { "startingGearSelection", "startingGearSelection", "startingGearSelection" }, Ads.Shown);

		Engine.RunSeconds(2.5f);
		Ads.MakeReady(ShowResult.Finished);
		ads.ShowAd();
		Engine.RunSeconds(2.5f);
		Ads.MakeReady(ShowResult.Finished);
		ads.ShowAd();
		// Each of the two ShowAd calls comes 2.5 s after the last show with an ad ready, yet only
		// one adds to Ads.Shown, bringing it from 3 to 4.
		Assert.Equal(4, Ads.Shown.Count);
	}
}
