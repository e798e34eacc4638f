/*
 * Plays free play through two rounds. The first round checks scrolling, planet removal and
 * spawning, the score rate with and without a collected multiplier, and the end screen's score,
 * record and flashing best. A tap on the end screen starts a second round without the multiplier,
 * which scores lower and leaves the saved high score unchanged.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FreePlayTests
{
	/// <summary>
	/// Returns the x of every live renderer named "Planet(Clone)". The tests use these values to
	/// tell which spawned planets still exist.
	/// </summary>
	static float[] Planets()
	{
		return Host.Live<Renderer>().Where(r => r.name == "Planet(Clone)").Select(r => r.transform.position.x).ToArray();
	}

	[Fact]
	public void FreePlayScrollsSpawnsScoresWithTheMultiplierAndATapOnTheEndScreenStartsANewRound()
	{
		Host.Reset();
		Host.Levels["FreePlay"] = FreePlay.Build;
		Application.LoadLevel("FreePlay");
		// A round from load to the ship's fall behind the view, with one multiplier picked up.
		Transform cam = Camera.main.transform, part1 = GameObject.Find("Part1/Image").transform;
		FreePlayScore score = cam.GetComponent<FreePlayScore>();
		Host.Run(0.1f);
		// The leftmost planet's x is kept, so the next check can show that the planet left behind
		// has been removed.
		float behind = Planets().Min();
		Host.Run(1.9f);
		Assert.InRange(cam.position.x, 7, 8);
		// The score runs at about 100 a second, so it is near 200 after 2 s.
		Assert.InRange(score.score, 195, 205);
		Assert.DoesNotContain(behind, Planets());
		Assert.Equal(3, StellarBodies.Instance.BodiesInScene.Count);

		Object.Instantiate(Host.Live<Spawner>().First().multiplier, GameObject.Find("Ship").transform.position, Quaternion.identity);
		Host.Run(1);
		Assert.Equal("X2", GameObject.Find("LeftGUI/Multiplier").GetComponent<TextMesh>().text);
		// The multiplier shows "X2" and doubles the rate, adding about 200 in one second.
		Assert.InRange(score.score, 390, 410);

		Host.Run(6.5f);
		Assert.Contains(Planets(), x => x > cam.position.x + 20);
		Assert.NotEmpty(Host.Live<Multiplier>());
		Assert.True(part1.position.x > cam.position.x + 40);
		Assert.Equal("Nebula", part1.renderer.material.name);
		Assert.True(GameObject.Find("Ship"));

		Host.Run(1.5f);
		Assert.False(GameObject.Find("Ship"));
		float final = score.score;
		Host.Run(1);
		Assert.Equal(final, score.score);
		Assert.True(GameObject.Find("EndScreen").transform.localPosition == new Vector3(0, 0, 1));
		// "N0" formats the whole score with group separators, as the end screen's text does.
		Assert.Equal(((int)final).ToString("N0"), GameObject.Find("EndScreen/RoundScore").GetComponent<TextMesh>().text);
		Assert.Equal((int)final, PlayerPrefs.GetInt("FreeplayScore"));
		Assert.Equal(((int)final).ToString("N0"), GameObject.Find("RecordScore").GetComponent<TextMesh>().text);
		Assert.True(GameObject.Find("NewBest").GetComponent<AlphaSine>().flashing);

		// A second round without the multiplier scores lower and leaves the high score as it was.
		Scene.Tap(cam.position);
		// The old score component is destroyed when the new round starts; the loop waits up to 60
		// frames for that.
		for (int frame = 0; frame < 60 && score; frame++)
		{
			Host.RunFrame(1 / 60f);
		}
		Assert.False(score);
		Assert.True(GameObject.Find("Ship"));
		Host.Run(12);
		Assert.False(GameObject.Find("Ship"));
		// Camera.main is looked up again because the first round's score component no longer
		// exists.
		Assert.True(Camera.main.GetComponent<FreePlayScore>().score < final);
		Assert.Equal((int)final, PlayerPrefs.GetInt("FreeplayScore"));
		Assert.Equal(((int)final).ToString("N0"), GameObject.Find("EndScreen/HighScore").GetComponent<TextMesh>().text);
		Assert.False(GameObject.Find("NewBest").GetComponent<AlphaSine>().flashing);
	}
}
