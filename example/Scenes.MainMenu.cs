// The main menu scene: the current player profile and its save slots, the achievements with the survival
// rating, the starting-gear ad buttons, and the way into the survival scene.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static void MainMenu()
	{
		Add<PlayerProfileMainMenuSaveHandler>("profileSaver");
		Add<ShowPlayerName>("showPlayerName").playerName = Add<Text>("playerName");
		Add<ShowCurrentSaveSlotAsText>("showSaveSlot").saveSlotInfoText = Add<Text>("saveSlot");
		Add<ShowCurrentPlayerImageAsText>("showPlayerImage").playerImageText = Add<Text>("playerImage");
		Add<PlayerProfileSelector>("profiles");
		ShowOrHideCurrentPlayerToggleImageButton portraitButton = Add<ShowOrHideCurrentPlayerToggleImageButton>("showPortraitButton");
		portraitButton.togglePlayerPortraitGO = Screen("portrait", true);
		portraitButton.togglePlayerPortraitGO.AddComponent<TogglePlayerPortrait>();

		GameObject slots = Screen("slots");
		CheckIfPlayerFileExists slotFiles = slots.AddComponent<CheckIfPlayerFileExists>();
		slotFiles.playerFileInfoPlayer1 = Add<Text>("slot1", slots.transform);
		slotFiles.playerFileInfoPlayer2 = Add<Text>("slot2", slots.transform);
		slotFiles.playerFileInfoPlayer3 = Add<Text>("slot3", slots.transform);

		// achievements: the list is filled from two prefabs, kept under an inactive container as Unity keeps assets
		Transform prefabs = Screen("prefabs").transform;
		AchievementUIpopulator achievements = Add<AchievementUIpopulator>("achievementsList");
		achievements.completedAchievementPrefab = AchievementItem("completedAchievement", "[X] ", prefabs);
		achievements.notCompletedAchievementPrefab = AchievementItem("achievement", "[ ] ", prefabs);
		GameObject achievementsScreen = Screen("achievementsScreen");
		achievements.achievementsTransform = achievementsScreen.transform;
		achievements.currentRatingText = Add<Text>("survivalRating", achievementsScreen.transform);

		AdsHandler ads = Add<AdsHandler>("ads");
		ads.adsFrequencyHandler = ads.gameObject.AddComponent<AdsFrequencyHandler>();
		ads.startingGearButtonsGO = Screen("startingGearButtons");
		ads.startingGearButtonsGO.transform.SetParent(Screen("startingGear").transform);
		Add<Text>("startingGearText", ads.startingGearButtonsGO.transform).text = "PICK YOUR STARTING GEAR";
		ads.watchAdsButtonGO = Screen("watchAdButton", true);
		ads.startingGearButtonsGO.transform.parent.gameObject.AddComponent<CheckIfAdsAreEnabled>().adsHandler = ads;

		LoadSurvivalScene play = Add<LoadSurvivalScene>("play");
		play.loadingScreen = Screen("loading");
		Add<Text>("loadingText", play.loadingScreen.transform).text = "LOADING...";
		play.ads = ads.adsFrequencyHandler;
	}

	static GameObject AchievementItem(string name, string mark, Transform prefabs)
	{
		GameObject item = new GameObject(name);
		item.transform.SetParent(prefabs);
		AchievementUIitem ui = item.AddComponent<AchievementUIitem>();
		ui.title = Add<Text>(name + "Title", item.transform);
		ui.description = Add<Text>(name + "Description", item.transform);
		return item;
	}
}
