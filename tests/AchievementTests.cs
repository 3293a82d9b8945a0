/*
 * Checks three things: unlocks broadcast through Messenger raise the survival rating shown on the
 * achievements screen, the completed achievements are kept apart for each profile slot and saved
 * in p3_achievements.dat for slot 3, and a file that cannot be read yields no completed
 * achievements.
 */
using System.IO;
using StandIn;
using UnityEngine;
using Xunit;

public class AchievementTests : GameTest
{
	/// <summary>
	/// Reaches the rating the way a player does: it turns the screen on, fills the list again, and
	/// only then reads the survivalRating text.
	/// </summary>
	string Rating()
	{
		Engine.Press("achievementsScreen", "SetActive", "true");
		Engine.Press("achievementsList", "Populate");
		return TextOf("survivalRating");
	}

	[Fact]
	public void UnlockEventsCompleteAchievementsWhichAreKeptPerProfileSlot()
	{
		BootToMainMenu();
		Messenger.Broadcast("UnlockAchievementCrunchy");
		Messenger.Broadcast("WonGameOnCamperDifficulty");
		Assert.Equal("当前生存评级 2 (最高评级为 12)", Rating());
		Assert.NotNull(Engine.Find("completedAchievement(Clone)"));

		Engine.Load("mainmenu");
		Engine.Step();
		Engine.Press("profiles", "SelectPlayer1");
		Assert.Equal("当前生存评级 0 (最高评级为 12)", Rating());

		Engine.Press("profiles", "SelectPlayer3");
		// Back on slot 3, which a fresh boot selects (see BootTests), the two earlier unlocks come
		// back, giving a rating of 2.
		Assert.Equal(2, AchievementHandler.Instance.GetSurvivalRating());
		Assert.True(File.Exists(DataFile("p3_achievements.dat")));
		// the list filled again for the other slot holds each achievement once
		Rating();
		Assert.Equal(AchievementHandler.Instance.GetAllAchievements().Length, Object.FindObjectsOfType<AchievementUIitem>().Length);
	}

	[Fact]
	public void AnAchievementsFileThatCannotBeReadLeavesNothingCompleted()
	{
		BootToMainMenu();
		Messenger.Broadcast("UnlockAchievementOuch");
		File.WriteAllText(DataFile("p3_achievements.dat"), "not achievements");

		AchievementHandler.Instance.LoadCurrentPlayerAchievements();

		Assert.Equal(0, AchievementHandler.Instance.GetSurvivalRating());
	}
}
