// The start: does Unity's part for the game. It registers the game's scenes (Scenes.cs), loads the first one,
// runs frames and reads typed lines:
//   <object> <method> [argument]   presses that button (calls the method on the object's components)
//   wait <seconds>                 runs frames
//   show                           prints the text of every active Text
//   seed <n>                       seeds the engine's Random, so that what follows plays the same each time
//   key <name>                     presses a key (a KeyCode name) or a mouse button (mouse0) in the next frame
//   quit                           quits as the program does
using System;
using System.Globalization;
using StandIn;
using UnityEngine.UI;

static class Program
{
	static int Main()
	{
		Engine.Strict = false;
		Engine.Reset(null);
		Scenes.Register();
		Engine.Load(Scenes.First);
		Engine.Step();
		string line;
		bool quit = false;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) continue;
			Console.WriteLine("> " + line);
			string[] words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
			try
			{
				if (words[0] == "wait") Engine.RunSeconds(float.Parse(words[1], CultureInfo.InvariantCulture));
				else if (words[0] == "show") Show();
				else if (words[0] == "seed") UnityEngine.Random.seed = int.Parse(words[1]);
				else if (words[0] == "key")
				{
					Engine.QueuePress(words[1]);
					Engine.Step();
				}
				else if (words[0] == "quit")
				{
					Engine.Quit();
					quit = true;
				}
				else
				{
					int urls = Engine.OpenedUrls.Count;
					Engine.Press(words[0], words.Length > 1 ? words[1] : string.Empty, words.Length > 2 ? words[2] : null);
					Engine.Step();
					// what the device opens, as the engine stand-in records it
					for (int i = urls; i < Engine.OpenedUrls.Count; i++) Console.WriteLine("  opened " + Engine.OpenedUrls[i]);
				}
			}
			catch (Exception e)
			{
				Console.WriteLine("! " + e.Message);
			}
		}
		// the end of the input, or the game's own Application.Quit, quits as the program does
		if (!quit) Engine.Quit();
		return 0;
	}

	static void Show()
	{
		Console.WriteLine("[" + Engine.CurrentScene + "]");
		foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>())
		{
			if (t.enabled && t.text.Length > 0) Console.WriteLine("  " + t.name + ": " + t.text.Replace("\n", " / "));
		}
	}
}
