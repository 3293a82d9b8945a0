/*
 * Main-menu tests: each boots to the menu, presses buttons by object and method name, and checks
 * what is shown, Engine.QuitRequested and Engine.OpenedUrls.
 */
using StandIn;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void TheQuitDialogResumesOrQuitsTheGame()
	{
		BootToMainMenu();
		// The dialog is opened and the menu buttons hidden by hand, so ResumeGame has something to
		// undo.
		Engine.Press("quitDialog", "SetActive", "true");
		Engine.Press("menuButtons", "SetActive", "false");
		Engine.Press("quitHandler", "ResumeGame");
		Assert.False(Shown("quitDialog"));
		Assert.True(Shown("menuButtons"));
		// ResumeGame must not request a quit; only QuitGame does.
		Assert.False(Engine.QuitRequested);
		Engine.Press("quitHandler", "QuitGame");
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void TheLinksOpenTheWebsiteAndTheStorePage()
	{
		BootToMainMenu();
		Engine.Press("website", "VisitWwwTheSurviveGameCom");
		Engine.Press("website", "VisiBetaInfoWWW");
		Engine.Press("rateGame", "OpenGooglePlayURL");
		// The URLs are recorded in the order the buttons were pressed.
		Assert.Equal(new[] { "http://www.game-site.example", "http://www.game-site.example/betainfo/", "https://play.google.com/store/apps/details?id=com.example.survive" }, Engine.OpenedUrls);
	}

	[Fact]
	public void TheExtrasListTheSaveFilesAndTheDeviceAndTheBackKeyClosesThem()
	{
		BootToMainMenu();
		Engine.Press("menuButtons", "SetActive", "false");
		Engine.Press("extrasScreen", "SetActive", "true");
		Assert.StartsWith("FILES\n", TextOf("saveFilesText"));
		Assert.Contains(DataFile("settings.dat"), TextOf("saveFilesText"));
		Assert.StartsWith("CPUs: ", TextOf("systemInfoText"));
		Engine.Step();
		Assert.True(Shown("extrasScreen"));
		// A queued key press is only handled on the next Step, which is why the screen is still
		// shown just before it.
		Engine.QueuePress("Escape");
		Engine.Step();
		Assert.False(Shown("extrasScreen"));
		Assert.True(Shown("menuButtons"));
		Assert.Equal("Scavenge", TextOf("translated"));
	}

	[Fact]
	public void TheLoadingScreenShowsAHint()
	{
		BootToMainMenu();
		Engine.Press("newGame", "SelectDifficultyEasy");
		Engine.Press("newGame", "HitMainMenuButtonNewGameCampingTrip");
		Engine.Press("play", "NewGameGoToSurvivalScene");
		Engine.Step();
		Assert.True(Shown("loading"));
		Assert.StartsWith("TIP: ", TextOf("loadingHint"));
		// While loading, the continue prompt shows LOADING... instead of a tap hint.
		Assert.Equal("LOADING...", TextOf("tapToContinue"));
	}
}
