// The main menu's settings screen (vibrate, leaderboards, the online player's portrait), its Google Play
// sign-in and status, and the older version's player selection that fills the survivor's portrait and name.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static void Settings(DebugHandler debug, ShowContinueButton continueInfo)
	{
		// The settings object is created at the root, outside the settings screen, so it exists
		// even though that screen starts inactive.
		Add<SaveLoadSettings>("settings");
		GameObject settings = Screen("settingsScreen");
		ToggleVibrateSettings vibrate = Add<ToggleVibrateSettings>("vibrateButton", settings.transform);
		// The vibrate toggle's display and its Text share the toggle's object.
		vibrate.vibrateSettings = vibrate.gameObject.AddComponent<ShowVibrateSettings>();
		vibrate.settingText = vibrate.gameObject.AddComponent<Text>();
		// This one leaderboards toggle is referenced by the Google Play handler, the in-use
		// display and the current player, so all three read the same setting.
		ToggleGooglePlaySetting leaderboards = Add<ToggleGooglePlaySetting>("leaderboardsButton", settings.transform);
		ToggleOnlinePlayerPortrait portrait = Add<ToggleOnlinePlayerPortrait>("onlinePortraitButton", settings.transform);
		portrait.settingText = portrait.gameObject.AddComponent<Text>();

		GooglePlayHandler googlePlay = Add<GooglePlayHandler>("googlePlay");
		googlePlay.googlePlaySetting = leaderboards;
		ShowWhenLeaderboardsInUse inUse = leaderboards.gameObject.AddComponent<ShowWhenLeaderboardsInUse>();
		inUse.googlePlaySetting = leaderboards;
		inUse.googleplay = googlePlay;
		// The on and off buttons are children of the leaderboards toggle, and the in-use display
		// chooses between them.
		inUse.enabledButtonGO = Button("leaderboardsOn", "LEADERBOARDS: ON", leaderboards.transform);
		inUse.disabledButtonGO = Button("leaderboardsOff", "LEADERBOARDS: OFF", leaderboards.transform);
		ShowGooglePlayStatus status = Add<ShowGooglePlayStatus>("googlePlayStatus");
		status.googleplay = googlePlay;
		status.googleplayStatus = status.gameObject.AddComponent<Text>();
		ShowWhenLoggedInToGooglePlay signedIn = Add<ShowWhenLoggedInToGooglePlay>("googlePlayButtons");
		signedIn.googleplay = googlePlay;
		signedIn.enabledButtonGO = Button("googlePlayAchievements", "ACHIEVEMENTS AND LEADERBOARDS", signedIn.transform);
		// Signed-in and signed-out buttons sit under one object, and its component chooses which
		// one shows.
		signedIn.disabledButtonGO = Button("googlePlaySignIn", "SIGN IN WITH GOOGLE PLAY", signedIn.transform);

		// the older version's player selection: a local survivor or the online player
		CurrentPlayerData player = Add<CurrentPlayerData>("player");
		player.debug = debug;
		player.googleplayhandler = googlePlay;
		player.googleplaysettings = leaderboards;
		// The initializer sits on the player's object and gets the same debug handler and Google
		// Play handler.
		InitializeCurrentPlayer initializer = player.gameObject.AddComponent<InitializeCurrentPlayer>();
		initializer.debug = debug;
		initializer.googleplay = googlePlay;
		initializer.showContinueButton = continueInfo;
		// The player selection screen starts inactive and the main menu screen starts active. The
		// portrait and name texts are placed under the main menu.
		initializer.playerSelectionScreen = Screen("playerSelection");
		initializer.mainmenuScreen = Screen("mainMenuScreen", true);
		initializer.femalePortrait = Button("femalePortrait", "[FEMALE SURVIVOR]", initializer.mainmenuScreen.transform);
		initializer.malePortrait = Button("malePortrait", "[MALE SURVIVOR]", initializer.mainmenuScreen.transform);
		initializer.survivalRating = Add<Text>("playerChallenges", initializer.mainmenuScreen.transform);
		initializer.playername = Add<Text>("survivorName", initializer.mainmenuScreen.transform);
		ConnectToGooglePlay connect = Add<ConnectToGooglePlay>("connect");
		connect.debug = debug;
		connect.googleplayHandler = googlePlay;
		connect.currentplayer = player;
		connect.initializer = initializer;
		connect.showWhenConnectingGO = Button("connecting", "CONNECTING TO GOOGLE PLAY...", null);
		connect.showWhenCancelingConnectingGO = Button("connectFailed", "COULD NOT CONNECT TO GOOGLE PLAY", null);
		connect.showWhenConnectingSuccessGO = Button("connected", "CONNECTED TO GOOGLE PLAY", null);
		// All three connection messages start hidden, for the connect component to show as its
		// state changes.
		foreach (GameObject go in new[] { connect.showWhenConnectingGO, connect.showWhenCancelingConnectingGO, connect.showWhenConnectingSuccessGO }) go.SetActive(false);
		// Connect and initializer refer to each other, so this back reference can only be set once
		// both exist.
		initializer.connectToGoogleplay = connect;
	}
}
