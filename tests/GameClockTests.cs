using System.Collections.Generic;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameClockTests : GameTest
{
	readonly List<string> heard = new List<string>();
	GenericActionHandler actions;

	void Listen(params string[] events)
	{
		foreach (string e in events) Messenger.AddListener(e, () => heard.Add(e));
		Messenger<int>.AddListener("GameTimeMinutesPassed", minutes => heard.Add("GameTimeMinutesPassed " + minutes));
	}

	// the survival scene's clock and action screen, as the inspector wires them
	void BuildClock(int hour, int minute)
	{
		Engine.Build(() =>
		{
			clock = Make<GameTimeTicks>("gametime");
			clock.minuteOfDay = Make<MultipleRemaining>("Minute_Of_Day");
			clock.minuteOfDay.remainingMax = GameTimeTicks.MINUTES_PER_DAY - 1;
			clock.minuteOfDay.remainingCount = hour * 60 + minute;
			clock.daysSurvived = Make<MultipleRemaining>("Days_Survived");
			clock.daysSurvived.remainingMax = 999;

			actions = Make<GenericActionHandler>("actions");
			actions.gameObject.tag = "GenericActionHandler";
			actions.gametime = clock;
			actions.audioSource = actions.gameObject.AddComponent<AudioSource>();
			actions.actionScreenGO = new GameObject("action screen");
			actions.actionScreenGO.SetActive(false);
			actions.titleText = Label("title", actions.actionScreenGO.transform);
			actions.descriptionText = Label("description", actions.actionScreenGO.transform);
			actions.timeText = Label("time", actions.actionScreenGO.transform);
			actions.failScreenGO = new GameObject("fail screen");
			actions.failScreenGO.SetActive(false);
			actions.failText = Label("fail", actions.failScreenGO.transform);
			actions.notificationHandler = Make<SmallNotificationHandler>("notifications");
			actions.notificationHandler.smallNotificationGO = new GameObject("notification");
			actions.notificationHandler.messageText = Label("message");
			actions.notificationHandler.backgroundImage = Make<Image>("background");
		});
	}

	[Fact]
	public void AnActionOfNinetyMinutesFromHalfPastElevenPassesTwoHoursAndMidnight()
	{
		BuildClock(23, 30);
		Listen("HourPassed", "AboutMidNightBegins", "AboutMidDayBegins", "DayBegins", "NightBegins");

		actions.ShowActionUI("WALKING", "I'm at the river.", 90);

		Assert.Equal(new[] { "GameTimeMinutesPassed 90", "HourPassed", "AboutMidNightBegins", "HourPassed" }, heard);
		Assert.Equal(60, clock.minuteOfDay.GetRemainingCount());
		Assert.True(actions.actionScreenGO.activeSelf);
		Assert.Equal("WALKING", actions.titleText.text);
		Assert.Equal("I'm at the river.", actions.descriptionText.text);
		Assert.Equal("1 H 30 MIN", actions.timeText.text);
	}

	[Fact]
	public void DawnStartsTheDayAndCountsItSurvivedAndDuskStartsTheNight()
	{
		BuildClock(5, 0);
		Listen("DayBegins", "SurvivedAnotherDay", "NightBegins", "AboutMidDayBegins");
		Assert.True(clock.IsNight());

		clock.increaseMinutes(60);
		Assert.True(clock.IsDay());
		Assert.Equal(1, clock.daysSurvived.GetRemainingCount());

		clock.increaseMinutes(12 * 60);
		Assert.True(clock.IsNight());
		Assert.False(clock.IsTotalDarkness());
		clock.increaseMinutes(4 * 60);
		Assert.True(clock.IsTotalDarkness());

		Assert.Equal(new[] { "GameTimeMinutesPassed 60", "DayBegins", "SurvivedAnotherDay", "GameTimeMinutesPassed 720", "AboutMidDayBegins", "NightBegins", "GameTimeMinutesPassed 240" }, heard);
	}

	[Fact]
	public void RealTimeTicksTheClockUntilPaused()
	{
		BuildClock(12, 0);
		Listen("GamePaused", "GameWasPausedNowResumes");
		Engine.RunSeconds(3.5f);
		Assert.Equal(12 * 60 + 3, clock.minuteOfDay.GetRemainingCount());

		clock.PauseGame();
		Assert.True(clock.IsPaused());
		Engine.RunSeconds(5f);
		Assert.Equal(12 * 60 + 3, clock.minuteOfDay.GetRemainingCount());

		clock.ResumeGame();
		Engine.RunSeconds(2.5f);
		Assert.Equal(12 * 60 + 5, clock.minuteOfDay.GetRemainingCount());
		Assert.Equal(new[] { "GameTimeMinutesPassed 1", "GameTimeMinutesPassed 1", "GameTimeMinutesPassed 1", "GamePaused", "GameWasPausedNowResumes", "GameTimeMinutesPassed 1", "GameTimeMinutesPassed 1" }, heard);
	}

	[Fact]
	public void TheHudFollowsDayAndNight()
	{
		BuildClock(17, 0);
		ShowIfNight noShelterWarning = null;
		ShowNightWarning nightWarning = null;
		BackgroundImageHandler background = null;
		Engine.Build(() =>
		{
			noShelterWarning = Make<ShowIfNight>("no shelter warning");
			noShelterWarning.gametime = clock;
			noShelterWarning.showGO = new GameObject("needs shelter");
			noShelterWarning.builtSheltersTransform = new GameObject("built shelters").transform;
			nightWarning = Make<ShowNightWarning>("night warning");
			nightWarning.gametime = clock;
			nightWarning.nightwarningGO = new GameObject("too dark");
			nightWarning.nightwarningGO.SetActive(false);
			background = Make<BackgroundImageHandler>("background");
			background.gametime = clock;
			background.dayColor = new Color(1f, 1f, 1f);
			background.nightColor = new Color(0.2f, 0.2f, 0.4f);
			background.SetCurrentBackgroundImage(Make<Image>("lake"));
		});
		Engine.Step();
		Assert.False(noShelterWarning.showGO.activeSelf);
		Assert.False(nightWarning.nightwarningGO.activeSelf);
		Assert.Equal(1f, background.currentBackgroundImage.color.r);

		clock.increaseMinutes(90);
		Engine.Step();
		Assert.True(noShelterWarning.showGO.activeSelf);
		Assert.True(nightWarning.nightwarningGO.activeSelf);
		Assert.Equal(0.2f, background.currentBackgroundImage.color.r);

		new GameObject("lean-to").transform.SetParent(noShelterWarning.builtSheltersTransform);
		Engine.Step();
		Assert.False(noShelterWarning.showGO.activeSelf);
	}

	[Fact]
	public void ActionScreensCloseByThemselvesFailWithoutTimeAndNotify()
	{
		BuildClock(10, 0);
		AudioClip splash = new AudioClip();

		clock.PauseGame();
		actions.ShowActionUIandAutoClose("LOOKING FOR TRACKS", 30);
		Assert.Equal(10 * 60 + 30, clock.minuteOfDay.GetRemainingCount());
		Assert.True(actions.actionScreenGO.activeSelf);
		Engine.RunSeconds(actions.autoCloseSeconds + 0.1f);
		Assert.False(actions.actionScreenGO.activeSelf);

		actions.ShowActionUIbutHideTime("TRACKING", "It got away.", 15);
		Assert.Equal(string.Empty, actions.timeText.text);
		Assert.Equal(10 * 60 + 45, clock.minuteOfDay.GetRemainingCount());

		actions.ShowFailScreen("No fish in the dark.", splash);
		Assert.True(actions.failScreenGO.activeSelf);
		Assert.Equal("No fish in the dark.", actions.failText.text);
		Assert.Equal(10 * 60 + 45, clock.minuteOfDay.GetRemainingCount());
		Assert.True(actions.audioSource.isPlaying);

		actions.audioSource.Stop();
		actions.PlayClipAfterSeconds(splash, 1f);
		Engine.RunSeconds(0.5f);
		Assert.False(actions.audioSource.isPlaying);
		Engine.RunSeconds(0.6f);
		Assert.True(actions.audioSource.isPlaying);

		actions.ShowNotification("I need a bait to fish.");
		Assert.Equal("I NEED A BAIT TO FISH.", actions.notificationHandler.messageText.text);
	}
}
