using System;
using System.IO;
using StandIn;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// every test starts on an empty engine with its own data folder
public abstract class GameTest : IDisposable
{
	protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "survive-test-" + Guid.NewGuid().ToString("N"));

	protected GameTest()
	{
		Engine.Reset(dataPath);
	}

	public void Dispose()
	{
		Engine.Reset(null);
		if (Directory.Exists(dataPath)) Directory.Delete(dataPath, true);
	}

	protected static T Make<T>(string name, Transform parent = null) where T : Component
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent);
		return go.AddComponent<T>();
	}

	protected static UnityEngine.UI.Text Label(string name, Transform parent = null)
	{
		return Make<UnityEngine.UI.Text>(name, parent);
	}
}
