// The main menu scene: the current player profile and its save slots, the achievements with the survival
// rating, the starting-gear ad buttons, the settings and Google Play (Scenes.Settings.cs), the menu's extras
// (Scenes.Menu.cs), and the way into the survival scene.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Builds the main menu from many separate components. Shared handlers, such as the debugger,
	/// the game state, the ads frequency handler and the loading screen, are passed on to Settings,
	/// HighScores and MenuExtras.
	/// </summary>
	static void MainMenu()
	{
		Add<PlayerProfileMainMenuSaveHandler>("profileSaver");
		// Each of these three components gets its own Text to write into.
		Add<ShowPlayerName>("showPlayerName").playerName = Add<Text>("playerName");
		Add<ShowCurrentSaveSlotAsText>("showSaveSlot").saveSlotInfoText = Add<Text>("saveSlot");
		Add<ShowCurrentPlayerImageAsText>("showPlayerImage").playerImageText = Add<Text>("playerImage");
		Add<PlayerProfileSelector>("profiles");
		ShowOrHideCurrentPlayerToggleImageButton portraitButton = Add<ShowOrHideCurrentPlayerToggleImageButton>("showPortraitButton");
		portraitButton.togglePlayerPortraitGO = Screen("portrait", true);
		// The portrait container gets the toggle component and is also the object the button shows
		// or hides.
		portraitButton.togglePlayerPortraitGO.AddComponent<TogglePlayerPortrait>();

		GameObject slots = Screen("slots");
		CheckIfPlayerFileExists slotFiles = slots.AddComponent<CheckIfPlayerFileExists>();
		// One text for each of the three save slots.
		slotFiles.playerFileInfoPlayer1 = Add<Text>("slot1", slots.transform);
		slotFiles.playerFileInfoPlayer2 = Add<Text>("slot2", slots.transform);
		slotFiles.playerFileInfoPlayer3 = Add<Text>("slot3", slots.transform);

		// achievements: the list is filled from two prefabs, kept under an inactive container as Unity keeps assets
		Transform prefabs = Screen("prefabs").transform;
		// The list is built from two prefabs that differ only in the mark text: "[X] " for
		// completed and "[ ] " for not completed.
		AchievementUIpopulator achievements = Add<AchievementUIpopulator>("achievementsList");
		achievements.completedAchievementPrefab = AchievementItem("completedAchievement", "[X] ", prefabs);
		achievements.notCompletedAchievementPrefab = AchievementItem("achievement", "[ ] ", prefabs);
		GameObject achievementsScreen = Screen("achievementsScreen");
		achievements.achievementsTransform = achievementsScreen.transform;
		achievements.currentRatingText = Add<Text>("survivalRating", achievementsScreen.transform);

		AdsHandler ads = Add<AdsHandler>("ads");
		// The frequency handler is also handed to the play button below.
		ads.adsFrequencyHandler = ads.gameObject.AddComponent<AdsFrequencyHandler>();
		ads.startingGearButtonsGO = Screen("startingGearButtons");
		// The gear buttons are moved under the startingGear screen; the ads check sits on that
		// parent.
		ads.startingGearButtonsGO.transform.SetParent(Screen("startingGear").transform);
		Add<Text>("startingGearText", ads.startingGearButtonsGO.transform).text = "PICK YOUR STARTING GEAR";
		ads.watchAdsButtonGO = Screen("watchAdButton", true);
		ads.startingGearButtonsGO.transform.parent.gameObject.AddComponent<CheckIfAdsAreEnabled>().adsHandler = ads;

		ShowSecondaryStartingGearLocked secondaryGear = Add<ShowSecondaryStartingGearLocked>("secondaryGearLock", ads.startingGearButtonsGO.transform.parent);
		secondaryGear.lockedStartingGearGO = Button("secondaryGearLocked", "SECOND STARTING GEAR: WOLF EDITION ONLY", secondaryGear.transform);
		// Both pickers are moved under the gear buttons and get a text for the gear's name.
		foreach (PlayerSelectedStartingGear picker in new[] { GearPicker("primaryGear", "player_startgear_one"), GearPicker("secondaryGear", "player_startgear_two") })
		{
			picker.transform.SetParent(ads.startingGearButtonsGO.transform);
			ShowStartingGear shown = picker.gameObject.AddComponent<ShowStartingGear>();
			shown.gear = picker;
			shown.gearname = Add<Text>(picker.name + "Name", picker.transform);
		}

		// a new game's scenario and difficulty, or the saved game to continue
		Add<NewGameOrLoadGameHandler>("newGame");
		Add<LoadGameHandler>("continueGame");
		// The debug handler made here is shared by the game state, the current player and
		// Settings.
		GameStateHandler gamestate = Add<GameStateHandler>("savedGame");
		gamestate.scenarioHandler = gamestate.gameObject.AddComponent<ScenarioHandler>();
		gamestate.currentPlayer = gamestate.gameObject.AddComponent<CurrentPlayerData>();
		gamestate.debugHandler = Debugger();
		gamestate.currentPlayer.debug = gamestate.debugHandler;
		ShowContinueButton continueInfo = Add<ShowContinueButton>("continueInfo");
		continueInfo.gamestate = gamestate;
		// Both continue buttons are created with no parent.
		continueInfo.continueButton = Button("continueButton", "CONTINUE", null);
		continueInfo.continueButtonDisabled = Button("continueButtonDisabled", "NO GAME TO CONTINUE", null);
		continueInfo.savegameinfotext = Add<Text>("savedGameInfo");
		SceneFsm fsm = gamestate.gameObject.AddComponent<SceneFsm>();
		// The continue button is updated once when the scene starts and again on each
		// ChangedPlayer event.
		fsm.started = continueInfo.UpdateButton;
		fsm.On("ChangedPlayer", continueInfo.UpdateButton);
		Settings(gamestate.debugHandler, continueInfo);

		Text version = Add<Text>("version");
		// The version text carries the Version component that HighScores receives.
		HighScores(gamestate, version.gameObject.AddComponent<Version>());
		version.gameObject.AddComponent<DisplayVersionAndFullGameLicenceState>();
		Store();

		LoadSurvivalScene play = Add<LoadSurvivalScene>("play");
		play.loadingScreen = Screen("loading");
		Add<Text>("loadingText", play.loadingScreen.transform).text = "LOADING...";
		// The play button shares the ads frequency handler, and its loading screen is handed to
		// MenuExtras.
		play.ads = ads.adsFrequencyHandler;
		MenuExtras(play.loadingScreen);
	}

	// the store screen: opening state, prices, buying and its outcome screens, and what buying unlocks
	static void Store()
	{
		GameObject storeScreen = Screen("storeScreen");
		IAPshowStoreOpeningMessage opening = Add<IAPshowStoreOpeningMessage>("storeOpening", storeScreen.transform);
		opening.loading = Add<Text>("storeOpeningText", opening.transform);
		InitializingStoreHandler status = Add<InitializingStoreHandler>("storeStatus", storeScreen.transform);
		// The status container is made as a screen and then moved under the store screen.
		status.InitializingStoreContainerGO = Screen("storeStatusContainer", true);
		status.InitializingStoreContainerGO.transform.SetParent(storeScreen.transform);
		status.status = Add<Text>("storeStatusText", status.InitializingStoreContainerGO.transform);

		IAPviewHandler view = Add<IAPviewHandler>("storeView", storeScreen.transform);
		view.IAPcontainerGO = Screen("storeProducts", true);
		view.IAPcontainerGO.transform.SetParent(storeScreen.transform);
		view.IAPBuyButtonGO = Button("buyFullGameButton", "BUY WOLF EDITION", view.IAPcontainerGO.transform);
		// Each buy button is followed by a price that carries its product code.
		Price("fullGamePrice", "com.thesurvivegame.iap.fullgamewolfedition", view.IAPcontainerGO.transform);
		Button("buyRemoveAdsButton", "REMOVE ADS", view.IAPcontainerGO.transform);
		Price("removeAdsPrice", "com.thesurvivegame.iap.removeads", view.IAPcontainerGO.transform);
		Button("buySupportButton", "SUPPORT DEVELOPMENT", view.IAPcontainerGO.transform);
		Price("supportPrice", "com.thesurvivegame.iap.supportdevelopment", view.IAPcontainerGO.transform);
		view.showAfterBoughtFullGameWolfEditionGO = Button("thanksForWolfEdition", "THANK YOU! WOLF EDITION UNLOCKED", storeScreen.transform);
		view.showAfterBoughtRemoveAdsGO = Button("thanksForRemovingAds", "THANK YOU! NO MORE ADS", storeScreen.transform);
		view.showAfterBoughtSupportDevelopmentGO = Button("thanksForSupport", "THANK YOU FOR YOUR SUPPORT!", storeScreen.transform);
		view.showAfterFailedPurchaseGO = Button("purchaseFailed", "PURCHASE FAILED", storeScreen.transform);
		view.failureReason = Add<Text>("purchaseFailureReason", view.showAfterFailedPurchaseGO.transform);
		view.playAudioAfterPurchaseSuccess = view.gameObject.AddComponent<AudioSource>();
		view.playAudioAfterPurchaseSuccess.clip = new AudioClip();
		// All four outcome screens start hidden.
		foreach (GameObject outcome in new[] { view.showAfterBoughtFullGameWolfEditionGO, view.showAfterBoughtRemoveAdsGO, view.showAfterBoughtSupportDevelopmentGO, view.showAfterFailedPurchaseGO })
		{
			outcome.SetActive(false);
		}

		IAPHideIfBought banner = Add<IAPHideIfBought>("fullGameBanner");
		banner.hideIfPurchasedGO = Button("fullGameBannerText", "GET THE WOLF EDITION", banner.transform);
		IAPShowIfBought badge = Add<IAPShowIfBought>("wolfBadge");
		badge.showGoIfPurchased = Button("wolfBadgeText", "WOLF EDITION", badge.transform);
		// The badge starts hidden, while the full-game banner is left visible.
		badge.showGoIfPurchased.SetActive(false);
		IAPShowHideIfBoughtRemoveAds adsInfo = Add<IAPShowHideIfBoughtRemoveAds>("adsInfo");
		adsInfo.showGoIfPurchased = Button("adsRemoved", "NO ADS", adsInfo.transform);
		adsInfo.showGoIfNotPurchased = Button("adsShown", "ADS HELP KEEP THE GAME FREE", adsInfo.transform);
		GameObject receipts = Screen("receipts");
		// The receipts component writes into a Text under the receipts screen.
		receipts.AddComponent<ShowIapReceipts>().text = Add<Text>("receiptsText", receipts.transform);
	}

	static void Price(string name, string productCode, Transform parent)
	{
		IAPshowItemPrice price = Add<IAPshowItemPrice>(name, parent);
		price.productCode = productCode;
		// The price shows its description in a Text on its own object.
		price.descriptionUi = price.gameObject.AddComponent<Text>();
	}

	static GameObject AchievementItem(string name, string mark, Transform prefabs)
	{
		// Made with new GameObject instead of Add and parented under the prefabs container, with
		// its title, description and mark texts as children.
		GameObject item = new GameObject(name);
		item.transform.SetParent(prefabs);
		AchievementUIitem ui = item.AddComponent<AchievementUIitem>();
		ui.title = Add<Text>(name + "Title", item.transform);
		ui.description = Add<Text>(name + "Description", item.transform);
		Add<Text>(name + "Mark", item.transform).text = mark;
		return item;
	}
}
