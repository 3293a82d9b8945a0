using System;
using System.IO;
using StandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// every test starts on an empty engine with its own data folder
public abstract class GameTest : IDisposable
{
	protected GameTimeTicks clock;

	/// <summary>
	/// Each test gets its own folder under the temp path, so saves and scores never carry over from
	/// one test to another.
	/// </summary>
	protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "survive-test-" + Guid.NewGuid().ToString("N"));

	protected GameTest()
	{
		Engine.Reset(dataPath);
	}

	public void Dispose()
	{
		// The engine is reset before the folder and everything written into it are deleted.
		Engine.Reset(null);
		if (Directory.Exists(dataPath)) Directory.Delete(dataPath, true);
	}

	// the game's start, as the example builds it: the boot scene
	protected static void Boot()
	{
		Scenes.Register();
		Engine.Load(Scenes.First);
		Engine.Step();
	}

	protected static void BootToMainMenu()
	{
		Boot();
		Engine.Step();
		// The boot scene asks for the EULA only while it is still showing. Otherwise the press
		// would find no button.
		if (Engine.CurrentScene == "boot")
		{
			Engine.Press("disclaimer", "ApproveEULA");
			Engine.Press("boot", "GoToMain");
		}
		Engine.Step();
	}

	// picks a difficulty and a scenario in the main menu and goes into the survival scene
	protected static void StartNewGame(string difficulty = "SelectDifficultyEasy", string scenario = "HitMainMenuButtonNewGameCampingTrip")
	{
		BootToMainMenu();
		Engine.Press("newGame", difficulty);
		Engine.Press("newGame", scenario);
		Engine.Press("play", "NewGameGoToSurvivalScene");
		// The survival scene needs 0.6 seconds to load.
		Engine.RunSeconds(0.6f);
		Engine.Step();
		// the first save takes a few frames
		Engine.Step();
		Engine.Step();
		Engine.Step();
	}

	// a new game in the survival scene, its clock stopped so that only the minutes a test passes count
	protected void StartPausedGame(string scenario = "HitMainMenuButtonNewGameCampingTrip", string difficulty = "SelectDifficultyEasy")
	{
		StartNewGame(difficulty, scenario);
		clock = Engine.Find("gametime").GetComponent<GameTimeTicks>();
		// Pausing means real seconds passed later by a test do not move the game clock.
		clock.PauseGame();
	}

	protected static MultipleRemaining Stat(string name)
	{
		return Engine.Find(name).GetComponent<MultipleRemaining>();
	}

	protected static bool Shown(string name)
	{
		return Engine.Find(name).activeInHierarchy;
	}

	// quits as the program does and starts it again on the same data folder
	protected void Restart()
	{
		Engine.Quit();
		// The same data folder is reused, so saves written before the quit are read again.
		Engine.Reset(dataPath);
	}

	protected static string TextOf(string name)
	{
		return Engine.Find(name).GetComponent<UnityEngine.UI.Text>().text;
	}

	protected string DataFile(string name)
	{
		return Path.Combine(dataPath, name);
	}
}
