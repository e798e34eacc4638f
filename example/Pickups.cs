using UnityEngine;

/// <summary>
/// Levels for the pickups, laid out as their scripts look them up. In Campaign the ship
/// starts below a planet heading right along y -6, where it meets two phase kills, a missile cube and a
/// gravity switch that sends it back left into a ship split; dark matter waits where one of the split
/// ships flies. FreePlay is a bare free play level: the FreePlayCamera scrolls, and a speed boost lies
/// on the ship's way.
/// </summary>
public static class Pickups
{
	public static void Campaign()
	{
		Level.Campaign();
		Level.Planet(new Vector3(-12, 0, 0));
		Level.Planet(new Vector3(24, 4, 0));
		Level.Ship(new Vector3(-12, -6, 0), new Vector3(8, 0, 0));
		Make<PhaseKill>(-5).deathAnimation = Effect("PhaseKill");
		Make<PhaseKill>(-3.5f).deathAnimation = Effect("PhaseKill");
		MissileCube cube = Make<MissileCube>(1);
		cube.deathAnimation = Effect("MissileCube");
		cube.missile = Missile();
		Make<GravitySwitch>(8).deathAnimation = Effect("GravitySwitch");
		Make<ShipSplit>(-20).deathAnimation = Effect("ShipSplit");
		Level.Box("DarkMatterColumn", new Vector3(-26, -5.5f, 0), 1);
	}

	/// <summary>The free play view (FreePlay.View), a planet, the ship and a speed boost.</summary>
	public static void FreePlay()
	{
		global::FreePlay.View();
		Level.Planet(new Vector3(-12, 0, 0));
		Level.Ship(new Vector3(-12, -6, 0), new Vector3(8, 0, 0));
		Make<SpeedBoost>(-8).deathAnimation = Effect("SpeedBoost");
	}

	/// <summary>A pickup at x on the ship's line, y -6.</summary>
	public static T Make<T>(float x) where T : Component
	{
		return Level.Box(typeof(T).Name, new Vector3(x, -6, 0), 2).AddComponent<T>();
	}

	/// <summary>The effect a pickup leaves: an explosion prefab named after it.</summary>
	public static GameObject Effect(string pickup)
	{
		return Scene.Explosion(pickup + "Effect");
	}

	/// <summary>The missile prefab: a small solid box that flies by itself.</summary>
	public static GameObject Missile()
	{
		GameObject missile = Scene.Prefab("Missile");
		missile.AddComponent<MeshRenderer>();
		missile.AddComponent<BoxCollider>();
		missile.AddComponent<Missile>().deathAnimation = Scene.Explosion();
		return missile;
	}
}
