/*
 * Tests the menu scene's screens laid out 64 units apart along x. Layout registers the menu
 * builder and empty placeholder levels. Click and Swipe feed input and then run one second so the
 * camera can settle. The tests check moves between screens, level unlocks and stats panels, slider
 * values and their reset, Tab clearing saved values, and loads of the credits and free play while
 * the camera pans.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	static Transform Cam { get { return Camera.main.transform; } }
	/// <summary>
	/// Inside this class this name hides UnityEngine.Screen and gives the swipe control's current
	/// screen index.
	/// </summary>
	static int Screen { get { return Camera.main.GetComponent<MenuSwipeControl>().currentScreen; } }
	static readonly Vector3 Middle = new Vector3(640, 360, 0);

	static void Layout(params string[] levels)
	{
		Host.Reset();
		Host.Levels["MenuScreen"] = Menu.Build;
		foreach (string level in levels)
		{
			// Each placeholder level only builds the kept objects and a camera, so loading it
			// succeeds without the real level.
			Host.Levels[level] = () => { Scene.Keepers(); Scene.Camera(); };
		}
	}

	static void Click(float x, float y)
	{
		Scene.Click(new Vector3(x, y, 0));
		Host.Run(1);
	}

	/// <summary>
	/// Drags horizontally from the middle point by the given pixels and releases. A negative drag
	/// moves to the next screen on the right.
	/// </summary>
	static void Swipe(float pixels, bool mouse = false)
	{
		Menu.Drag(Middle, Middle + Vector3.right * pixels, mouse);
		Menu.Lift(mouse);
		Host.Run(1);
	}

	static string Text(Transform t, string path)
	{
		return t.FindChild(path).GetComponent<TextMesh>().text;
	}

	[Fact]
	public void DragsButtonsAndArrowsMoveBetweenScreens()
	{
		Layout();
		Application.LoadLevel("MenuScreen");
		Host.Run(1);
		AudioSource music = AudioController.Instance.GetComponent<AudioSource>();
		Assert.True(music.isPlaying && music.clip.name == "GravSong");
		Transform particle = GameObject.Find("MenuParticle").transform;
		Vector3 p = particle.position;
		// The menu particle starts behind its planet, away from (6, 22), and moves in front of it
		// a second later.
		Assert.True(Vector3.Distance(p, new Vector3(6, 22, p.z)) > 1);
		// Behind its planet, then in front once it has passed it.
		Assert.Equal(10, p.z);
		Host.Run(1);
		Assert.Equal(-10, particle.position.z);

		Swipe(-256);
		Assert.Equal(1, Screen);
		Assert.Equal(64, Cam.position.x, 2);
		// The background follows the camera at 1/1.2 of its x, so at 64 it sits at about 53.3.
		Assert.Equal(64 / 1.2f, GameObject.Find("BackGround").transform.position.x, 1);

		// A 77-pixel mouse drag moves the camera while it is held. On release the camera springs
		// back to screen 1.
		Menu.Drag(Middle, Middle + Vector3.right * 77, true);
		Assert.True(Cam.position.x < 62);
		Menu.Lift(true);
		Host.Run(1);
		Assert.Equal(1, Screen);
		Assert.Equal(64, Cam.position.x, 2);

		// Arrow clicks step one screen at a time; screen 2 puts the camera at 2 × 64 = 128.
		Click(39, -12);
		Assert.Equal(0, Screen);
		Click(-10, 0);
		Assert.Equal(-1, Screen);
		Click(-39, -20);
		Assert.Equal(0, Screen);
		Click(0, 10);
		Click(89, -12);
		Assert.Equal(2, Screen);
		Assert.Equal(128, Cam.position.x, 2);
	}

	[Fact]
	public void SwipesStopAtTheEndsAndCloseTheWorldLeft()
	{
		Layout();
		Application.LoadLevel("MenuScreen");
		Click(-10, 0);
		// A right swipe on screen -1 stays there, as does a left swipe on the last screen.
		Swipe(256);
		Assert.Equal(-1, Screen);
		Click(-39, -20);
		Click(0, 10);
		Click(44, 12);
		Swipe(-256, true);
		Assert.Equal(2, Screen);
		// Leaving world 1 clears the level name in its stats panel.
		Assert.Equal("", Text(GameObject.Find("World1Buttons").transform, "StatsPanel/Level Name"));
	}

	[Fact]
	public void LevelButtonsShowProgressAndTheStatsPanelPlaysTheLevel()
	{
		Layout("W1_L1");
		PlayerPrefs.SetInt("W1_L1BestTime", 12345);
		PlayerPrefs.SetInt("W1_L1StarCount", 2);
		Application.LoadLevel("MenuScreen");
		Click(0, 10);
		Transform w1 = GameObject.Find("World1Buttons").transform, panel = w1.FindChild("StatsPanel");
		// A best time on W1_L1 unlocks W1_L2, which shows its number. W1_L3 is still locked and
		// shows "/".
		Assert.Equal("2", Text(w1, "W1_L2/Number"));
		Assert.Equal("/", Text(w1, "W1_L3/Number"));
		Assert.True(w1.FindChild("W1_L1/MiddleStar").renderer.enabled);
		// A star count of 2 shows the middle star but not the right one.
		Assert.False(w1.FindChild("W1_L1/RightStar").renderer.enabled);

		Click(44, 12);
		Assert.Equal(-16, panel.position.y, 1);
		Assert.Equal("World 1 Level 1", Text(panel, "Level Name"));
		// 12345 hundredths is 123.45 s, shown as 02:03.45.
		Assert.Equal("Best Time: 02:03.45", Text(panel, "Best Time"));
		Click(64, 12);
		// A second click closes the panel: it drops from y -16 to y -26 and its name is cleared.
		Assert.Equal(-26, panel.position.y, 1);
		Assert.Equal("", Text(panel, "Level Name"));

		Click(44, 12);
		Click(79, -16);
		Assert.Equal("W1_L1", Application.loadedLevelName);
	}

	[Fact]
	public void WorldsUnlockFromTheTenthLevelAndW4_L1SwapsTheMusic()
	{
		Layout("W4_L1");
		// World 2 unlocks from W1_L10's best time. World 3 stays locked because W2_L10 has none,
		// while W3_L10's best time opens the way to W4_L1.
		PlayerPrefs.SetInt("W1_L10BestTime", 1);
		PlayerPrefs.SetInt("W3_L10BestTime", 1);
		Application.LoadLevel("MenuScreen");
		Click(0, 10);
		Click(89, -12);
		Transform w2 = GameObject.Find("World2Buttons").transform;
		Assert.Equal("1", Text(w2, "W2_L1/Number"));
		Assert.Equal("/", Text(GameObject.Find("World3Buttons").transform, "W3_L1/Number"));
		Click(108, 12);
		Click(128, 25);
		Assert.Equal(-26, w2.FindChild("StatsPanel").position.y, 1);

		Click(153, -12);
		Click(217, -12);
		Click(236, 12);
		Click(271, -16);
		Host.Run(1);
		Assert.Equal("W4_L1", Application.loadedLevelName);
		Assert.Equal("Harmful or Fatal", AudioController.Instance.GetComponent<AudioSource>().clip.name);
	}

	[Fact]
	public void SlidersSetTheMusicAndAreSavedResetAndTabClear()
	{
		Layout("FreePlay");
		PlayerPrefs.SetInt("Tutorial_W1_L3", 1);
		PlayerPrefs.SetInt("W1_L1BestTime", 500);
		Application.LoadLevel("MenuScreen");
		Click(-10, 0);
		// Dragging the music slider from x -57 to -64 sets the volume to 0.5.
		Menu.Drag(Scene.Pixel(new Vector3(-57, 8, 0)), Scene.Pixel(new Vector3(-64, 8, 0)), true);
		Menu.Lift(true);
		Assert.Equal(0.5f, AudioController.Instance.GetComponent<AudioSource>().volume);

		Click(-64, -12);
		// The reset button clears tutorial flags but keeps best times.
		Assert.Equal(0, PlayerPrefs.GetInt("Tutorial_W1_L3"));
		Assert.Equal(500, PlayerPrefs.GetInt("W1_L1BestTime"));

		Click(-39, -20);
		Click(10, 0);
		Assert.Equal("FreePlay", Application.loadedLevelName);
		Assert.Equal(50, PlayerPrefs.GetInt("BGMSliderValue"));
		// Loading a level saves the music slider as 50 and the untouched effects slider at its
		// default of 100.
		Assert.Equal(100, PlayerPrefs.GetInt("SFXSliderValue"));
		Application.LoadLevel("MenuScreen");
		Host.RunFrame(1 / 60f);
		Assert.Equal(0.5f, GameObject.Find("BGMSlider").GetComponent<SliderLogic>().sliderValue);

		Scene.Press(KeyCode.Tab);
		// Tab deletes the saved values: the slider key is gone, so the default -1 comes back, and
		// the best time reads 0.
		Assert.Equal(-1, PlayerPrefs.GetInt("BGMSliderValue", -1));
		Assert.Equal(0, PlayerPrefs.GetInt("W1_L1BestTime"));
	}

	[Fact]
	public void CreditsAndFreePlayLoadWhileTheCameraPans()
	{
		Layout("FreePlay");
		Host.Levels["Credits"] = () =>
		{
			Scene.Keepers();
			Scene.Camera();
			Scene.Box("Arrow", new Vector3(40, -20, 0), 4).AddComponent<CreditsArrow>();
		};
		Application.LoadLevel("MenuScreen");
		// A click on the menu's first frame: the camera holds still until it is a drag.
		Scene.Click(new Vector3(0, -10, 0));
		Host.Run(0.2f);
		Assert.True(Cam.position.y < -30);
		Host.Run(0.5f);
		Assert.Equal("Credits", Application.loadedLevelName);

		Scene.Tap(new Vector3(40, -20, 0));
		// The credits arrow pans the camera upward at z -100 before the menu loads again.
		Assert.Equal(-100, Cam.position.z);
		Assert.InRange(Cam.position.y, 40, 59);
		Host.Run(0.5f);
		Assert.Equal("MenuScreen", Application.loadedLevelName);

		Scene.Click(new Vector3(10, 0, 0));
		Host.Run(0.2f);
		// The free play button pans the camera upward, past y 30, before the level loads.
		Assert.True(Cam.position.y > 30);
		Host.Run(0.5f);
		Assert.Equal("FreePlay", Application.loadedLevelName);
	}
}
