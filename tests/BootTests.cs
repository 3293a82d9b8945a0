/*
 * Checks the boot scene and the move of old save files. The disclaimer stays up until ApproveEULA
 * and GoToMain are pressed, and the main menu then loads a frame later with slot 3, the
 * achievements handler, the ad game id and the default name in place. A second boot goes straight
 * to the menu. Old local and online files are renamed into p-numbered slot files only once, and an
 * existing profile file stops the move.
 */
using System.IO;
using StandIn;
using UnityEngine;
using Xunit;

public class BootTests : GameTest
{
	[Fact]
	public void TheDisclaimerShowsUntilApprovedThenTheServicesStartAndTheMainMenuLoads()
	{
		Boot();
		Engine.Step();
		GameObject disclaimer = Engine.Find("disclaimer");
		Assert.True(disclaimer.activeSelf);
		Assert.Equal("boot", Engine.CurrentScene);

		Engine.Press("disclaimer", "ApproveEULA");
		// LoadScene from GoToMain only takes effect at the next Step, so CurrentScene is still
		// checked after that step.
		Engine.Press("boot", "GoToMain");
		Assert.False(disclaimer.activeSelf);
		Engine.Step();

		Assert.Equal("mainmenu", Engine.CurrentScene);
		Assert.Equal(3, PlayerProfile.Instance.GetPlayerId());
		Assert.Same(Engine.Find("achievements").GetComponent<AchievementHandler>(), AchievementHandler.Instance);
		Assert.Equal("1234567", Ads.GameId);
		Assert.Equal("SURVIVOR", TextOf("playerName"));

		// After the restart a single frame of the boot scene reaches mainmenu without the
		// disclaimer being approved again.
		Restart();
		Boot();
		Engine.Step();
		Assert.Equal("mainmenu", Engine.CurrentScene);
	}

	[Fact]
	public void LegacySaveFilesMoveIntoTheSlotsOnlyOnce()
	{
		Directory.CreateDirectory(dataPath);
		File.WriteAllText(DataFile("local_1_gamestate.dat"), "jane's game");
		File.WriteAllText(DataFile("score_local_1.dat"), "jane's score");
		File.WriteAllText(DataFile("local_2_multipleremaining.dat"), "john's counts");
		File.WriteAllText(DataFile("playerplr_g42.dat"), "online player");
		File.WriteAllText(DataFile("plr_g42_multipleremaining.dat"), "online counts");

		BootToMainMenu();

		// Files of local slot n become pn_ files, and score_local_1 becomes p1_highscore; the
		// online player's plr_ counts go to slot 3.
		Assert.Equal("jane's game", File.ReadAllText(DataFile("p1_gamestate.dat")));
		Assert.Equal("jane's score", File.ReadAllText(DataFile("p1_highscore.dat")));
		Assert.Equal("john's counts", File.ReadAllText(DataFile("p2_multipleremaining.dat")));
		Assert.Equal("online counts", File.ReadAllText(DataFile("p3_multipleremaining.dat")));
		Assert.False(File.Exists(DataFile("local_1_gamestate.dat")));
		Assert.False(File.Exists(DataFile("playerplr_g42.dat")));

		// A legacy file that turns up after the first move stays where it is on the next boot.
		File.WriteAllText(DataFile("local_2_gamestate.dat"), "found later");
		Restart();
		BootToMainMenu();
		Assert.True(File.Exists(DataFile("local_2_gamestate.dat")));
		Assert.False(File.Exists(DataFile("p2_gamestate.dat")));
	}

	[Fact]
	public void AProfileFileOfThisVersionMeansThereIsNothingToMerge()
	{
		Directory.CreateDirectory(dataPath);
		// A profile file for slot 2 is enough to leave the slot 1 legacy file unmoved.
		File.WriteAllText(DataFile("p2_profile.dat"), "a profile");
		File.WriteAllText(DataFile("local_1_gamestate.dat"), "jane's game");

		BootToMainMenu();

		Assert.True(File.Exists(DataFile("local_1_gamestate.dat")));
		Assert.False(File.Exists(DataFile("p1_gamestate.dat")));
	}
}
