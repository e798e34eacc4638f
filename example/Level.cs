using UnityEngine;

/// <summary>
/// A campaign level laid out as its scripts look it up: camera with GUI and end screen, the kept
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

	/// <summary>What every campaign level holds: keepers, camera with GUI, end screen and StellarBodies.</summary>
	public static Camera Campaign()
	{
		Scene.Keepers();
		Camera cam = Scene.Camera();
		cam.gameObject.AddComponent<CameraRelax>();
		cam.gameObject.AddComponent<GUILogic>();
		Transform gui = Scene.Make("LeftGUI", cam.transform, cam.transform.position).transform;
		Scene.Make("Timer", gui, gui.position).AddComponent<TextMesh>().gameObject.AddComponent<TimerLogic>();

		GameObject end = Scene.Box("LevelEndScreen", cam.transform.position, 10, cam.transform);
		end.AddComponent<LevelEndScreenLogic>();
		Scene.Make("bestDisplay", end.transform, end.transform.position).AddComponent<TextMesh>();
		foreach (string star in new[] { "LeftStar", "MiddleStar", "RightStar" })
		{
			Scene.Make(star, end.transform, end.transform.position).AddComponent<MeshRenderer>().gameObject.AddComponent<MaterialFlash>();
		}
		Scene.Make("NewBest", end.transform, end.transform.position).AddComponent<MeshRenderer>().gameObject.AddComponent<AlphaSine>();

		StellarBodies stellar = Scene.Make("StellarBodies").AddComponent<StellarBodies>();
		stellar.planetGlow = Scene.Prefab("CurrentPlanet").AddComponent<ParticleSystem>();
		stellar.deathAnimation = Scene.Explosion().GetComponent<ParticleSystem>();
		return cam;
	}

	/// <summary>A solid object whose collider reaches both depth planes the ship flies on (z -10.5 and 9.5).</summary>
	public static GameObject Box(string name, Vector3 position, float scale)
	{
		GameObject g = Scene.Box(name, position, scale);
		g.GetComponent<BoxCollider>().size = new Vector3(1, 1, 30 / scale);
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
}
