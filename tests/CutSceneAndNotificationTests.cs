using System.Collections.Generic;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CutSceneAndNotificationTests : GameTest
{
	CutSceneHandler BuildCutScene()
	{
		CutSceneHandler handler = null;
		Engine.Build(() =>
		{
			handler = Make<CutSceneHandler>("cutscenes");
			handler.cutsceneGO = new GameObject("cutscene");
			handler.cutsceneGO.SetActive(false);
			handler.endDialogueButtonGO = new GameObject("end dialogue");
			handler.continueButtonText = Label("continue");
			handler.dialogue = Label("dialogue");
		});
		Engine.Step();
		return handler;
	}

	[Fact]
	public void DialogueAndEventsComeAfterTheirDelay()
	{
		CutSceneHandler handler = BuildCutScene();
		List<string> heard = new List<string>();
		Messenger.AddListener("IntroDone", () => heard.Add("IntroDone"));

		handler.BeginCutscene();
		handler.AddDialogueAfterSeconds("The plane went down.", 2f);
		handler.SendEventAfterSeconds("IntroDone", 3f);
		handler.EndCutsceneAfterDelay("CONTINUE", 3f);
		Engine.RunSeconds(1.5f);
		Assert.True(handler.cutsceneGO.activeSelf);
		Assert.Equal(string.Empty, handler.dialogue.text);
		Assert.False(handler.endDialogueButtonGO.activeSelf);

		Engine.RunSeconds(2f);
		Assert.Equal("The plane went down.", handler.dialogue.text);
		Assert.Equal(new[] { "IntroDone" }, heard);
		Assert.True(handler.endDialogueButtonGO.activeSelf);
		Assert.Equal("CONTINUE", handler.continueButtonText.text);
	}

	[Fact]
	public void ANewerCutSceneCancelsTheOlderOnesPendingLines()
	{
		CutSceneHandler handler = BuildCutScene();
		handler.BeginCutscene();
		handler.AddDialogueAfterSeconds("old line", 2f);
		handler.BeginCutscene();
		handler.AddDialogueAfterSeconds("new line", 3f);

		Engine.RunSeconds(2.5f);
		Assert.Equal(string.Empty, handler.dialogue.text);
		Engine.RunSeconds(1f);
		Assert.Equal("new line", handler.dialogue.text);

		handler.EndCutsceneWithoutShowingButtonAfterDelay(1f);
		Engine.RunSeconds(1.5f);
		Assert.False(handler.cutsceneGO.activeSelf);
	}

	[Fact]
	public void ANotificationShowsInCapitalsAndHidesAfterItsDelay()
	{
		SmallNotificationHandler notifications = null;
		Engine.Build(() =>
		{
			notifications = Make<SmallNotificationHandler>("notifications");
			notifications.smallNotificationGO = new GameObject("notification");
			notifications.smallNotificationGO.SetActive(false);
			notifications.messageText = Label("message", notifications.smallNotificationGO.transform);
			notifications.backgroundImage = Make<Image>("background");
			notifications.warningColor = new Color(1f, 0f, 0f);
		});

		notifications.ShowWarning("Too dark to travel");
		Assert.True(notifications.smallNotificationGO.activeSelf);
		Assert.Equal("TOO DARK TO TRAVEL", notifications.messageText.text);
		Assert.Equal(1f, notifications.backgroundImage.color.r);

		Engine.RunSeconds(4f);
		Assert.True(notifications.smallNotificationGO.activeSelf);
		Engine.RunSeconds(1f);
		Assert.False(notifications.smallNotificationGO.activeSelf);
	}

	[Fact]
	public void TheVictoryCutSceneTellsItsLinesAndClosesAndCutSceneAudioStopsByItself()
	{
		CutSceneHandler handler = BuildCutScene();
		ScenarioVictoryHandler victory = Make<ScenarioVictoryHandler>("victory");
		victory.cutsceneHandler = handler;
		CutSceneAudio wipers = Make<CutSceneAudio>("wipers");
		wipers.gameObject.AddComponent<AudioSource>().clip = new AudioClip();

		victory.PlayCutScene();
		wipers.Play(2f);
		Engine.RunSeconds(1.5f);
		Assert.Equal("CAMPING .", handler.dialogue.text);
		Assert.True(wipers.GetComponent<AudioSource>().isPlaying);
		Engine.RunSeconds(1f);
		Assert.Equal("ALRIGHT... IT'S TIME TO HEAD HOME.", handler.dialogue.text);
		Assert.False(wipers.GetComponent<AudioSource>().isPlaying);
		Engine.RunSeconds(1f);
		Assert.False(handler.cutsceneGO.activeSelf);
	}
}
