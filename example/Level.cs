using UnityEngine;

/// <summary>
/// A campaign level laid out as its scripts look it up: camera with GUI (Reset, Home) and end screen, the kept
/// SceneSwitcher and AudioController, StellarBodies with its prefabs, planets, the Ship and a GoalCube.
/// </summary>
public static class Level
{
	/// <summary>W1_L1: three planets in a row, the ship below the first moving right, the goal on its way round the second.</summary>
	public static void W1_L1()
	{
		Campaign();
		Planet(new Vector3(-12, 0, 0));
		Planet(new Vector3(4, -2, 0));
		Planet(new Vector3(24, 4, 0));
		Ship(new Vector3(-12, -6, 0), new Vector3(8, 0, 0));
		Box("GoalCube", new Vector3(9, -3.5f, 0), 2).AddComponent<GoalCube>().deathAnimation = Scene.Explosion();
	}

	/// <summary>W1_L1 with a Checkpoint at x 2 and a DarkMatterColumn past it on the line the ship thrusts along.</summary>
	public static void W1_L1WithDarkMatter()
	{
		W1_L1();
		Scene.Make("Checkpoint", null, new Vector3(2, -6, 0));
		Box("DarkMatterColumn", new Vector3(7, -6, 0), 2);
	}

	/// <summary>W1_L1 with its first-play overlay on the camera and the hint text, tagged Tutorial.</summary>
	public static void W1_L1WithTutorial()
	{
		W1_L1();
		Transform cam = GameObject.Find("Main Camera").transform;
		Scene.Make("TutorialScreen", cam, cam.position + new Vector3(100, 0, 1)).AddComponent<TutorialScreenLogic>();
		GameObject text = Scene.Make("TutorialText", null, new Vector3(-12, 10, 0));
		text.tag = "Tutorial";
		text.AddComponent<MeshRenderer>();
		text.AddComponent<TutorialText>();
	}

	/// <summary>What every campaign level holds: keepers, camera with GUI, end screen and StellarBodies.</summary>
	public static Camera Campaign()
	{
		Scene.Keepers();
		Camera cam = Scene.Camera();
		cam.gameObject.AddComponent<CameraRelax>();
		cam.gameObject.AddComponent<GUILogic>();
		Transform gui = Scene.Make("LeftGUI", cam.transform, cam.transform.position).transform;
		Scene.Make("Timer", gui, gui.position).AddComponent<TextMesh>().gameObject.AddComponent<TimerLogic>();

		Scene.Box("Reset", cam.transform.position + new Vector3(-24, 14, 10), 3, cam.transform);
		Scene.Box("Home", cam.transform.position + new Vector3(-18, 14, 10), 3, cam.transform);

		// A flat panel, so that a ray from the camera at z -100 meets it.
		GameObject end = Scene.Box("LevelEndScreen", cam.transform.position, 10, cam.transform);
		end.GetComponent<BoxCollider>().size = new Vector3(1, 1, 0.1f);
		end.AddComponent<LevelEndScreenLogic>();
		Scene.Make("bestDisplay", end.transform, end.transform.position).AddComponent<TextMesh>();
		foreach (string star in new[] { "LeftStar", "MiddleStar", "RightStar" })
		{
			Scene.Make(star, end.transform, end.transform.position).AddComponent<MeshRenderer>().gameObject.AddComponent<MaterialFlash>();
		}
		Scene.Make("NewBest", end.transform, end.transform.position).AddComponent<MeshRenderer>().gameObject.AddComponent<AlphaSine>();

		Scene.StellarBodies();
		return cam;
	}

	/// <summary>A solid object whose collider reaches both depth planes the ship flies on.</summary>
	public static GameObject Box(string name, Vector3 position, float scale)
	{
		return Tall(Scene.Box(name, position, scale));
	}

	/// <summary>Stretches the collider to reach both depth planes the ship flies on (z -10.5 and 9.5).</summary>
	public static GameObject Tall(GameObject g)
	{
		g.GetComponent<BoxCollider>().size = new Vector3(1, 1, 30 / g.transform.localScale.z);
		return g;
	}

	public static GameObject Planet(Vector3 position, float scale = 4)
	{
		GameObject planet = Box("Planet", position, scale);
		planet.tag = "Planet";
		return planet;
	}

	/// <summary>The Ship: 2DShip with Jet and Model, its jet sound, path prefab and explosion.</summary>
	public static Ship Ship(Vector3 position, Vector3 startSpeed)
	{
		GameObject g = Scene.Box("Ship", position, 1);
		g.tag = "Ship";
		g.AddComponent<AudioSource>();
		Transform model = Scene.Make("2DShip", g.transform, position).transform;
		Scene.Make("Jet", model, position).AddComponent<ParticleSystem>();
		Scene.Make("Model", model, position).AddComponent<MeshRenderer>();

		GameObject path = Scene.Prefab("PathPrediction");
		path.AddComponent<ParticleSystem>();
		path.AddComponent<BoxCollider>();
		path.AddComponent<PathPrediction>();

		Ship ship = g.AddComponent<Ship>();
		ship.startSpeed = startSpeed;
		ship.jetThrust = new AudioClip("jet", 1);
		ship.PathPrefab = path;
		ship.deathAnimation = Scene.Explosion();
		g.AddComponent<OffScreenDeath>();
		return ship;
	}

	/// <summary>
	/// Plays the loaded level as the start does: frames of 1/60 s, Space held from the given frame (the ship
	/// takes its heading on its first coasting step) until the ship is past x 4, until the timer stops or 30 s
	/// have passed. Calls each with the frame number after every frame.
	/// </summary>
	public static void Fly(int thrustFrame = 3, System.Action<int> each = null)
	{
		TimerLogic timer = GameObject.Find("Main Camera/LeftGUI/Timer").GetComponent<TimerLogic>();
		bool past = false;
		for (int frame = 1; timer.timing && frame < 60 * 30; frame++)
		{
			Host.RunFrame(1 / 60f);
			GameObject ship = GameObject.Find("Ship");
			past |= ship != null && ship.transform.position.x > 4;
			Input.SetKey(KeyCode.Space, frame >= thrustFrame && !past);
			if (each != null)
			{
				each(frame);
			}
		}
		Input.SetKey(KeyCode.Space, false);
	}
}
