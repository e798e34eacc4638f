using System.Linq;
using UnityEngine;
using Xunit;

public class LaserBossTests
{
	static Transform boss, beam;
	static Animation model;

	static void Load(string level, System.Action builder)
	{
		Host.Reset();
		Host.Levels[level] = builder;
		Application.LoadLevel(level);
		boss = GameObject.Find("LaserBoss").transform;
		beam = boss.FindChild("LaserEnemy");
		model = boss.FindChild("BossModel/Boss").animation;
	}

	/// <summary>Runs frames until the condition holds, within the given seconds.</summary>
	static void Until(System.Func<bool> done, float seconds)
	{
		for (float end = Time.time + seconds; !done(); Host.RunFrame(1 / 60f))
		{
			Assert.True(Time.time < end);
		}
	}

	[Fact]
	public void TheLaserBossEntersAimsFiresChargesAndDiesInTheSun()
	{
		// The boss stands at x 20 and aims at the ship; its beam kills the ship.
		Load("W4_L2", Bosses.Standing);
		Until(() => !GameObject.Find("Ship"), 2);
		Assert.True(beam.localScale.y > 0.4f && beam.collider.enabled);
		// Passing the checkpoint between shots sends it off to the right.
		Load("W4_L2", Bosses.Standing);
		Host.Run(0.05f);
		Input.SetKey(KeyCode.Space, true);
		Host.Run(0.5f);
		Assert.False(beam);
		float x = boss.position.x;
		Host.Run(1);
		Assert.Equal(x + 2, boss.position.x, 0.01f);

		Load("W4_L1", Bosses.W4_L1);
		Transform ship = GameObject.Find("Ship").transform, cam = Camera.main.transform;
		Renderer fade = GameObject.Find("EndGameFadePlane").renderer;
		Vector3 rest = cam.position;
		// In W4_L1 it first flies in from the left at 14 a second, beam off, then aims at the ship's height.
		Host.Run(1);
		Assert.Equal(-46, boss.position.x, 0.01f);
		Assert.Empty(Host.Live<LaserBeamArtScript>());
		Until(() => boss.position.x > 37, 6);
		float aim = ship.position.y;
		Until(() => beam.localScale.y > 0.02f, 1);
		Assert.True(Mathf.Abs(boss.position.y - aim) < 1);
		// The beam grows and shrinks, lethal above 0.4; the two missiles hit meanwhile.
		float top = 0, flash = 0;
		Until(() =>
		{
			Assert.Equal(beam.localScale.y > 0.4f, beam.collider.enabled);
			top = Mathf.Max(top, beam.localScale.y);
			flash = Mathf.Max(flash, model.renderer.material.color.r);
			return beam.localScale.y <= 0.02f;
		}, 3);
		Assert.True(top > 0.98f && flash > 1.3f && model.IsPlaying("hit"));
		Assert.NotEmpty(Host.Live<LaserBeamArtScript>());
		// The charge: left at 40 a second, then round from x 150 at the ship's height, into the Sun.
		Host.Run(1.5f);
		Assert.True(boss.position.x < 30);
		Until(() => boss.position.x > 140, 5);
		Assert.Equal(150, boss.position.x);
		Assert.Equal(ship.position.y, boss.position.y);
		// Its death: a grunt and explosion, particles, a white flash that fades out without greying, a shake.
		Until(() => model.IsPlaying("death"), 2);
		Assert.Contains("BossExplode", Scene.Playing());
		Assert.True(fade.material.color.a > 0.9f);
		Host.Run(0.5f);
		Assert.NotEqual(rest, cam.position);
		Assert.NotEmpty(Host.Live<PreDeathParticle>());
		Color flashed = fade.material.color;
		Assert.True(flashed.r == 1 && flashed.g == 1 && flashed.b == 1 && flashed.a < 0.3f);
		// Six seconds on, the ship and the boss are gone, the level ends and the plane fades to black.
		Host.Run(5.4f);
		Assert.True(ship && boss);
		Host.Run(0.2f);
		Assert.False(ship || boss);
		Assert.False(GameObject.Find("Timer").GetComponent<TimerLogic>().timing);
		Assert.Equal(rest, cam.position);
		Host.Run(1);
		Assert.True(fade.material.color.a > 0.5f && fade.material.color.r == 0);
	}

	[Fact]
	public void TheAKeyLeavesTheBossAMissileHitsOnceAndTheShipsDeathBreaksNoShot()
	{
		// The boss at x 60, its beam short of the ship. Pressing A does nothing.
		Load("W4_L3", () => Bosses.LaserLevel(new Vector3(60, 0, 0), 100));
		System.IO.TextWriter stderr = System.Console.Error, errors = new System.IO.StringWriter();
		System.Console.SetError(errors);
		Input.SetKey(KeyCode.A, true);
		Host.RunFrame(1 / 60f);
		Input.SetKey(KeyCode.A, false);
		Assert.NotNull(boss.FindChild("LaserBeamSpawner"));
		// A missile that overlaps it through a long frame of five steps is one hit of two: no charge.
		Object.Instantiate(Pickups.Missile(), new Vector3(52, 0, 0), Quaternion.identity);
		Host.RunFrame(0.1f);
		Host.Run(5);
		Assert.Equal(60, boss.position.x);
		// The ship dies as a shot ends; the boss keeps its aim and no script fails.
		Until(() => beam.localScale.y > 0.5f, 3);
		Until(() => beam.localScale.y < 0.03f, 3);
		GameObject.Find("Ship").GetComponent<Ship>().Die();
		Host.Run(0.4f);
		System.Console.SetError(stderr);
		Assert.Equal("", errors.ToString());
	}
}
