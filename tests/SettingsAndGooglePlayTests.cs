using System;
using System.IO;
using StandIn;
using UnityEngine;
using Xunit;

public class SettingsAndGooglePlayTests : GameTest
{
	void OpenSettings()
	{
		BootToMainMenu();
		Engine.Press("settingsScreen", "SetActive", "true");
		// The Step lets the newly activated screen update, so its button texts show the loaded
		// settings before any assertion.
		Engine.Step();
	}

	[Fact]
	public void TheSettingsToggleTheirTextsAndSurviveARestart()
	{
		OpenSettings();
		// settings.dat already exists right after the screen opens, before any toggle is pressed.
		Assert.True(File.Exists(DataFile("settings.dat")));
		Assert.Equal("VIBRATE: ON", TextOf("vibrateButton"));
		Assert.Equal("MALE", TextOf("onlinePortraitButton"));
		Engine.Press("vibrateButton", "ToggleSetting");
		Engine.Press("leaderboardsButton", "ToggleSetting");
		Engine.Press("onlinePortraitButton", "ToggleSetting");
		// All three toggles are pressed before a single Step, so one refresh updates every text
		// checked below.
		Engine.Step();
		Assert.Equal("VIBRATE: OFF", TextOf("vibrateButton"));
		Assert.Equal("FEMALE", TextOf("onlinePortraitButton"));
		// With vibration off, DoVibrate must not raise the vibration count.
		Engine.Press("vibrateButton", "DoVibrate");
		Assert.Equal(0, Engine.Vibrations);

		// The screen is reopened after Restart, so the checks below read the values restored after
		// the restart.
		Restart();
		OpenSettings();
		Assert.Equal("VIBRATE: OFF", TextOf("vibrateButton"));
		Assert.Equal("FEMALE", TextOf("onlinePortraitButton"));
		// The leaderboard toggle has no text to check, so its saved off state is read directly
		// from the component.
		Assert.False(Engine.Find("leaderboardsButton").GetComponent<ToggleGooglePlaySetting>().GetLeaderboardIsEnabled());
		Engine.Press("vibrateButton", "ToggleSetting");
		Engine.Press("vibrateButton", "DoVibrate");
		Assert.Equal(1, Engine.Vibrations);
	}

	[Fact]
	public void WithALocalAccountTheSurvivorSlotSignsInReportsAchievementsAndLogsOut()
	{
		Environment.SetEnvironmentVariable("SURVIVE_PLAY_ID", "g123");
		Environment.SetEnvironmentVariable("SURVIVE_PLAY_NAME", "Ranger");
		try
		{
			OpenSettings();
			Assert.Equal("RANGER", TextOf("playerName"));
			Assert.Equal("ONLINE STATUS: connected OK", TextOf("googlePlayStatus"));
			Assert.True(Shown("leaderboardsOn"));
			Assert.True(Shown("googlePlayAchievements"));
			Messenger.Broadcast("UnlockAchievementBerries");
			// The achievement is reported once, as progress 100, with its id prefixed by
			// achievement_.
			Assert.Equal(new[] { "ReportProgress achievement_UnlockAchievementBerries 100" }, GooglePlay.Recorded);

			Engine.Press("leaderboardsButton", "ToggleSetting");
			Engine.Step();
			Assert.True(Shown("leaderboardsOff"));
			Engine.Press("googlePlay", "Logout");
			Engine.Step();
			Engine.Step();
			Assert.Equal("ONLINE STATUS: logged out", TextOf("googlePlayStatus"));
			Assert.True(Shown("googlePlaySignIn"));
			// Logging out clears the auto-connect flag, and a further broadcast records nothing,
			// so Recorded keeps its single entry.
			Assert.False(PlayerProfile.Instance.GetTryAutoConnectingToGamingService());
			Messenger.Broadcast("UnlockAchievementBerries");
			Assert.Single(GooglePlay.Recorded);

			// Connecting again uses the same environment account and turns auto-connect back on.
			Engine.Press("connect", "StartToConnect");
			Engine.Step();
			Engine.Step();
			Assert.True(Shown("connected"));
			Assert.Equal("RANGER", TextOf("survivorName"));
			Assert.True(PlayerProfile.Instance.GetTryAutoConnectingToGamingService());
		}
		finally
		{
			// Clearing the variables in finally stops the account from carrying into other tests,
			// even when an assertion fails.
			Environment.SetEnvironmentVariable("SURVIVE_PLAY_ID", null);
			Environment.SetEnvironmentVariable("SURVIVE_PLAY_NAME", null);
		}
	}

	[Fact]
	public void WithoutAnAccountConnectingFailsAndTheScreensSaySo()
	{
		OpenSettings();
		Assert.False(PlayerProfile.Instance.GetTryAutoConnectingToGamingService());
		Engine.Press("connect", "StartToConnect");
		Engine.Step();
		Engine.Step();
		Assert.Equal("ONLINE STATUS: failed to connect", TextOf("googlePlayStatus"));
		// After a failed connect, the failure panel replaces the connecting one, sign-in is still
		// offered and leaderboards show as off.
		Assert.True(Shown("connectFailed"));
		Assert.False(Shown("connecting"));
		Assert.True(Shown("googlePlaySignIn"));
		Assert.True(Shown("leaderboardsOff"));
	}

	[Fact]
	public void EachChosenSurvivorKeepsItsOwnPortraitAndNameInTheMenuAndOnThePauseScreen()
	{
		BootToMainMenu();
		// Selecting Male and then Female leaves Female as the chosen survivor, so the last choice
		// wins.
		foreach (string survivor in new[] { "Male", "Female" })
		{
			Engine.Press("player", "SelectLocalPlayer" + survivor);
			Engine.Press("player", "ProceedToMainMenu");
		}
		Assert.True(Shown("femalePortrait"));
		Assert.False(Shown("malePortrait"));
		Assert.Equal("JANE", TextOf("survivorName"));
		Engine.Press("player", "SelectLocalPlayerMale");
		Engine.Press("player", "ProceedToMainMenu");
		Assert.True(Shown("malePortrait"));
		Assert.Equal("JOHN", TextOf("survivorName"));

		// The choice carries into a started game, where the pause screen shows the male survivor.
		StartNewGame();
		Engine.Press("pauseScreen", "SetActive", "true");
		Assert.True(Shown("survivorMale"));
		Assert.False(Shown("survivorFemale"));
	}
}
