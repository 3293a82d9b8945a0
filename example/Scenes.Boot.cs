// The boot scene: the services that outlive scenes (player profile, achievements, gaming service, ads,
// legacy save merging) and the disclaimer; GoToMainMenu starts them and loads the main menu.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Builds the boot scene's objects in order and links them by direct references. The boot
	/// object is filled in last, so every service, the achievements, the gaming service and the
	/// disclaimer must already exist when it receives them.
	/// </summary>
	static void Boot()
	{
		// The randomizer, profile, save merger and ads initializer share this one object. Only the
		// profile, merger and ads initializer are kept in locals, because the boot object needs
		// them.
		GameObject services = new GameObject("services");
		services.AddComponent<Randomizer>();
		PlayerProfile profile = services.AddComponent<PlayerProfile>();
		SaveFileMerger merger = services.AddComponent<SaveFileMerger>();
		UnityAdsInitializer ads = services.AddComponent<UnityAdsInitializer>();

		// The Google Play handler and its setting toggle are added to the gaming service's own
		// object. The toggle is handed to the Google Play handler, not to the gaming service.
		GamingServiceHandler gamingService = Add<GamingServiceHandler>("gamingService");
		gamingService.googlePlayHandler = gamingService.gameObject.AddComponent<GooglePlayHandler>();
		gamingService.googlePlayHandler.googlePlaySetting = gamingService.gameObject.AddComponent<ToggleGooglePlaySetting>();
		// the achievements that Google Play is told of, kept with the gaming service for every scene
		foreach (string unlockEvent in new[] { "UnlockAchievementBerries", "WonGameOnCamperDifficulty", "WonGameOnSurvivorDifficulty" })
		{
			// Each relay becomes a child of the gaming service. For "UnlockAchievementBerries" the
			// object is named "googlePlayUnlockAchievementBerries" and the Google Play id is
			// "achievement_UnlockAchievementBerries". The three events equal the unlock events of
			// Berries, Camper and Survivor below, so those three of the twelve get a relay.
			UnlockAchievement unlock = Add<UnlockAchievement>("googlePlay" + unlockEvent, gamingService.transform);
			unlock.googleplay = gamingService.googlePlayHandler;
			unlock.unlockEventToListen = unlockEvent;
			unlock.achievementIdInGooglePlay = "achievement_" + unlockEvent;
		}

		AchievementHandler achievements = Add<AchievementHandler>("achievements");
		// Twelve achievements, each a child of the achievements object. Each one listens for its
		// unlock event, and that event is matched to its source only by the string given here.
		achievements.achievements = new[]
		{
			Achievement("Crunchy", "CRUNCHY", "Ate insects.", "UnlockAchievementCrunchy", achievements.transform),
			Achievement("Berries", "BERRY PICKER", "Ate wild berries.", "UnlockAchievementBerries", achievements.transform),
			Achievement("Disgusting", "DISGUSTING", "Ate something disgusting.", "UnlockAchievementDisgusting", achievements.transform),
			Achievement("Mushrooms", "MUSHROOM HUNTER", "Ate unknown mushrooms.", "AchievementAteUnknownMushrooms", achievements.transform),
			Achievement("Ouch", "OUCH", "Got wounded.", "UnlockAchievementOuch", achievements.transform),
			Achievement("Snake_Bite", "SNAKE BITE", "Survived a snake bite.", "UnlockAchievementSnakeBite", achievements.transform),
			Achievement("Camper", "CAMPER", "Reached safety on CAMPER difficulty.", "WonGameOnCamperDifficulty", achievements.transform),
			Achievement("Survivor", "SURVIVOR", "Reached safety on SURVIVOR difficulty.", "WonGameOnSurvivorDifficulty", achievements.transform),
			Achievement("Normal_Win", "HIKER", "Won a game on normal difficulty.", "AchievementWonGameOnNormalDifficulty", achievements.transform),
			Achievement("Tough_Win", "TOUGH", "Won a game on tough difficulty.", "AchievementWonGameOnToughDifficulty", achievements.transform),
			Achievement("Dehydration", "DRY", "Perished by dehydration.", "AchievementPerishedByDehydration", achievements.transform),
			Achievement("Fatal_Wound", "WOUNDED", "Perished by a fatal wound.", "AchievementPerishedByFatalWound", achievements.transform),
		};

		// Three products are placed under the store object and assigned to the handler's named
		// fields. The productCode strings are passed through as given.
		IAPhandler store = Add<IAPhandler>("store");
		store.fullGameWolfEdition = Product("fullGameWolfEdition", "WOLF EDITION", "The full game: every scenario and recipe.", "com.thesurvivegame.iap.fullgamewolfedition", store.transform);
		store.removeAds = Product("removeAds", "REMOVE ADS", "No more ads.", "com.thesurvivegame.iap.removeads", store.transform);
		store.supportDevelopment = Product("supportDevelopment", "SUPPORT DEVELOPMENT", "Buy the developer a coffee.", "com.thesurvivegame.iap.supportdevelopment", store.transform);

		// The disclaimer screen carries its own handler, and disclaimerGO points back at that same
		// screen object. The handler and the boot object therefore refer to one instance.
		GameObject disclaimer = Screen("disclaimer");
		DisclaimerHandler disclaimerHandler = disclaimer.AddComponent<DisclaimerHandler>();
		disclaimerHandler.disclaimerGO = disclaimer;
		Add<Text>("disclaimerText", disclaimer.transform).text = "THIS IS A GAME. DO NOT USE IT AS A SURVIVAL GUIDE. APPROVE TO CONTINUE.";

		GoToMainMenu boot = Add<GoToMainMenu>("boot");
		boot.disclaimerHandler = disclaimerHandler;
		boot.disclaimerGO = disclaimer;
		boot.saveFileMerger = merger;
		boot.unityAdsInitializer = ads;
		boot.achievementHandler = achievements;
		boot.playerProfile = profile;
		boot.gamingServiceHandler = gamingService;
	}

	/// <summary>
	/// Creates a product object named by the name argument under the parent. It copies title,
	/// description and store code onto it and returns it so the caller can assign it to a store
	/// field.
	/// </summary>
	static IAPproduct Product(string name, string title, string description, string code, Transform parent)
	{
		IAPproduct product = Add<IAPproduct>(name, parent);
		product.productName = title;
		product.productDescription = description;
		product.productCode = code;
		return product;
	}

	/// <summary>
	/// Creates an achievement object named by the name argument under the parent. It copies title,
	/// description and unlock event onto it. The name is also the object's name, so it must not
	/// clash with other objects that are looked up by name.
	/// </summary>
	static Achievement Achievement(string name, string title, string description, string unlockEvent, Transform parent)
	{
		Achievement achievement = Add<Achievement>(name, parent);
		achievement.achievementTitle = title;
		achievement.achievementDescription = description;
		achievement.unlockEventToListen = unlockEvent;
		return achievement;
	}
}
