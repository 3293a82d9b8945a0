// Stand-in for Unity's value types and static services (Vector2/3, Color, Rect, Mathf, Debug, Random, Time,
// PlayerPrefs, Application, SystemInfo, Input, JsonUtility, audio, animation, particles, attributes):
// the members the game's scripts call, keeping their state and playing or drawing nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using StandIn;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b) : this(r, g, b, 1f) { }

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Mathf
	{
		public static float Round(float f) { return (float)Math.Round(f); }

		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }

		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Write("", message); }

		public static void Log(object message, Object context) { Engine.Write("", message); }

		public static void LogWarning(object message) { Engine.Write("warning: ", message); }

		public static void LogWarning(object message, Object context) { Engine.Write("warning: ", message); }

		public static void LogError(object message) { Engine.Write("error: ", message); }

		public static void LogError(object message, Object context) { Engine.Write("error: ", message); }
	}

	public static class Random
	{
		internal static System.Random source = new System.Random();

		public static int seed { set { source = new System.Random(value); } }

		// max is excluded, and a range with nothing in it answers min, as in Unity
		public static int Range(int min, int max) { return max <= min ? min : source.Next(min, max); }

		/// <summary>
		/// The result never reaches max here, since NextDouble stays below 1, unlike Unity, whose
		/// float Range includes max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)source.NextDouble() * (max - min); }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
	}

	public class UnityException : Exception
	{
		public UnityException(string message) : base(message) { }
	}

	// kept in a file under Application.persistentDataPath, written on Save() and when the program quits
	public static class PlayerPrefs
	{
		static Dictionary<string, JsonElement> values;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.json"); } }

		static Dictionary<string, JsonElement> Values
		{
			get
			{
				if (values == null)
				{
					values = File.Exists(FilePath)
						? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath))
						: new Dictionary<string, JsonElement>();
				}
				return values;
			}
		}

		internal static void Forget() { values = null; }

		public static void SetInt(string key, int value) { Values[key] = JsonSerializer.SerializeToElement(value); }

		public static int GetInt(string key)
		{
			JsonElement e;
			return Values.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.Number ? e.GetInt32() : 0;
		}

		public static void SetString(string key, string value) { Values[key] = JsonSerializer.SerializeToElement(value); }

		public static string GetString(string key)
		{
			JsonElement e;
			return Values.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.String ? e.GetString() : string.Empty;
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static void DeleteKey(string key) { Values.Remove(key); }

		public static void DeleteAll() { Values.Clear(); }

		public static void Save()
		{
			if (values == null) return;
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
		}
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		internal static string dataPath;

		// from the setting SURVIVE_DATA_PATH; by default a folder in the user's home
		public static string persistentDataPath
		{
			get
			{
				if (dataPath == null)
				{
					dataPath = Environment.GetEnvironmentVariable("SURVIVE_DATA_PATH");
					if (string.IsNullOrEmpty(dataPath))
						dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".survive");
				}
				Directory.CreateDirectory(dataPath);
				return dataPath;
			}
		}

		// this machine reaches no game servers
		public static NetworkReachability internetReachability { get { return NetworkReachability.NotReachable; } }

		public static void OpenURL(string url) { Engine.OpenedUrls.Add(url); }

		public static void Quit() { Engine.QuitRequested = true; }

		public static void LoadLevel(string name) { Engine.LoadScene(name); }
	}

	// the device: vibrating is recorded in StandIn.Engine.Vibrations
	public static class Handheld
	{
		public static void Vibrate() { Engine.Vibrations++; }
	}

	public static class SystemInfo
	{
		public static int processorCount { get { return Environment.ProcessorCount; } }

		/// <summary>
		/// This reports the memory available to the .NET garbage collector, which can be less than
		/// the machine's physical memory that Unity reports.
		/// </summary>
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }

		// the machine has no graphics card
		public static int graphicsMemorySize { get { return 0; } }
	}

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		public static bool GetMouseButtonDown(int button) { return Engine.PressedThisFrame("mouse" + button); }

		public static bool GetKeyDown(KeyCode key) { return Engine.PressedThisFrame(key.ToString()); }
	}

	public static class JsonUtility
	{
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

		/// <summary>
		/// System.Text.Json writes public properties as well as public fields, and skips private
		/// fields marked SerializeField. Unity's JsonUtility writes fields only, including those
		/// marked private ones.
		/// </summary>
		public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), options); }

		public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = clip != null; }

		public void Stop() { isPlaying = false; }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) { bools[name] = value; }
	}

	public class ParticleSystem : Component
	{
		public struct EmissionModule
		{
		}

		public EmissionModule emission { get { return new EmissionModule(); } }
		public bool isPlaying { get; private set; }
		public bool isStopped { get { return !isPlaying; } }

		public void Play() { isPlaying = true; }

		public void Stop() { isPlaying = false; }
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute
	{
	}
}
