// Stand-in for the Unity engine: the engine's own components. It draws nothing and plays no sound,
// but keeps what the scripts read back true.
using System.Linq;

namespace UnityEngine
{
	/// <summary>An orthographic camera looking along its forward axis.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize { get; set; } = 5;
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		/// <summary>The first enabled camera tagged MainCamera.</summary>
		public static Camera main { get { return Host.Live<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera"); } }
		public static Camera mainCamera { get { return main; } }

		public Ray ScreenPointToRay(Vector3 pixel)
		{
			Quaternion r = transform.rotation;
			float x = (pixel.x / Screen.width * 2 - 1) * orthographicSize * aspect;
			float y = (pixel.y / Screen.height * 2 - 1) * orthographicSize;
			return new Ray(transform.position + r * new Vector3(x, y, 0), r * Vector3.forward);
		}

		/// <summary>The world rectangle the camera sees, in x and y.</summary>
		internal Bounds View
		{
			get { return new Bounds(transform.position, new Vector3(2 * orthographicSize * aspect, 2 * orthographicSize, float.MaxValue)); }
		}
	}

	public class Texture : Object { }

	public class Material : Object
	{
		public Material() { }
		public Material(Material source) { name = source.name; color = source.color; mainTextureScale = source.mainTextureScale; mainTextureOffset = source.mainTextureOffset; }
		public Color color { get; set; } = Color.white;
		public Vector2 mainTextureScale { get; set; } = new Vector2(1, 1);
		public Vector2 mainTextureOffset { get; set; }
		public void SetColor(string propertyName, Color c) { if (propertyName == "_Color") color = c; }
	}

	/// <summary>A renderer of a unit mesh: its bounds come from the object's position and scale.</summary>
	public class Renderer : Component
	{
		Material shared;
		bool own;
		public bool enabled { get; set; } = true;

		/// <summary>The renderer's own copy of its material.</summary>
		public Material material
		{
			get
			{
				if (!own) shared = shared == null ? new Material() : new Material(shared);
				own = true;
				return shared;
			}
			set { shared = value; own = false; }
		}

		public Bounds bounds { get { return new Bounds(transform.position, Abs(transform.lossyScale)); } }

		/// <summary>Enabled, active, and its bounds meet a camera's view.</summary>
		public bool isVisible
		{
			get { return enabled && gameObject.activeInHierarchy && Host.Live<Camera>().Any(c => c.enabled && c.View.Intersects(bounds)); }
		}

		internal static Vector3 Abs(Vector3 v) { return new Vector3(Mathf.Abs(v.x), Mathf.Abs(v.y), Mathf.Abs(v.z)); }

		internal override Component CopyFor(GameObject owner)
		{
			Renderer r = (Renderer)base.CopyFor(owner);
			r.own = false;
			return r;
		}
	}

	public class MeshRenderer : Renderer { }

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public virtual Bounds bounds { get { return new Bounds(transform.position, Renderer.Abs(transform.lossyScale)); } }
	}

	/// <summary>Its bounds are axis-aligned in the world, from the object's position and scale.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 size { get; set; } = Vector3.one;
		public Vector3 center { get; set; }
		public override Bounds bounds
		{
			get { return new Bounds(transform.position + Vector3.Scale(transform.lossyScale, center), Renderer.Abs(Vector3.Scale(transform.lossyScale, size))); }
		}
	}

	public static class Physics
	{
		/// <summary>The nearest live collider that the ray enters.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float best = float.MaxValue;
			foreach (Collider c in Host.LiveColliders())
			{
				float t = Enter(ray, c.bounds);
				if (t >= 0 && t < best)
				{
					best = t;
					hit.collider = c;
					hit.point = ray.origin + ray.direction * t;
				}
			}
			return hit.collider != null;
		}

		/// <summary>Distance at which the ray enters the box, or -1 when it misses or starts inside.</summary>
		static float Enter(Ray ray, Bounds b)
		{
			float near = float.MinValue, far = float.MaxValue;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] min = { b.min.x, b.min.y, b.min.z }, max = { b.max.x, b.max.y, b.max.z };
			for (int i = 0; i < 3; i++)
			{
				if (d[i] == 0)
				{
					if (o[i] < min[i] || o[i] > max[i]) return -1;
					continue;
				}
				float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
				near = Mathf.Max(near, System.Math.Min(t1, t2));
				far = System.Math.Min(far, Mathf.Max(t1, t2));
			}
			return near > far || near < 0 ? -1 : near;
		}
	}

	public class TextMesh : Component
	{
		public string text { get; set; } = "";
	}

	public class GUIText : Behaviour
	{
		public string text { get; set; } = "";
	}

	/// <summary>Remembers the clip it plays.</summary>
	public class Animation : Behaviour
	{
		string playing, queued;
		public void CrossFade(string clip) { playing = clip; queued = null; }
		public void CrossFadeQueued(string clip) { queued = clip; }
		public bool IsPlaying(string clip) { return playing == clip; }
	}

	/// <summary>Plays on awake; not alive once stopped, or once a system that doesn't loop has played its duration.</summary>
	public class ParticleSystem : Component
	{
		bool playing;
		float startTime;
		public float emissionRate { get; set; } = 10;
		public float duration { get; set; } = 5;
		public bool loop { get; set; } = true;

		public bool isPlaying { get { return playing && (loop || Time.time - startTime < duration); } }
		public bool IsAlive() { return isPlaying; }
		public void Play() { playing = true; startTime = Time.time; }
		public void Stop() { playing = false; }
		/// <summary>Particles are not drawn, so there is nothing to emit.</summary>
		public void Emit(int count) { }
		internal override void OnAwake() { Play(); }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name, float length = 1) { this.name = name; this.length = length; }
		public float length { get; private set; }
	}

	public class AudioSource : Behaviour
	{
		float level = 1, startTime;
		bool playing;
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public float volume { get { return level; } set { level = Mathf.Clamp01(value); } }
		public bool isPlaying { get { return playing && clip != null && (loop || Time.time - startTime < clip.length); } }
		public void Play() { playing = true; startTime = Time.time; }
		public void Stop() { playing = false; }

		/// <summary>Makes a "One shot audio" object playing the clip, removed after the clip's length.</summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1)
		{
			GameObject g = new GameObject("One shot audio");
			g.transform.position = position;
			AudioSource s = g.AddComponent<AudioSource>();
			s.clip = clip;
			s.volume = volume;
			s.Play();
			Destroy(g, clip.length);
		}
	}
}
