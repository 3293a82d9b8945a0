// The engine's side of the Unity stand-in (not Unity's API): the host that builds and loads scenes, runs
// frames and the lifecycle messages, coroutines, presses buttons and keys, and resets everything between tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

namespace StandIn
{
	public static class Engine
	{
		public const float FrameSeconds = 0.1f;

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<UnityEngine.Coroutine> coroutines = new List<UnityEngine.Coroutine>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static List<Action> nextFrame = new List<Action>();
		static HashSet<string> queuedPresses = new HashSet<string>(), presses = new HashSet<string>();
		static string pendingScene;
		static int building, frame;

		public static readonly List<string> OpenedUrls = new List<string>();
		public static readonly List<string> Logged = new List<string>();
		public static bool QuitRequested;
		public static int Vibrations;
		public static string CurrentScene { get; private set; }

		// true: an exception in a game script stops the caller (tests); false: it is logged and the frame goes on, as in Unity
		public static bool Strict = true;

		// empties every scene, event listener, PlayerPrefs, clock and service record; dataPath null takes the setting
		public static void Reset(string dataPath)
		{
			objects.Clear();
			coroutines.Clear();
			scenes.Clear();
			queuedPresses.Clear();
			presses.Clear();
			nextFrame.Clear();
			pendingScene = null;
			CurrentScene = null;
			building = frame = 0;
			MessengerInternal.listeners.Clear();
			UnityEngine.Application.dataPath = dataPath;
			PlayerPrefs.Forget();
			Time.time = Time.deltaTime = Time.timeSinceLevelLoad = 0f;
			UnityEngine.Random.source = new System.Random();
			OpenedUrls.Clear();
			Logged.Clear();
			QuitRequested = false;
			Vibrations = 0;
			Ads.Reset();
			Analytics.Events.Clear();
			GooglePlay.Reset();
			Store.Reset();
		}

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		// loads a registered scene now: every object not kept with DontDestroyOnLoad goes, then the scene is built
		public static void Load(string name)
		{
			pendingScene = null;
			if (!scenes.ContainsKey(name)) throw new ArgumentException("no scene registered as " + name);
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.destroyed && ReferenceEquals(go.transform.parent, null) && !go.keepOnLoad) Destroy(go);
			}
			CurrentScene = name;
			Time.timeSinceLevelLoad = 0f;
			Build(scenes[name]);
		}

		// runs the building code, then Awake and OnEnable of what it built, as when Unity loads a scene
		public static void Build(Action build)
		{
			building++;
			try { build(); }
			finally { building--; }
			foreach (GameObject go in objects.ToArray())
			{
				if (ReferenceEquals(go.transform.parent, null)) Refresh(go);
			}
		}

		// what SceneManager.LoadScene asks for: done at the start of the next frame
		internal static void LoadScene(string name) { pendingScene = name; }

		public static void Step()
		{
			List<Action> answers = nextFrame;
			nextFrame = new List<Action>();
			foreach (Action answer in answers) answer();
			if (pendingScene != null) Load(pendingScene);
			frame++;
			Time.deltaTime = FrameSeconds;
			Time.time += FrameSeconds;
			Time.timeSinceLevelLoad += FrameSeconds;
			presses = queuedPresses;
			queuedPresses = new HashSet<string>();
			// Start, before the first Update, also of what a Start turns on
			List<MonoBehaviour> running;
			bool started;
			do
			{
				started = false;
				running = Running();
				foreach (MonoBehaviour mb in running)
				{
					if (IsRunning(mb) && !mb.started)
					{
						mb.started = started = true;
						IEnumerator routine = Call(mb, "Start") as IEnumerator;
						if (routine != null) StartCoroutine(mb, routine);
					}
				}
			}
			while (started);
			// FixedUpdate runs exactly once a frame, just before Update, and every frame lasts
			// FrameSeconds. Unity runs FixedUpdate on its own fixed timestep, zero or more times a
			// frame, and its frame times vary.
			foreach (MonoBehaviour mb in running) if (IsRunning(mb)) Call(mb, "FixedUpdate");
			foreach (MonoBehaviour mb in running) if (IsRunning(mb)) Call(mb, "Update");
			foreach (UnityEngine.Coroutine co in coroutines.ToArray())
			{
				if (co.done || co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) coroutines.Remove(co);
				else if (co.advancedFrame < frame && (co.waitingFor == null || co.waitingFor.done) && Time.time + 0.0001f >= co.resumeAt) Advance(co);
			}
			foreach (MonoBehaviour mb in running) if (IsRunning(mb)) Call(mb, "LateUpdate");
			presses.Clear();
		}

		public static void RunSeconds(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameSeconds);
			for (int i = 0; i < frames; i++) Step();
		}

		// a mouse button ("mouse0") or a key (KeyCode name), down during the next frame
		public static void QueuePress(string buttonOrKey) { queuedPresses.Add(buttonOrKey); }

		internal static bool PressedThisFrame(string buttonOrKey) { return presses.Contains(buttonOrKey); }

		// what a UI Button does: calls the method, with its argument, on the object of that name (an active one
		// first) and on every component of it that has the method
		public static void Press(string objectName, string method, string argument = null)
		{
			GameObject go = Find(objectName);
			if (go == null) throw new ArgumentException("no object named " + objectName);
			Press(go, method, argument);
		}

		public static void Press(GameObject go, string method, string argument = null)
		{
			string objectName = go.name;
			bool found = false;
			List<object> targets = new List<object>(go.components);
			targets.Add(go);
			foreach (object target in targets)
			{
				MethodInfo m = FindMethod(target.GetType(), method, argument == null ? 0 : 1);
				if (m == null || ((UnityEngine.Object)target).destroyed) continue;
				found = true;
				object[] args = argument == null ? new object[0] : new[] { Argument(argument, m.GetParameters()[0].ParameterType) };
				Invoke(target, m, args);
			}
			if (!found) throw new ArgumentException(objectName + " has no method " + method);
		}

		// a button's argument: a value, or an object named in the scene (the component of the type asked for)
		static object Argument(string argument, Type type)
		{
			if (!typeof(UnityEngine.Object).IsAssignableFrom(type)) return Convert.ChangeType(argument, type);
			GameObject go = Find(argument);
			if (go == null || type == typeof(GameObject)) return go;
			return go.components.Find(c => type.IsInstanceOfType(c));
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in objects) if (go.name == name && go.activeInHierarchy) return go;
			foreach (GameObject go in objects) if (go.name == name) return go;
			return null;
		}

		// what Unity does when the program pauses, resumes or quits
		public static void Pause(bool paused)
		{
			foreach (MonoBehaviour mb in Running()) Call(mb, "OnApplicationPause", paused);
		}

		public static void Quit()
		{
			foreach (MonoBehaviour mb in Running()) Call(mb, "OnApplicationQuit");
			PlayerPrefs.Save();
			QuitRequested = true;
		}

		// what an outside service answers a frame later
		internal static void NextFrame(Action answer) { nextFrame.Add(answer); }

		// what Debug logs: to standard error, and kept for tests
		internal static void Write(string prefix, object message)
		{
			Logged.Add(prefix + message);
			Console.Error.WriteLine(prefix + message);
		}

		internal static void Created(GameObject go) { objects.Add(go); }

		static bool IsRunning(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

		static List<MonoBehaviour> Running()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components) if (c is MonoBehaviour mb && IsRunning(mb)) list.Add(mb);
			}
			return list;
		}

		// Awake the first time an object is active, OnEnable and OnDisable as it and its parents change
		internal static void Refresh(GameObject root)
		{
			if (building > 0 || root.destroyed) return;
			bool active = root.activeInHierarchy;
			foreach (Component c in root.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.destroyed) continue;
				if (active && !mb.awoken)
				{
					mb.awoken = true;
					Call(mb, "Awake");
				}
				bool enable = active && mb.enabled && !mb.destroyed;
				if (enable && !mb.onEnableCalled)
				{
					mb.onEnableCalled = true;
					Call(mb, "OnEnable");
				}
				else if (!enable && mb.onEnableCalled)
				{
					mb.onEnableCalled = false;
					Call(mb, "OnDisable");
				}
			}
			foreach (Transform child in root.transform) Refresh(child.gameObject);
		}

		internal static Component AddComponent(GameObject go, Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			InitSerializedFields(c, 0);
			if (c is Transform t)
			{
				Transform old = go.transform;
				if (!ReferenceEquals(old.parent, null)) old.parent.children.Remove(old);
				t.owner = go;
				go.components[0] = t;
				t.SetParent(old.parent);
				foreach (Transform child in old) child.SetParent(t);
				return t;
			}
			go.Attach(c);
			Refresh(go);
			return c;
		}

		// the inspector leaves serialized arrays, Lists, strings and [Serializable] classes empty, not null
		static void InitSerializedFields(object obj, int depth)
		{
			for (Type type = obj.GetType(); type != null && type.Assembly != typeof(Engine).Assembly; type = type.BaseType)
			{
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || (f.Attributes & FieldAttributes.NotSerialized) != 0 || f.GetValue(obj) != null) continue;
					Type ft = f.FieldType;
					if (ft == typeof(string)) f.SetValue(obj, string.Empty);
					else if (ft.IsArray) f.SetValue(obj, Array.CreateInstance(ft.GetElementType(), 0));
					else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(obj, Activator.CreateInstance(ft));
					else if (depth < 5 && ft.IsClass && (ft.Attributes & TypeAttributes.Serializable) != 0 && !typeof(UnityEngine.Object).IsAssignableFrom(ft) && !typeof(Delegate).IsAssignableFrom(ft) && ft.GetConstructor(Type.EmptyTypes) != null)
					{
						object inner = Activator.CreateInstance(ft);
						InitSerializedFields(inner, depth + 1);
						f.SetValue(obj, inner);
					}
				}
			}
		}

		/// <summary>
		/// Destruction happens at once and only calls OnDisable. Unity waits until after the
		/// current Update loop and also sends OnDestroy.
		/// </summary>
		internal static void Destroy(UnityEngine.Object obj)
		{
			if (obj == null) return;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component c = (Component)obj;
				if (c is MonoBehaviour mb && mb.onEnableCalled)
				{
					mb.onEnableCalled = false;
					Call(mb, "OnDisable");
				}
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			foreach (Transform child in go.transform) Destroy(child.gameObject);
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour mb && mb.onEnableCalled)
				{
					mb.onEnableCalled = false;
					Call(mb, "OnDisable");
				}
				c.destroyed = true;
			}
			go.destroyed = true;
			if (!ReferenceEquals(go.transform.parent, null)) go.transform.parent.children.Remove(go.transform);
			objects.Remove(go);
		}

		internal static void DontDestroyOnLoad(UnityEngine.Object obj)
		{
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			while (!ReferenceEquals(go.transform.parent, null)) go = go.transform.parent.gameObject;
			go.keepOnLoad = true;
		}

		internal static GameObject FindWithTag(string tag)
		{
			// A tag that no active object carries gives null here, even one that was never
			// defined, whereas Unity throws for an undefined tag.
			foreach (GameObject go in objects) if (go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}

		internal static T[] FindObjectsOfType<T>() where T : UnityEngine.Object
		{
			List<T> found = new List<T>();
			foreach (GameObject go in objects)
			{
				if (!go.activeInHierarchy) continue;
				if (go is T g) found.Add(g);
				foreach (Component c in go.components) if (c is T t) found.Add(t);
			}
			return found.ToArray();
		}

		// clones the object with its children and components; references inside the clone point at the clone
		internal static T Instantiate<T>(T original) where T : UnityEngine.Object
		{
			GameObject source = original as GameObject ?? ((Component)(object)original).gameObject;
			Dictionary<UnityEngine.Object, UnityEngine.Object> map = new Dictionary<UnityEngine.Object, UnityEngine.Object>();
			GameObject clone;
			building++;
			try
			{
				clone = CloneTree(source, map);
				clone.name = source.name + "(Clone)";
				foreach (UnityEngine.Object o in map.Values) if (o is Component c && !(c is Transform)) Remap(c, map);
			}
			finally { building--; }
			Refresh(clone);
			return (T)map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<UnityEngine.Object, UnityEngine.Object> map)
		{
			GameObject go = new GameObject(source.name);
			go.tag = source.tag;
			go.selfActive = source.selfActive;
			map[source] = go;
			if (source.transform is RectTransform) AddComponent(go, typeof(RectTransform));
			map[source.transform] = go.transform;
			// Only localPosition is carried over to the clone. Rotation and a RectTransform's
			// sizeDelta are not, whereas Unity copies them.
			go.transform.localPosition = source.transform.localPosition;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				// Each component is copied field by field, so private non-serialized fields are
				// copied too and a [Serializable] class object is shared with the original.
				// Unity's clone gives non-serialized fields their initial values and copies such
				// objects.
				Component copy = (Component)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, null);
				if (copy is Behaviour b) b.awoken = b.started = b.onEnableCalled = false;
				go.Attach(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform) CloneTree(child.gameObject, map).transform.SetParent(go.transform);
			return go;
		}

		static void Remap(Component c, Dictionary<UnityEngine.Object, UnityEngine.Object> map)
		{
			for (Type type = c.GetType(); type != null && type.Assembly != typeof(Engine).Assembly; type = type.BaseType)
			{
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(c);
					if (value is UnityEngine.Object o && map.ContainsKey(o)) f.SetValue(c, map[o]);
					else if (value is Array array)
					{
						Array copy = (Array)array.Clone();
						for (int i = 0; i < copy.Length; i++) if (copy.GetValue(i) is UnityEngine.Object e && map.ContainsKey(e)) copy.SetValue(map[e], i);
						f.SetValue(c, copy);
					}
					else if (value is IList list && value.GetType().IsGenericType)
					{
						IList copy = (IList)Activator.CreateInstance(value.GetType());
						foreach (object e in list) copy.Add(e is UnityEngine.Object u && map.ContainsKey(u) ? map[u] : e);
						f.SetValue(c, copy);
					}
				}
			}
		}

		internal static UnityEngine.Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			UnityEngine.Coroutine co = new UnityEngine.Coroutine { owner = owner };
			co.stack.Push(routine);
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner, string methodName)
		{
			foreach (UnityEngine.Coroutine co in coroutines) if (co.owner == owner && co.methodName == methodName) co.done = true;
		}

		// runs a coroutine to its next yield: null waits a frame, WaitForSeconds its time, a Coroutine its end;
		// a yielded IEnumerator runs nested
		static void Advance(UnityEngine.Coroutine co)
		{
			co.advancedFrame = frame;
			while (co.stack.Count > 0)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { co.stack.Clear(); Report(e); break; }
				if (!more)
				{
					co.stack.Pop();
					continue;
				}
				object yielded = top.Current;
				if (yielded is IEnumerator nested)
				{
					co.stack.Push(nested);
					continue;
				}
				// Any other yielded value, such as the AsyncOperation from LoadSceneAsync, just
				// waits one frame here, whereas Unity waits for the operation to finish.
				co.waitingFor = yielded as UnityEngine.Coroutine;
				co.resumeAt = yielded is WaitForSeconds w ? Time.time + w.seconds : 0f;
				return;
			}
			co.done = true;
			coroutines.Remove(co);
		}

		static MethodInfo FindMethod(Type type, string name, int parameters)
		{
			for (; type != null; type = type.BaseType)
			{
				foreach (MethodInfo m in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name && m.GetParameters().Length == parameters) return m;
				}
			}
			return null;
		}

		// calls a lifecycle message or a coroutine's method by name, whatever its visibility; null when it has none
		internal static object Call(Component target, string method, params object[] args)
		{
			MethodInfo m = FindMethod(target.GetType(), method, args.Length);
			return m == null ? null : Invoke(target, m, args);
		}

		static object Invoke(object target, MethodInfo m, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { Report(e.InnerException); return null; }
		}

		static void Report(Exception e)
		{
			if (Strict) ExceptionDispatchInfo.Capture(e).Throw();
			Debug.LogError(e);
		}
	}
}
