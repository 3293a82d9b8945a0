// The main menu's small parts: quitting (and resuming), the website and store links, the back key, the
// save files and system information, the loading screen's hint and music, and the older scenario button.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static void MenuExtras(GameObject loadingScreen)
	{
		GameObject menu = Screen("menuButtons", true);
		QuitHandler quit = Add<QuitHandler>("quitHandler", menu.transform);
		quit.hideGo = Button("quitDialog", "QUIT THE GAME?", null);
		quit.hideGo.SetActive(false);
		quit.showGO = menu;
		Add<VisitWebsite>("website", menu.transform);
		Add<GoToGooglePlay>("rateGame", menu.transform);
		Add<SceneHandler>("riverScenario", menu.transform);
		Add<RemoveSaveGame>("legacySaveSlot", menu.transform);
		Button("translated", "scavenge", menu.transform).AddComponent<TranslateText>();

		// the extras screen: the save files and the device; the back key closes it
		GameObject extras = Screen("extrasScreen");
		Add<ListSaveFiles>("saveFiles", extras.transform).info = Add<Text>("saveFilesText", extras.transform);
		Add<ShowGenericInformation>("systemInfo", extras.transform).info = Add<Text>("systemInfoText", extras.transform);
		BackButtonHandler back = extras.AddComponent<BackButtonHandler>();
		back.hideGO = extras;
		back.showGO = menu;
		SmoothScreenTransition slide = Add<RectTransform>("slidingScreen", extras.transform).gameObject.AddComponent<SmoothScreenTransition>();
		slide.t = (RectTransform)slide.transform;

		// the loading screen: a hint, a spinner, the music fading
		ShowRandomLoadingScreenHint hint = Add<ShowRandomLoadingScreenHint>("loadingHint", loadingScreen.transform);
		hint.hints = new[] { "TIP: BOIL LAKE WATER BEFORE YOU DRINK IT.", "TIP: A SHELTER KEEPS YOU WARM AT NIGHT.", "TIP: FOLLOW BLOOD TRACKS TO A WOUNDED ANIMAL." };
		hint.loadingScreenHint = hint.gameObject.AddComponent<Text>();
		loadingScreen.AddComponent<ShowOnLoading>();
		Add<Rotate>("loadingSpinner", loadingScreen.transform);
		GameObject music = new GameObject("music");
		music.AddComponent<Animator>();
		music.AddComponent<VolumeToValue>();
		music.AddComponent<VolumeToZero>();
		Button("tapToContinue", "TAP TO CONTINUE", loadingScreen.transform).AddComponent<ClearTextOnEnable>().initialText = "LOADING...";
	}
}
