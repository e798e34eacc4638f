using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The host's layout kit: objects as the scripts look them up, and input given as a player gives it.
/// </summary>
public static class Scene
{
	public static readonly string[] Sounds = { "MenuTone", "playtone", "explosion", "laser", "BossGrunt", "BossExplode", "death", "Implode_Explode" };
	public static readonly string[] Loops = { "GravSong", "Harmful or Fatal" };

	public static GameObject Make(string name, Transform parent = null, Vector3 position = default(Vector3), float scale = 1)
	{
		GameObject g = new GameObject(name);
		if (parent != null)
		{
			g.transform.parent = parent;
		}
		g.transform.position = position;
		g.transform.localScale = Vector3.one * scale;
		return g;
	}

	/// <summary>A visible, solid object: a unit mesh with a box collider, scaled to size.</summary>
	public static GameObject Box(string name, Vector3 position, float scale = 1, Transform parent = null)
	{
		GameObject g = Make(name, parent, position, scale);
		g.AddComponent<MeshRenderer>();
		g.AddComponent<BoxCollider>();
		return g;
	}

	/// <summary>A prefab: an inactive object that Instantiate copies.</summary>
	public static GameObject Prefab(string name)
	{
		GameObject g = new GameObject(name);
		g.SetActive(false);
		return g;
	}

	/// <summary>An explosion prefab: a particle system that plays once and cleans itself up.</summary>
	public static GameObject Explosion(string name = "Explosion")
	{
		GameObject g = Prefab(name);
		ParticleSystem p = g.AddComponent<ParticleSystem>();
		p.loop = false;
		p.duration = 1;
		g.AddComponent<ParticleCleanup>();
		return g;
	}

	/// <summary>"Main Camera", tagged MainCamera, at z -100 with its FadePlane.</summary>
	public static Camera Camera(Vector3 position = default(Vector3), string name = "Main Camera")
	{
		GameObject g = Make(name, null, position + Vector3.forward * -100);
		g.tag = "MainCamera";
		Make("FadePlane", g.transform, g.transform.position + Vector3.forward * 5).AddComponent<MeshRenderer>();
		return g.AddComponent<Camera>();
	}

	/// <summary>The SceneSwitcher and the AudioController (with its looping music source and named clips) that each level holds.</summary>
	public static void Keepers()
	{
		Make("SceneSwitcher").AddComponent<SceneSwitcher>();
		GameObject audio = Make("AudioController");
		audio.AddComponent<AudioSource>().loop = true;
		AudioController controller = audio.AddComponent<AudioController>();
		foreach (string s in Sounds)
		{
			controller.allSounds.Add(new AudioClip(s, 1));
		}
		foreach (string s in Loops)
		{
			controller.allLoops.Add(new AudioClip(s, 60));
		}
	}

	/// <summary>StellarBodies with its glow prefab (named CurrentPlanet) and its explosion prefab.</summary>
	public static StellarBodies StellarBodies()
	{
		StellarBodies stellar = Make("StellarBodies").AddComponent<StellarBodies>();
		stellar.planetGlow = Prefab("CurrentPlanet").AddComponent<ParticleSystem>();
		stellar.deathAnimation = Explosion().GetComponent<ParticleSystem>();
		return stellar;
	}

	/// <summary>The pixel of the main camera's view that shows the given world point.</summary>
	public static Vector3 Pixel(Vector3 world)
	{
		Camera cam = UnityEngine.Camera.main;
		Vector3 d = world - cam.transform.position;
		float x = d.x / (cam.orthographicSize * cam.aspect), y = d.y / cam.orthographicSize;
		return new Vector3((x + 1) / 2 * Screen.width, (y + 1) / 2 * Screen.height, 0);
	}

	/// <summary>Mouse button 0 pressed over a point for a frame, then released there.</summary>
	public static void Click(Vector3 world)
	{
		Input.SetMousePosition(Pixel(world));
		Input.SetMouseButton(true);
		Host.RunFrame(1 / 60f);
		Input.SetMouseButton(false);
		Host.RunFrame(1 / 60f);
	}

	/// <summary>A finger down on a point for a frame, lifted there the next, then gone.</summary>
	public static void Tap(Vector3 world)
	{
		Vector3 p = Pixel(world);
		Input.SetTouches(new Touch(p, TouchPhase.Began));
		Host.RunFrame(1 / 60f);
		Input.SetTouches(new Touch(p, TouchPhase.Ended));
		Host.RunFrame(1 / 60f);
		Input.SetTouches();
		Host.RunFrame(1 / 60f);
	}

	/// <summary>A key held for a frame, then released.</summary>
	public static void Press(KeyCode key)
	{
		Input.SetKey(key, true);
		Host.RunFrame(1 / 60f);
		Input.SetKey(key, false);
		Host.RunFrame(1 / 60f);
	}

	/// <summary>The names of the clips playing as one-shot sounds.</summary>
	public static List<string> Playing()
	{
		List<string> names = new List<string>();
		foreach (AudioSource s in Host.Live<AudioSource>())
		{
			if (s.name == "One shot audio" && s.isPlaying)
			{
				names.Add(s.clip.name);
			}
		}
		return names;
	}
}
