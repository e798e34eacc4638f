using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests
{
	static List<GameObject> bodies;

	static GameObject Planet(float x, float y)
	{
		return bodies.First(p => p.transform.position == new Vector3(x, y, 0));
	}

	static void RunTo(float time)
	{
		Host.Run(time - Time.time);
	}

	[Fact]
	public void EnemiesOrbitHopAndChaseTheBossEatsAPlanetAndThePlanetBlowsUp()
	{
		Host.Reset();
		Host.Levels["W3_L1"] = Enemies.Campaign;
		Application.LoadLevel("W3_L1");
		bodies = StellarBodies.Instance.BodiesInScene;
		GameObject exploding = Planet(-30, 0), eaten = Planet(0, 20);
		Transform ship = GameObject.Find("Ship").transform, boss = GameObject.Find("BigBoss").transform;
		Transform homing = GameObject.Find("HomingEnemy").transform, column = GameObject.Find("DarkMatterColumn").transform;
		Enemy[] enemies = Host.Live<Enemy>().ToArray();
		float far = Vector3.Distance(homing.position, ship.position);

		// The big boss follows the ship's x at 1.5 a second, on its own line.
		Host.Run(1);
		Assert.Equal(-25.5f, boss.position.x, 0.01f);
		Assert.Equal(20, boss.position.y);
		// It jumps to x 10 when the ship passes the checkpoint.
		while (ship.position.x < -28)
		{
			Host.RunFrame(1 / 60f);
		}
		Assert.Equal(10, boss.position.x);
		// The second enemy orbits into the dark matter, which turns about its planet.
		RunTo(1.5f);
		Assert.False(enemies[1]);
		Assert.NotNull(GameObject.Find("EnemyExplosion(Clone)"));
		Assert.Equal(3.2f, Vector3.Distance(column.position, Planet(0, -30).transform.position), 0.01f);
		Assert.True(column.position.x < -0.5f);

		RunTo(9.5f);
		Assert.Equal(Planet(16, 0).transform, enemies[0].currentPlanet);
		Assert.Equal(3.2f, Vector3.Distance(enemies[0].transform.position, Planet(16, 0).transform.position), 0.3f);
		Assert.False(eaten);
		Assert.DoesNotContain(eaten, bodies);
		Assert.True(Vector3.Distance(homing.position, ship.position) < far - 45);
		// Ten seconds on another planet than the ship's: the enemy moves to the one between.
		RunTo(12.3f);
		Assert.Equal(Planet(0, 0).transform, enemies[0].currentPlanet);
		Assert.True(enemies[0].transform.position.x < 10);

		RunTo(15.9f);
		Assert.Contains(exploding, bodies);
		RunTo(16.2f);
		Assert.True(exploding.transform.FindChild("CrumblingPlanet").animation.IsPlaying("explode"));
		Assert.Contains("Implode_Explode", Scene.Playing());
		Assert.DoesNotContain(exploding, bodies);
		RunTo(17.2f);
		Assert.False(exploding);
		Assert.True(ship);
		// The column keeps its radius as it turns.
		RunTo(25);
		Assert.Equal(3.2f, Vector3.Distance(column.position, Planet(0, -30).transform.position), 0.01f);
	}

	[Fact]
	public void AnEnemyThatTouchesTheShipKillsItAndTheLevelReloads()
	{
		Host.Reset();
		Host.Levels["W1_L1"] = () =>
		{
			Level.W1_L1();
			// It circles the ship's planet across the ship's path.
			Enemies.Enemy(GameObject.Find("Planet").transform, GameObject.Find("Ship").GetComponent<Ship>());
		};
		Application.LoadLevel("W1_L1");
		GameObject ship = GameObject.Find("Ship");

		Host.Run(1.5f);
		Assert.False(ship);
		Assert.NotNull(GameObject.Find("Explosion(Clone)"));
		for (int frame = 0; frame < 60 && !GameObject.Find("Ship"); frame++)
		{
			Host.RunFrame(1 / 60f);
		}
		Assert.Equal(new Vector3(-12, -6, 0), GameObject.Find("Ship").transform.position);
	}
}
