using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The FreePlay level laid out as its scripts look it up: a scrolling FreePlayCamera with its score,
/// multiplier, record, GUI (Home) and end screen, a recycled two-part background, a spawner riding
/// ahead of the view, a despawner trailing behind it, and a ship on a starting planet.
/// </summary>
public static class FreePlay
{
	public static void Build()
	{
		Transform view = View();
		Transform gui = view.FindChild("LeftGUI");
		GameObject record = Scene.Make("Record", gui, gui.position);
		Scene.Make("RecordScore", record.transform, gui.position).AddComponent<TextMesh>();
		record.AddComponent<OnScreenRecord>();
		view.gameObject.AddComponent<GUILogic>();
		Scene.Box("Home", view.position + new Vector3(-30, 12, 10), 3, view);

		// A flat panel that a ray from the camera meets once it has slid into view.
		GameObject end = Scene.Make("EndScreen", view, new Vector3(100, 0, -99));
		end.AddComponent<BoxCollider>().size = new Vector3(20, 20, 0.1f);
		Scene.Make("HighScore", end.transform, end.transform.position).AddComponent<TextMesh>();
		Scene.Make("RoundScore", end.transform, end.transform.position).AddComponent<TextMesh>();
		Scene.Make("NewBest", end.transform, end.transform.position).AddComponent<MeshRenderer>().gameObject.AddComponent<AlphaSine>();
		end.AddComponent<FreePlayEndScreenLogic>();

		Level.Planet(Vector3.zero, 3);
		Spawner(view);
		GameObject despawner = Scene.Box("Despawner", new Vector3(-40, 0, 0), 1, view);
		despawner.transform.localScale = new Vector3(2, 100, 100);
		despawner.AddComponent<Despawner>();
		Level.Ship(new Vector3(0, 5, 0), Vector3.zero);
	}

	/// <summary>The keepers, the scrolling FreePlayCamera with LeftGUI/Score and LeftGUI/Multiplier, the two-part background and StellarBodies.</summary>
	public static Transform View()
	{
		Scene.Keepers();
		Camera cam = Scene.Camera(Vector3.zero, "FreePlayCamera");
		cam.orthographicSize = 20;
		ScrollingCamera scrolling = cam.gameObject.AddComponent<ScrollingCamera>();
		scrolling.backgroundMaterials.Add(new Material { name = "Nebula" });
		scrolling.backgroundMaterials.Add(new Material { name = "Stars" });
		cam.gameObject.AddComponent<FreePlayScore>();
		Transform gui = Scene.Make("LeftGUI", cam.transform, new Vector3(-30, 18, 0)).transform;
		Scene.Make("Score", gui, gui.position).AddComponent<TextMesh>();
		Scene.Make("Multiplier", gui, gui.position).AddComponent<TextMesh>();

		Transform background = Scene.Make("BackGround", null, new Vector3(0, 0, 100)).transform;
		for (int part = 1; part <= 2; part++)
		{
			Transform p = Scene.Make("Part" + part, background, new Vector3(40 * part - 80, 0, 100)).transform;
			Scene.Make("Image", p, p.position).AddComponent<MeshRenderer>().transform.localScale = new Vector3(40, 45, 1);
		}
		Scene.StellarBodies();
		return cam.transform;
	}

	/// <summary>A spawner riding ahead of the view, with a planet, exploding planet, obstacles by tier and a multiplier.</summary>
	static void Spawner(Transform view)
	{
		Spawner spawner = Scene.Make("Spawner", view, new Vector3(45, 0, 0)).AddComponent<Spawner>();
		spawner.planet = Pickup("Planet", "Planet");
		spawner.planetMaterials = new List<Material> { new Material { name = "Rock" }, new Material { name = "Ice" } };
		spawner.explodingPlanet = Pickup("ExplodingPlanet", "Planet");
		spawner.explodingPlanet.AddComponent<ExplodingPlanet>();
		Scene.Make("CrumblingPlanet", spawner.explodingPlanet.transform).AddComponent<Animation>();
		spawner.lowTierObstaclePrefabs = new List<GameObject> { Pickup("LowObstacle", "Untagged") };
		spawner.midTierObstaclePrefabs = new List<GameObject> { Pickup("MidObstacle", "Untagged") };
		spawner.topTierObstaclePrefabs = new List<GameObject> { Pickup("TopObstacle", "Untagged") };
		spawner.multiplier = Pickup("Multiplier", "Untagged");
		spawner.multiplier.AddComponent<Multiplier>().deathAnimation = Scene.Explosion("MultiplierExplosion");
	}

	/// <summary>A prefab that shows and collides: a unit mesh with a box collider, scaled 2.</summary>
	static GameObject Pickup(string name, string tag)
	{
		GameObject g = Scene.Prefab(name);
		g.tag = tag;
		g.transform.localScale = Vector3.one * 2;
		g.AddComponent<MeshRenderer>();
		g.AddComponent<BoxCollider>();
		return Level.Tall(g);
	}
}
