using StandIn;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class StoreTests : GameTest
{
	const string FullGame = "com.thesurvivegame.iap.fullgamewolfedition";

	[Fact]
	public void TheStoreShowsItIsOpeningUntilItIsReady()
	{
		// The scenes are loaded and the store screen activated by hand, so the opening state is
		// caught on the first Step.
		Scenes.Register();
		Engine.Load("boot");
		Engine.Load("mainmenu");
		Engine.Find("storeScreen").SetActive(true);
		Engine.Step();
		Assert.StartsWith("Opening store.", TextOf("storeOpeningText"));
		Assert.Equal("打开商店...", TextOf("storeStatusText"));

		// Two more Steps are enough for the store to finish opening and hide both status elements.
		Engine.Step();
		Engine.Step();
		Assert.False(Shown("storeOpening"));
		Assert.False(Shown("storeStatusContainer"));
	}

	[Fact]
	public void AStoreThatFailsToOpenSaysWhy()
	{
		Scenes.Register();
		Engine.Load("boot");
		Engine.Load("mainmenu");
		Engine.Find("storeScreen").SetActive(true);
		// Calling OnInitializeFailed directly simulates the failure, and the enum name of the
		// reason appears in the opening text.
		IAPhandler.Instance.OnInitializeFailed(InitializationFailureReason.PurchasingUnavailable);
		Engine.Step();

		Assert.Equal("Store is closed... because: PurchasingUnavailable", TextOf("storeOpeningText"));
		Assert.Equal("initialization failed - please try restart the game or contact the developer", TextOf("storeStatusText"));
	}

	[Fact]
	public void ItsPricesShowAndABuyPressFailsUnpaidWithTheReason()
	{
		BootToMainMenu();
		Engine.Press("storeScreen", "SetActive", "true");
		Engine.Step();
		Assert.Equal("0.00 USD", TextOf("fullGamePrice"));
		Assert.Equal("0.00 USD", TextOf("supportPrice"));
		// No product was marked paid, so the purchase fails with the decline reason and the full
		// game stays unbought.
		Engine.Press("storeView", "BuyRemoveAds");

		Assert.True(Shown("purchaseFailed"));
		Assert.False(Shown("storeProducts"));
		Assert.Equal("payment was declined", TextOf("purchaseFailureReason"));
		Assert.False(IAPhandler.Instance.HasBoughtFullGame());
	}

	[Fact]
	public void APaidPurchaseShowsItsThankYouAndPlaysItsSound()
	{
		BootToMainMenu();
		Engine.Press("storeScreen", "SetActive", "true");
		Engine.Step();
		Assert.True(Shown("buyFullGameButton"));
		// Marking the product paid before the buy press is what makes this purchase succeed.
		Store.MarkPaid(FullGame);

		Engine.Press("storeView", "BuyFullGameWolfEdition");
		Engine.Step();

		Assert.True(Shown("thanksForWolfEdition"));
		Assert.False(Shown("storeProducts"));
		Assert.True(Engine.Find("storeView").GetComponent<AudioSource>().isPlaying);
		Assert.True(IAPhandler.Instance.HasBoughtFullGame());
		// Owning the full game hides the banner and the buy button and shows that ads are removed.
		Assert.False(Shown("fullGameBannerText"));
		Assert.True(Shown("adsRemoved"));
		Assert.False(Shown("buyFullGameButton"));
	}

	/// <summary>
	/// Activates both the starting gear and receipts panels so that a single Step refreshes
	/// everything the extras test checks.
	/// </summary>
	void OpenExtras()
	{
		BootToMainMenu();
		Engine.Press("startingGear", "SetActive", "true");
		Engine.Press("receipts", "SetActive", "true");
		Engine.Step();
	}

	[Fact]
	public void TheFullGamesExtrasStayLockedUntilTheStoreSaysItIsOwned()
	{
		OpenExtras();
		Assert.True(Shown("secondaryGearLocked"));
		Assert.True(Shown("fullGameBannerText"));
		Assert.False(Shown("wolfBadgeText"));
		Assert.True(Shown("adsShown"));
		Assert.Equal("VERSION 0.7 (70) / FREE GAME", TextOf("version"));
		// With nothing bought, the receipts text holds only its prefix.
		Assert.Equal("IAP RECEIPTS: ", TextOf("receiptsText"));

		Restart();
		// MarkPaid comes after Restart and before OpenExtras, so the extras read the owned state
		// when they open.
		Store.MarkPaid(FullGame);
		OpenExtras();
		Assert.False(Shown("secondaryGearLocked"));
		Assert.False(Shown("fullGameBannerText"));
		Assert.True(Shown("wolfBadgeText"));
		Assert.True(Shown("adsRemoved"));
		Assert.Equal("VERSION 0.7 (70) / FULL GAME: WOLF EDITION", TextOf("version"));
		Assert.Contains(FullGame, TextOf("receiptsText"));
	}
}
