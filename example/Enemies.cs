using UnityEngine;

/// <summary>
/// A level for the enemies and hazards, laid out as their scripts look them up. The ship orbits a
/// planet at x -30 that blows up once the ship has been on it for 16 s, and passes the checkpoint at
/// x -28 on its way round; an enemy orbits the planet at x 16, with the planet at x 0 between it and
/// the ship; a second enemy orbits the planet below into a dark matter column that turns about that
/// planet; a homing enemy comes from far above; the big boss runs along y 20, where a planet stands in
/// its way.
/// </summary>
public static class Enemies
{
	public static void Campaign()
	{
		Level.Campaign();
		GameObject exploding = Level.Planet(new Vector3(-30, 0, 0));
		exploding.AddComponent<ExplodingPlanet>().explodeTime = 16;
		Scene.Make("CrumblingPlanet", exploding.transform, exploding.transform.position).AddComponent<Animation>();
		Scene.Make("Debris", exploding.transform, exploding.transform.position).AddComponent<ParticleSystem>();
		Level.Planet(new Vector3(0, 0, 0));
		Transform planet = Level.Planet(new Vector3(16, 0, 0)).transform;
		Transform below = Level.Planet(new Vector3(0, -30, 0)).transform;
		Level.Planet(new Vector3(0, 20, 0));
		Ship ship = Level.Ship(new Vector3(-30, -6, 0), new Vector3(8, 0, 0));
		Scene.Make("Checkpoint", null, new Vector3(-28, 0, 0));

		Enemy(planet, ship);
		Enemy(below, ship);
		GameObject darkMatter = Scene.Make("DarkMatter", null, below.position);
		darkMatter.AddComponent<RotatingDarkMatter>();
		GameObject column = Level.Box("DarkMatterColumn", below.position + new Vector3(0, -3.2f, 0), 1);
		column.transform.parent = darkMatter.transform;
		column.AddComponent<DarkMatterEssential>();
		column.AddComponent<DarkMatterRotatingCube>().target = below;

		Level.Box("HomingEnemy", new Vector3(-30, 150, 0), 1).AddComponent<HomingEnemy>();
		Level.Box("BigBoss", new Vector3(-24, 20, 0), 2).AddComponent<BigBoss>();
	}

	/// <summary>An enemy a little up and right of a planet, where its default speed (4, -4) keeps it circling at about 3.2.</summary>
	public static Enemy Enemy(Transform planet, Ship ship)
	{
		Enemy enemy = Level.Box("Enemy", planet.position + new Vector3(2.26f, 2.26f, 0), 1).AddComponent<Enemy>();
		enemy.ship = ship.gameObject;
		enemy.deathAnimation = Scene.Explosion("EnemyExplosion");
		return enemy;
	}
}
