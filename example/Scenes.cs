// The game's scenes as Unity would load them: each is built in code from the game's own classes, with their
// fields wired as the inspector would. Objects are named without spaces so that typed presses can name them.
using StandIn;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	public const string First = "boot";

	public static void Register()
	{
		Engine.RegisterScene("boot", Boot);
		Engine.RegisterScene("mainmenu", MainMenu);
		Engine.RegisterScene("survival", Survival);
	}

	static T Add<T>(string name, Transform parent = null) where T : Component
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent);
		return go.AddComponent<T>();
	}

	// a container that the inspector left inactive: it is turned off once the scene's save list is filled,
	// so that what it holds is saved too
	static readonly System.Collections.Generic.List<GameObject> containers = new System.Collections.Generic.List<GameObject>();

	static Transform Container(string name)
	{
		GameObject go = new GameObject(name);
		containers.Add(go);
		return go.transform;
	}

	// the count that an object of the scene holds, found by its name
	static MultipleRemaining Counted(string name)
	{
		return Engine.Find(name).GetComponent<MultipleRemaining>();
	}

	static GameObject Screen(string name, bool active = false)
	{
		GameObject go = new GameObject(name);
		go.SetActive(active);
		return go;
	}

	static MultipleRemaining Stat(string name, int count, int max, string suffix = null)
	{
		MultipleRemaining stat = Add<MultipleRemaining>(name);
		stat.remainingMax = max;
		stat.remainingCount = count;
		if (suffix == null) return stat;
		DisplayMultipleRemainingPercentage display = stat.gameObject.AddComponent<DisplayMultipleRemainingPercentage>();
		display.display = Add<Text>(name + "Text");
		display.showAsPercent = false;
		display.postText = suffix;
		return stat;
	}
}
