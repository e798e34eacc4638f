// Stand-in for the Unity engine: the player loop and the host's side of it (laying out levels,
// running frames, giving input), with Time, Application, Screen, Input, PlayerPrefs and Debug.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The host's side: not Unity's API, but what the engine does around the scripts.</summary>
	public static class Host
	{
		/// <summary>Level builders by name; Application.LoadLevel calls them.</summary>
		public static readonly Dictionary<string, Action> Levels = new Dictionary<string, Action>();
		/// <summary>True once a script has called Application.Quit; no frames run after it.</summary>
		public static bool HasQuit { get; internal set; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		internal static int holdAwake;
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static string levelToLoad;
		static bool inFrame;
		static double frameTime, fixedTime, levelStart;

		/// <summary>Clears the world: every object, level, setting, input and clock.</summary>
		public static void Reset()
		{
			foreach (GameObject g in objects.ToList()) Remove(g);
			Levels.Clear();
			destroys.Clear();
			touching.Clear();
			PlayerPrefs.DeleteAll();
			Input.Clear();
			Random.source = new System.Random(0);
			levelToLoad = null;
			HasQuit = false;
			inFrame = false;
			frameTime = fixedTime = levelStart = 0;
			Time.time = Time.deltaTime = 0;
			Screen.width = 1280;
			Screen.height = 720;
			Screen.dpi = 96;
			Application.platform = RuntimePlatform.WindowsPlayer;
			Application.loadedLevelName = "";
		}

		/// <summary>Runs one frame of the given length: fixed steps (FixedUpdate, then triggers), Update, due destroys, then a requested level load.</summary>
		public static void RunFrame(float seconds)
		{
			if (HasQuit) return;
			inFrame = true;
			Input.BeginFrame();
			frameTime += seconds;
			while (fixedTime + Time.fixedDeltaTime <= frameTime + 1e-6)
			{
				fixedTime += Time.fixedDeltaTime;
				SetClock(fixedTime, Time.fixedDeltaTime);
				StartAll();
				foreach (MonoBehaviour m in Running()) Call(m, "FixedUpdate");
				Triggers();
			}
			SetClock(frameTime, seconds);
			StartAll();
			foreach (MonoBehaviour m in Running()) Call(m, "Update");
			foreach (var d in destroys.Where(d => d.Value <= Time.time + 1e-6).ToList())
			{
				destroys.Remove(d);
				Remove(d.Key);
			}
			Input.EndFrame();
			inFrame = false;
			if (levelToLoad != null) Load(levelToLoad);
		}

		/// <summary>Runs frames of dt seconds for the given time.</summary>
		public static void Run(float seconds, float dt = 1 / 60f)
		{
			for (int i = 0; i < Math.Round(seconds / dt); i++) RunFrame(dt);
		}

		static void SetClock(double time, float delta)
		{
			Time.time = (float)time;
			Time.timeSinceLevelLoad = (float)(time - levelStart);
			Time.deltaTime = delta;
		}

		internal static void LoadLevel(string name)
		{
			if (inFrame) levelToLoad = name;
			else Load(name);
		}

		/// <summary>A name with no builder throws to the host, at the end of the frame when a script asked for it.</summary>
		static void Load(string name)
		{
			levelToLoad = null;
			if (!Levels.ContainsKey(name)) throw new ArgumentException("No level builder named " + name);
			foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.keep).ToList()) Remove(g);
			Application.loadedLevelName = name;
			levelStart = frameTime;
			Time.timeSinceLevelLoad = 0;
			holdAwake++;
			try { Levels[name](); }
			finally { holdAwake--; }
			AwakeAll();
		}

		/// <summary>The components of a type on active objects, in the order they were made.</summary>
		public static IEnumerable<T> Live<T>() where T : Component
		{
			return components.OfType<T>().Where(c => !c.destroyed && c.gameObject.activeInHierarchy).ToList();
		}

		internal static IEnumerable<Collider> LiveColliders() { return Live<Collider>().Where(c => c.enabled); }

		static List<MonoBehaviour> Running()
		{
			return Live<MonoBehaviour>().Where(m => m.awoken && m.enabled).ToList();
		}

		static void StartAll()
		{
			foreach (MonoBehaviour m in Running().Where(m => !m.started))
			{
				m.started = true;
				Call(m, "Start");
			}
		}

		internal static void AwakeAll()
		{
			if (holdAwake > 0) return;
			foreach (Component c in Live<Component>().Where(c => !c.awoken)) Awake(c);
		}

		internal static void Awake(Component c)
		{
			c.awoken = true;
			c.OnAwake();
			if (c is MonoBehaviour m) Call(m, "Awake");
		}

		/// <summary>Calls a script's method by name, whatever its access; an exception it throws is written out, as Unity's console does, and the frame goes on.</summary>
		internal static void Call(MonoBehaviour m, string name, params object[] args)
		{
			if (m.destroyed || m.dying || m.gameObject.dying) return;
			Type type = m.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo method))
			{
				for (Type t = type; t != null && method == null; t = t.BaseType)
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
				methods[(type, name)] = method;
			}
			try { method?.Invoke(m, args); }
			catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
		}

		/// <summary>OnTriggerEnter on the step two colliders begin to overlap, OnTriggerStay on the steps after; each side gets the other.</summary>
		static void Triggers()
		{
			List<Collider> live = LiveColliders().ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++)
					if (live[i].gameObject != live[j].gameObject && live[i].bounds.Intersects(live[j].bounds)) now.Add((live[i], live[j]));
			foreach (var pair in now)
			{
				string message = touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter";
				foreach (MonoBehaviour m in pair.Item1.gameObject.GetComponents<MonoBehaviour>().ToList()) Call(m, message, pair.Item2);
				foreach (MonoBehaviour m in pair.Item2.gameObject.GetComponents<MonoBehaviour>().ToList()) Call(m, message, pair.Item1);
			}
			touching.Clear();
			touching.UnionWith(now);
		}

		static void Remove(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject g)
			{
				foreach (Transform child in g.transform.children.ToList()) Remove(child.gameObject);
				g.transform.parent?.children.Remove(g.transform);
				foreach (Component c in g.components) Drop(c);
				objects.Remove(g);
			}
			else if (o is Component c && !(c is Transform))
			{
				c.gameObject.components.Remove(c);
				Drop(c);
			}
			o.destroyed = true;
		}

		static void Drop(Component c)
		{
			c.destroyed = true;
			components.Remove(c);
		}

		/// <summary>Instantiate: copies the whole hierarchy of a GameObject or component and returns the copy (or its matching component).</summary>
		internal static Object Copy(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			holdAwake++;
			GameObject root;
			try
			{
				root = CopyTree(source, map);
				root.name = source.name + "(Clone)";
				root.SetActive(true);
				root.transform.position = position ?? source.transform.position;
				root.transform.rotation = rotation ?? source.transform.rotation;
				root.transform.localScale = source.transform.localScale;
				foreach (var pair in map.Where(p => p.Key is MonoBehaviour)) CopyFields(pair.Key, pair.Value, map);
			}
			finally { holdAwake--; }
			AwakeAll();
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name) { tag = source.tag };
			copy.SetActive(source.activeSelf);
			map[source] = copy;
			Transform from = source.transform, to = copy.transform;
			map[from] = to;
			to.localPosition = from.localPosition;
			to.localRotation = from.localRotation;
			to.localScale = from.localScale;
			foreach (Component c in source.components.Skip(1).Where(c => !c.destroyed))
			{
				Component made = c is MonoBehaviour ? (Component)Activator.CreateInstance(c.GetType()) : c.CopyFor(copy);
				if (made is Behaviour b) b.enabled = ((Behaviour)c).enabled;
				map[c] = copy.Add(made);
			}
			foreach (Transform child in from.children.Where(c => !c.destroyed))
			{
				GameObject childCopy = CopyTree(child.gameObject, map);
				to.Attach(childCopy.transform);
			}
			return copy;
		}

		/// <summary>Copies a script's public fields, pointing references into the copied hierarchy at the copy.</summary>
		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(from);
					if (value is Object o && map.TryGetValue(o, out Object mapped)) value = mapped;
					else if (value is System.Collections.IList list && f.FieldType.IsGenericType && !(value is Array))
					{
						var copy = (System.Collections.IList)Activator.CreateInstance(f.FieldType);
						foreach (object item in list) copy.Add(item is Object i && map.TryGetValue(i, out Object m) ? m : item);
						value = copy;
					}
					f.SetValue(to, value);
				}
		}
	}

	public static class Time
	{
		public static float fixedDeltaTime { get; } = 0.02f;
		/// <summary>The fixed step inside FixedUpdate and trigger messages, else the frame's length.</summary>
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
	}

	public enum RuntimePlatform { WindowsPlayer, IPhonePlayer, Android }

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		/// <summary>Settable by the host; a desktop platform by default.</summary>
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.WindowsPlayer;
		public static void LoadLevel(string name) { Host.LoadLevel(name); }
		public static void Quit() { Host.HasQuit = true; }
	}

	/// <summary>Settable by the host.</summary>
	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
		public static float dpi { get; set; } = 96;
	}

	public enum KeyCode { Space, Escape, Tab, A, B }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
		public Touch(Vector2 position, TouchPhase phase) { this.position = position; this.phase = phase; }
	}

	/// <summary>The host sets keys, mouse button 0, the mouse position and touches between frames; Down and Up hold for the first frame after a change.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>(), frame = new HashSet<KeyCode>();
		static bool mouse, mouseBefore, mouseFrame;
		static Touch[] current = new Touch[0];

		public static void SetKey(KeyCode key, bool down) { if (down) held.Add(key); else held.Remove(key); }
		public static void SetMouseButton(bool down) { mouse = down; }
		public static void SetMousePosition(Vector3 pixel) { mousePosition = pixel; }
		public static void SetTouches(params Touch[] touches) { current = touches; }

		internal static void BeginFrame()
		{
			frame.Clear();
			frame.UnionWith(held);
			mouseFrame = mouse;
		}

		internal static void EndFrame()
		{
			before.Clear();
			before.UnionWith(frame);
			mouseBefore = mouseFrame;
		}

		internal static void Clear()
		{
			held.Clear();
			before.Clear();
			frame.Clear();
			mouse = mouseBefore = mouseFrame = false;
			mousePosition = Vector3.zero;
			current = new Touch[0];
		}

		public static bool GetKey(KeyCode key) { return frame.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return frame.Contains(key) && !before.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return !frame.Contains(key) && before.Contains(key); }
		public static bool GetMouseButton(int button) { return button == 0 && mouseFrame; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseFrame && !mouseBefore; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !mouseFrame && mouseBefore; }
		public static Vector3 mousePosition { get; private set; }
		public static int touchCount { get { return current.Length; } }
		public static Touch[] touches { get { return current.ToArray(); } }
		public static Touch GetTouch(int index) { return current[index]; }
	}

	/// <summary>Kept in memory.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) { return ints.TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteKey(string key) { ints.Remove(key); }
		public static void DeleteAll() { ints.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		/// <summary>The stand-in runs as a release player.</summary>
		public static bool isDebugBuild { get { return false; } }
	}
}
