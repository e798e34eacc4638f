/*
 * Tests level play from the ship's orbit to the end screen and the tutorial. Each test registers
 * level builders by name through Load and drives the game with keys, clicks and taps. It checks
 * the ship's orbit, thrust and planet capture, deaths that reload the level or respawn from the
 * checkpoint, the timer, the saved best time and star count, and level names and menu returns
 * while a scene change is fading.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
	/// <summary>
	/// Gives null when no ship exists, for instance between a death and the reload.
	/// </summary>
	static Ship Ship() => GameObject.Find("Ship")?.GetComponent<Ship>();
	static TimerLogic Timer() => GameObject.Find("Timer").GetComponent<TimerLogic>();
	static Transform Planet(int i) => GameObject.FindGameObjectsWithTag("Planet")[i].transform;
	/// <summary>
	/// Measures distance in x and y only: the cast to Vector2 drops z, which the ship changes, as
	/// the last check in the first test shows.
	/// </summary>
	static float Dist(Component a, Transform b) => ((Vector2)(a.transform.position - b.position)).magnitude;
	/// <summary>
	/// Relies on a Transform converting to bool: true only when the glow child exists.
	/// </summary>
	static bool Glows(Transform planet) => planet.FindChild("CurrentPlanet(Clone)");

	/// <summary>
	/// Registers the level's builder under the given name, and the menu's builder too, so home
	/// buttons and end screens can load it.
	/// </summary>
	static void Load(System.Action level, string name = "W1_L1")
	{
		Host.Reset();
		Host.Levels[name] = level;
		Host.Levels["MenuScreen"] = Menu.Build;
		Application.LoadLevel(name);
	}

	[Fact]
	public void ShipOrbitsThrustsAlongItsHeadingTakesTheNearerPlanetAndRestartsOnEscape()
	{
		Load(Level.W1_L1);
		Ship first = Ship();
		float far = 0;
		// Runs 300 frames, 5 s at 60 a second, and keeps the ship's widest distance from the first
		// planet.
		for (int i = 0; i < 300; i++, Host.RunFrame(1 / 60f))
		{
			far = Mathf.Max(far, Dist(first, Planet(0)));
		}
		Assert.InRange(far, 6, 9);
		Assert.True(first.currentPlanet == Planet(0) && Glows(Planet(0)));

		// The ship reads Escape in FixedUpdate: held for a frame with a fixed step.
		Input.SetKey(KeyCode.Escape, true);
		Host.RunFrame(0.02f);
		Input.SetKey(KeyCode.Escape, false);
		Host.Run(0.6f);
		// first == null holds once the old ship is destroyed; the replacement starts near the
		// level's left end.
		Assert.True(first == null && Ship().transform.position.x < -11);

		// Two coasting steps give the heading the model was turned to at the start: right, as it moves.
		Host.Run(0.05f);
		Vector3 from = Ship().transform.position;
		Input.SetKey(KeyCode.Space, true);
		Host.Run(0.5f);
		// Half a second of thrust moves the ship 5 units right.
		Assert.InRange(Ship().transform.position.x - from.x, 4.99f, 5.01f);
		// With no saved setting the jet plays at the SFX slider's default, full volume.
		Assert.True(Ship().GetComponent<AudioSource>().isPlaying && Ship().GetComponent<AudioSource>().volume == 1);
		while (Ship().transform.position.x < -2)
		{
			Host.RunFrame(1 / 60f);
		}
		Assert.True(Ship().currentPlanet == Planet(1) && Glows(Planet(1)) && !Glows(Planet(0)));

		Input.SetKey(KeyCode.Space, false);
		from = Ship().transform.position;
		Host.Run(0.1f);
		// The last path-prediction marker lies more than twice as far ahead as the ship moved in
		// the same 0.1 s.
		Assert.True(Host.Live<PathPrediction>().Last().transform.position.x - from.x > 2 * (Ship().transform.position.x - from.x));
		AudioSource jet = Ship().GetComponent<AudioSource>();
		// After the thrust stops the jet keeps playing while its volume falls below 0.9; by 0.7 s
		// later it has stopped.
		Assert.True(jet.isPlaying && jet.volume < 0.9f);
		Host.Run(0.7f);
		Assert.False(jet.isPlaying);
		Assert.True(Dist(Ship(), Planet(1)) < 3.5f && Ship().transform.position.z == -10.5f);
	}

	[Fact]
	public void DeathsReloadTheLevelOrFromTheCheckpointAndTheGuiResetsAndGoesHome()
	{
		Load(Level.W1_L1WithDarkMatter);
		Host.Run(0.5f);
		Scene.Click(GameObject.Find("Reset").transform.position);
		Host.Run(0.1f);
		Assert.True(Ship() == null && GameObject.Find("Explosion(Clone)"));
		Assert.Equal(new[] { "MenuTone", "explosion" }, Scene.Playing());
		Host.Run(0.5f);
		// A click on Reset kills the ship and reloads the level, so the timer starts again near 0.
		Assert.InRange(Timer().levelTime, 0, 0.2f);

		// Off the screen for over 2.5 s, the ship dies and the level loads again.
		Ship lost = Ship();
		// The ship is still alive after 2.4 s off screen and gone within 12 more frames, about 0.2
		// s, which puts the limit near 2.5 s.
		lost.transform.position = new Vector3(-500, 0, 0);
		Host.Run(2.4f);
		Assert.True(lost != null);
		for (int i = 0; i < 12 && lost; i++)
		{
			Host.RunFrame(1 / 60f);
		}
		Assert.True(lost == null);
		Host.Run(0.6f);
		Assert.InRange(Timer().levelTime, 0, 0.2f);

		Host.Run(0.05f);
		Input.SetKey(KeyCode.Space, true);
		for (int i = 0; i < 300 && Ship(); i++)
		{
			Host.RunFrame(1 / 60f);
		}
		Input.SetKey(KeyCode.Space, false);
		float died = Timer().levelTime;
		Assert.True(died > 1 && GameObject.Find("Explosion(Clone)"));
		Host.Run(0.6f);
		// A death after the checkpoint respawns the ship at x 2 to 2.2 with the camera at x 2. The
		// timer goes on from the death instead of resetting.
		Assert.InRange(Ship().transform.position.x, 2, 2.2f);
		Assert.Equal(2, Camera.main.transform.position.x);
		Assert.InRange(Timer().levelTime, died + 0.5f, died + 0.7f);

		Scene.Tap(GameObject.Find("Home").transform.position);
		Assert.Contains("playtone", Scene.Playing());
		Host.Run(0.6f);
		Assert.Equal("MenuScreen", Application.loadedLevelName);
		// The menu opens with the camera at x 64, the position of menu screen 1.
		Assert.Equal(64, Camera.main.transform.position.x, 1);
	}

	[Fact]
	public void TheGoalEndsTheLevelSavesTheBestTimeAndStarsAndTheEndScreenLeadsOn()
	{
		Load(Level.W1_L1);
		Host.Levels["W1_L2"] = Level.W1_L1;
		Level.Fly();
		Host.Run(0.5f);
		Transform end = GameObject.Find("LevelEndScreen").transform;
		// 2.16 s shows as "00:02.16" and is saved as 216 hundredths.
		Assert.Equal("00:02.16", Timer().GetComponent<TextMesh>().text);
		Assert.Equal(216, PlayerPrefs.GetInt("W1_L1BestTime"));
		Assert.Equal(3, PlayerPrefs.GetInt("W1_L1StarCount"));
		Assert.Equal("00:02.16", end.FindChild("bestDisplay").GetComponent<TextMesh>().text);
		Assert.True(end.GetComponentsInChildren<MaterialFlash>().All(s => s.renderer.enabled));
		Assert.True(end.FindChild("NewBest").GetComponent<AlphaSine>().flashing && end.localPosition.x < 0.1f);
		Scene.Tap(end.position);
		Host.Run(0.6f);
		Assert.Equal("W1_L2", Application.loadedLevelName);

		Application.LoadLevel("W1_L1");
		// A slower run of over 3 s keeps the saved best of 216 and the three stars, and the
		// new-best text does not flash.
		Level.Fly(31);
		Assert.True(!Timer().timing && Timer().levelTime > 3);
		Assert.Equal(216, PlayerPrefs.GetInt("W1_L1BestTime"));
		Assert.Equal(3, PlayerPrefs.GetInt("W1_L1StarCount"));
		Assert.Equal("00:02.16", GameObject.Find("bestDisplay").GetComponent<TextMesh>().text);
		Assert.False(GameObject.Find("NewBest").GetComponent<AlphaSine>().flashing);
	}

	[Fact]
	public void TheTutorialPausesTheShipAndTimerUntilAClickAndShowsOnlyOnTheFirstPlay()
	{
		Load(Level.W1_L1WithTutorial);
		Host.Run(0.5f);
		Renderer text = GameObject.Find("TutorialText").renderer;
		// While the tutorial shows, the ship waits at its start and the timer stays at 0.
		Assert.Equal(new Vector3(-12, -6, 0), Ship().transform.position);
		Assert.True(Timer().levelTime == 0 && text.material.color.a == 0);
		Assert.True(GameObject.Find("TutorialScreen").transform.localPosition.x < 1);

		Scene.Click(Vector3.zero);
		Assert.Contains("playtone", Scene.Playing());
		float alpha = text.material.color.a;
		Host.Run(0.1f);
		Assert.NotEqual(alpha, text.material.color.a);
		Level.Fly();
		Assert.False(Timer().timing);
		Host.Run(2);
		// The tutorial text is destroyed two seconds after the run ends.
		Assert.True(text == null);

		Application.LoadLevel("W1_L1");
		Host.Run(0.1f);
		// On the second load the tutorial is not built again, so the ship and timer start at once.
		Assert.Null(GameObject.Find("TutorialScreen"));
		Assert.True(Timer().levelTime > 0 && Ship().transform.position.x > -12);
	}

	[Fact]
	public void StarTimesNextLevelNamesAndChangesRefusedWhileFading()
	{
		StarTime table = new StarTime(1200, 700, 300);
		// Times up to 300 get 3 stars, up to 700 get 2, up to 1200 get 1, and anything above gets
		// 0; each boundary value counts for the better band.
		Assert.Equal(new[] { 3, 2, 2, 1, 1, 0 }, new[] { 300, 301, 700, 701, 1200, 1201 }.Select(table.CheckTime));

		Load(Level.W1_L1, "W2_L9");
		Host.Levels["W2_L10"] = Host.Levels["W1_L10"] = Level.W1_L1;
		Level.Fly();
		Host.Run(0.5f);
		Scene.Click(GameObject.Find("LevelEndScreen").transform.position);
		// This request to go to the menu comes while the end screen's change is fading, so W2_L9
		// still leads on to W2_L10.
		SceneSwitcher.Instance.ToMenu(3);
		Host.Run(0.6f);
		Assert.Equal("W2_L10", Application.loadedLevelName);

		// About 3.8 s gives W1_L10 three stars, where W1_L1 would give two.
		Application.LoadLevel("W1_L10");
		Level.Fly(31);
		Assert.Equal(3, PlayerPrefs.GetInt("W1_L10StarCount"));
		Host.Run(0.5f);
		Scene.Click(GameObject.Find("LevelEndScreen").transform.position);
		// Both calls return false while a change is already in progress. The end screen of W1_L10
		// then goes to the menu rather than to another level.
		Assert.False(SceneSwitcher.Instance.ChangeScenes("W2_L9") || SceneSwitcher.Instance.ChangeScenes("W2_L9", true));
		Host.Run(0.6f);
		Assert.Equal("MenuScreen", Application.loadedLevelName);
		Assert.Equal(64, Camera.main.transform.position.x, 1);
	}
}
