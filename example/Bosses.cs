using UnityEngine;

/// <summary>
/// Laser boss levels, laid out as Laser and its helpers look them up. The ship orbits a planet of the
/// SolarSystem at x -15; the Sun (with its SunEnemy) stands far right at x 100, where the charging boss
/// comes round; the camera shakes and holds the EndGameFadePlane; EndGameBody is what the ship keeps
/// orbiting once the boss is dead.
/// </summary>
public static class Bosses
{
	/// <summary>W4_L1: the boss flies in from x -60, off the left of the view; the ship never reaches the
	/// checkpoint. Two missile cubes lie where the ship comes round the bottom of its orbit after about
	/// 5 s, once the boss has passed them, so that the missiles catch it up.</summary>
	public static void W4_L1()
	{
		LaserLevel(new Vector3(-60, 0, 0), 0);
		Cube(new Vector3(-12.7f, -7.7f, 0));
		Cube(new Vector3(-12.3f, -6.6f, 0));
	}

	/// <summary>A later level: the boss stands at x 20 from the start, its beam reaching the ship's orbit,
	/// and the checkpoint lies just right of the ship's start.</summary>
	public static void Standing()
	{
		LaserLevel(new Vector3(20, 0, 0), -12);
	}

	public static Laser LaserLevel(Vector3 boss, float checkpoint)
	{
		Camera cam = Level.Campaign();
		cam.gameObject.AddComponent<CameraShake>();
		GameObject fade = Scene.Make("EndGameFadePlane", cam.transform, cam.transform.position + Vector3.forward * 4);
		fade.AddComponent<MeshRenderer>();
		fade.AddComponent<EndGameFadePlane>();

		Transform solarSystem = Scene.Make("SolarSystem").transform;
		Level.Planet(new Vector3(-15, 0, 0)).transform.parent = solarSystem;
		GameObject sun = Level.Box("Sun", new Vector3(100, 0, 0), 20);
		sun.transform.parent = solarSystem;
		sun.AddComponent<FinalBossSun>();
		Level.Box("SunEnemy", sun.transform.position, 20).transform.parent = sun.transform;
		Scene.Make("EndGameBody", null, new Vector3(-15, 0, 0));
		Scene.Make("Checkpoint", null, new Vector3(checkpoint, 0, 0));
		Level.Ship(new Vector3(-15, -6, 0), new Vector3(8, 0, 0));
		return LaserBoss(boss);
	}

	/// <summary>The boss rig, 16 units tall: BossModel/Boss (animation, flashing material), the LaserEnemy
	/// beam reaching 36 units to its left (16 tall at full height), the LaserBeamSpawner with its beam art
	/// prefab, ChargingParticles and the PreDeathParticleSpawner.</summary>
	public static Laser LaserBoss(Vector3 position)
	{
		GameObject boss = Level.Box("LaserBoss", position, 16);
		GameObject model = Scene.Make("Boss", Scene.Make("BossModel", boss.transform, position).transform, position);
		model.AddComponent<MeshRenderer>();
		model.AddComponent<Animation>();
		model.AddComponent<MaterialFlash2>();

		GameObject beam = Scene.Box("LaserEnemy", position + Vector3.left * 26, 1, boss.transform);
		beam.transform.localScale = new Vector3(36 / 16f, 1, 36 / 16f);
		GameObject art = Scene.Prefab("LaserBeam");
		art.AddComponent<MeshRenderer>();
		art.AddComponent<LaserBeamArtScript>().fadeColour = new Color(1, 0, 0, 0);
		Scene.Make("LaserBeamSpawner", boss.transform, position).AddComponent<LaserBeamSpawner>().beam = art;

		Scene.Make("ChargingParticles", boss.transform, position).AddComponent<ParticleSystem>();
		GameObject particle = Scene.Prefab("PreDeathParticle");
		particle.AddComponent<MeshRenderer>();
		particle.AddComponent<PreDeathParticle>();
		Scene.Make("PreDeathParticleSpawner", boss.transform, position).AddComponent<PreDeathParticleSpawner>().particle = particle;

		Laser laser = boss.AddComponent<Laser>();
		laser.deathParticles = Scene.Explosion("BossExplosion");
		return laser;
	}

	/// <summary>A missile cube, named so that the boss and the Sun, which take anything named "Missile" for a missile, leave it alone.</summary>
	static void Cube(Vector3 position)
	{
		MissileCube cube = Level.Box("Pickup", position, 1).AddComponent<MissileCube>();
		cube.missile = Pickups.Missile();
		cube.deathAnimation = Pickups.Effect("MissileCube");
	}
}
