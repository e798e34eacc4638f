// Stand-in for the Unity engine: objects, game objects, components and scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Gives null-aware identity for objects, where a destroyed object compares equal to null. Game
	/// objects keep ordered component lists with the Transform first, and every object and
	/// component registers in Host's shared lists. A new component wakes at once only when
	/// Host.holdAwake is zero and its object is active in the hierarchy. Destroy queues objects for
	/// Host to remove.
	/// </summary>
	public class Object
	{
		internal bool destroyed;
		/// <summary>Set by a Destroy without delay: still there, but its scripts get no more calls.</summary>
		internal bool dying;
		string ownName = "";

		public virtual string name { get { return ownName; } set { ownName = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b) { return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o) || (o == null && destroyed); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static Object Instantiate(Object original) { return Host.Copy(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Host.Copy(original, position, rotation); }

		/// <summary>Removes the object (a GameObject with its children, or one component) at the end of the frame, or after t seconds.</summary>
		public static void Destroy(Object obj, float t = 0)
		{
			if (IsNull(obj)) return;
			if (t <= 0)
			{
				obj.dying = true;
				if (obj is GameObject g) foreach (Component c in g.GetComponentsInChildren<Component>(true)) c.dying = true;
			}
			Host.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject g = target as GameObject ?? (target as Component)?.gameObject;
			// Walks up to the root and marks it kept, so a child or its component keeps its whole
			// hierarchy through a level load; Unity applies this only to root objects and warns
			// for others.
			Transform t = g.transform;
			while (t.parent != null) t = t.parent;
			t.gameObject.keep = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			Host.objects.Add(this);
			Add(new Transform());
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public string tag { get; set; } = "Untagged";
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			active = value;
			if (activeInHierarchy) Host.AwakeAll();
		}

		public T AddComponent<T>() where T : Component { return (T)Add((Component)Activator.CreateInstance(typeof(T))); }

		public Component AddComponent(string className)
		{
			Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).FirstOrDefault(t => t != null && typeof(Component).IsAssignableFrom(t));
			if (type == null) throw new ArgumentException("No component class named " + className);
			return Add((Component)Activator.CreateInstance(type));
		}

		internal Component Add(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			Host.components.Add(c);
			if (Host.holdAwake == 0 && activeInHierarchy) Host.Awake(c);
			return c;
		}

		public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(c => !((Component)(object)c).destroyed); }
		public T GetComponentInChildren<T>() where T : class { return GetComponentsInChildren<T>().FirstOrDefault(); }

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : class
		{
			var found = new List<T>();
			Collect(transform, includeInactive, found);
			return found.ToArray();
		}

		static void Collect<T>(Transform t, bool includeInactive, List<T> found) where T : class
		{
			if (!includeInactive && !t.gameObject.activeInHierarchy) return;
			found.AddRange(t.gameObject.GetComponents<T>());
			foreach (Transform child in t.children.ToList()) Collect(child, includeInactive, found);
		}

		internal IEnumerable<T> GetComponents<T>() where T : class { return components.OfType<T>().Where(c => !((Component)(object)c).destroyed); }

		/// <summary>Calls the method of that name, whatever its access, on every script of this object and its active descendants.</summary>
		public void BroadcastMessage(string methodName)
		{
			foreach (MonoBehaviour m in GetComponentsInChildren<MonoBehaviour>()) Host.Call(m, methodName);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		/// <summary>An active object by name, or by a path "a/b/c" matched against the object and its parents.</summary>
		public static GameObject Find(string name)
		{
			// Slashes at either end are dropped and the path is matched upward from each object,
			// so "/a" finds any active object named a; in Unity a leading slash limits the match
			// to root objects.
			string[] path = name.Trim('/').Split('/');
			foreach (GameObject g in Host.objects)
			{
				if (!g.activeInHierarchy) continue;
				Transform t = g.transform;
				int i = path.Length - 1;
				while (i >= 0 && t != null && t.name == path[i])
				{
					t = t.parent;
					i--;
				}
				if (i < 0) return g;
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Host.objects.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool awoken;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public Animation animation { get { return gameObject.animation; } }
		public ParticleSystem particleSystem { get { return gameObject.particleSystem; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : class { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : class { return gameObject.GetComponentsInChildren<T>(); }
		public void BroadcastMessage(string methodName) { gameObject.BroadcastMessage(methodName); }

		/// <summary>The engine's own work when the component comes into the world.</summary>
		internal virtual void OnAwake() { }

		/// <summary>A copy of this engine component for another object; scripts are copied by Host.Copy.</summary>
		internal virtual Component CopyFor(GameObject owner)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			c.awoken = false;
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}
}
