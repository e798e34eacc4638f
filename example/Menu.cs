using UnityEngine;

/// <summary>
/// The menu laid out as its scripts look it up: screens 64 units apart (settings at -1, home at 0,
/// the four worlds at 1-4), each world with ten level buttons, a stats panel and arrows; and the
/// drags of a finger or the mouse that swipe it.
/// </summary>
public static class Menu
{
	public static void Build()
	{
		Scene.Keepers();
		Camera cam = Scene.Camera();
		cam.orthographicSize = 32;
		cam.gameObject.AddComponent<MenuSwipeControl>();
		Scene.Make("BackGround", null, new Vector3(0, 0, 200)).AddComponent<ParalaxBackground>();

		GameObject settings = Scene.Make("SettingsPage", null, new Vector3(-64, 0, 0));
		Slider("BGMSlider", 8, settings.transform);
		Slider("SFXSlider", -2, settings.transform);
		Scene.Box("ResetButton", new Vector3(-64, -12, 0), 4, settings.transform);
		Scene.Box("Arrow", new Vector3(-39, -20, 0), 4, settings.transform).AddComponent<MenuScreenArrow>().screen = 0;

		Scene.Box("CampaignButton", new Vector3(0, 10, 0), 4);
		Scene.Box("SettingsButton", new Vector3(-10, 0, 0), 4);
		Scene.Box("FreePlayButton", new Vector3(10, 0, 0), 4);
		Scene.Box("CreditsButton", new Vector3(0, -10, 0), 4);

		// Menu particles orbit a planet of the home screen.
		Scene.StellarBodies();
		Level.Planet(new Vector3(0, 22, 0), 3);
		GameObject particle = Scene.Make("MenuParticle", null, new Vector3(6, 22, 0));
		particle.AddComponent<BoxCollider>();
		particle.AddComponent<ParticleSystem>();
		particle.AddComponent<MenuScreenParticle>();

		for (int world = 1; world <= 4; world++)
		{
			World(world);
		}
	}

	static void Slider(string name, float y, Transform parent)
	{
		GameObject track = Scene.Box(name, new Vector3(-64, y, 0), 1, parent);
		track.transform.localScale = new Vector3(14.4f, 2, 1);
		track.tag = "Slider";
		track.AddComponent<SliderLogic>();
		Scene.Make("SliderHandle", track.transform, new Vector3(-56.8f, y, -1)).AddComponent<MeshRenderer>();
	}

	static void World(int world)
	{
		float x = 64 * world;
		Transform buttons = Scene.Make("World" + world + "Buttons", null, new Vector3(x, 0, 0)).transform;
		for (int level = 1; level <= 10; level++)
		{
			GameObject button = Scene.Box("W" + world + "_L" + level, new Vector3(x - 20 + (level - 1) % 5 * 10, level <= 5 ? 12 : 2, 0), 4, buttons);
			button.AddComponent<MaterialFlash>();
			LevelButtonBehaviour behaviour = button.AddComponent<LevelButtonBehaviour>();
			behaviour.world = world;
			behaviour.level = level;
			behaviour.levelName = "World " + world + " Level " + level;
			Scene.Make("Number", button.transform, button.transform.position).AddComponent<TextMesh>();
			foreach (string star in new[] { "LeftStar", "MiddleStar", "RightStar" })
			{
				Scene.Make(star, button.transform, button.transform.position).AddComponent<MeshRenderer>();
			}
		}

		Transform panel = Scene.Make("StatsPanel", buttons, new Vector3(x, -26, 0)).transform;
		panel.gameObject.AddComponent<StatsPanelBehaviour>();
		Scene.Make("Level Name", panel, new Vector3(x - 10, -26, 0)).AddComponent<TextMesh>();
		Scene.Make("Best Time", panel, new Vector3(x - 10, -30, 0)).AddComponent<TextMesh>();
		Scene.Box("Play Button", new Vector3(x + 15, -26, 0), 4, panel).AddComponent<MaterialFlash>();

		Scene.Box("Deactivate Plane", new Vector3(x, 0, 40), 60, buttons);
		Scene.Box("Home", new Vector3(x - 25, -12, 0), 4, buttons);
		if (world < 4)
		{
			Scene.Box("Arrow", new Vector3(x + 25, -12, 0), 4, buttons).AddComponent<MenuScreenArrow>().screen = world + 1;
		}
	}

	static Vector3 held;

	/// <summary>A finger (or mouse button 0) put down on one pixel and moved to another, still held.</summary>
	public static void Drag(Vector3 from, Vector3 to, bool mouse = false)
	{
		Hold(from, TouchPhase.Began, mouse);
		Hold(to, TouchPhase.Moved, mouse);
		Host.Run(0.2f);
	}

	/// <summary>The finger or mouse button lifted where it is.</summary>
	public static void Lift(bool mouse = false)
	{
		Hold(held, TouchPhase.Ended, mouse);
		Input.SetTouches();
		Host.RunFrame(1 / 60f);
	}

	static void Hold(Vector3 pixel, TouchPhase phase, bool mouse)
	{
		held = pixel;
		if (mouse)
		{
			Input.SetMousePosition(pixel);
			Input.SetMouseButton(phase != TouchPhase.Ended);
		}
		else
		{
			Input.SetTouches(new Touch(pixel, phase));
		}
		Host.RunFrame(1 / 60f);
	}
}
