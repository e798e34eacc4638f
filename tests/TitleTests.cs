/*
 * Tests the title screen and the prologue on levels built through Host, where Level registers a
 * builder that adds Scene.Keepers and a camera before any extra build step. The title test reuses
 * one set of levels for three inputs, and the prologue test checks the ship's motion, when sounds
 * play, the menu load and the music fading out.
 */
using UnityEngine;
using Xunit;

public class TitleTests
{
	/// <summary>A level of the kept SceneSwitcher and AudioController and a camera, with what build adds.</summary>
	internal static void Level(string name, System.Action build = null)
	{
		Host.Levels[name] = () =>
		{
			Scene.Keepers();
			Scene.Camera();
			// A null build leaves only the shared objects, as for LevelZero and LevelOne, which
			// are needed only as load targets.
			build?.Invoke();
		};
	}

	[Fact]
	public void TitleStartsOnSpaceOrALiftedTouchAndQuitsOnEscape()
	{
		Host.Reset();
		Level("Title", () => Scene.Make("Title").AddComponent<TitleScreenController>());
		Level("LevelZero");
		Level("LevelOne");
		Application.LoadLevel("Title");
		Scene.Press(KeyCode.Space);
		Host.Run(0.6f);
		Assert.Equal("LevelZero", Application.loadedLevelName);

		Application.LoadLevel("Title");
		// A touch that has only begun does not leave the title; the Tap that follows does, and it
		// leads to a different level than Space.
		Input.SetTouches(new Touch(new Vector2(640, 360), TouchPhase.Began));
		Host.Run(1);
		Assert.Equal("Title", Application.loadedLevelName);
		Scene.Tap(Vector3.zero);
		Host.Run(0.6f);
		Assert.Equal("LevelOne", Application.loadedLevelName);

		Application.LoadLevel("Title");
		Scene.Press(KeyCode.Escape);
		Assert.True(Host.HasQuit);
	}

	[Fact]
	public void PrologueFliesTheShipPlaysTheLaserOnceLoadsTheMenuAndFadesTheMusicOut()
	{
		Host.Reset();
		Level("Title");
		Level("Prologue", () =>
		{
			Scene.Make("Image", Scene.Make("MidGround").transform).AddComponent<MeshRenderer>();
			Scene.Make("BossModel");
			Scene.Make("Ship", null, new Vector3(30, 0, 0));
			Camera.main.gameObject.AddComponent<PrologCamera>();
		});
		Host.Levels["MenuScreen"] = Menu.Build;
		Application.LoadLevel("Title");
		// The loop starts before the prologue loads so the test can watch that same source keep
		// playing and then stop.
		AudioController.Instance.PlayLoop("GravSong");
		Host.Run(0.1f);
		AudioSource music = AudioController.Instance.GetComponent<AudioSource>();
		Application.LoadLevel("Prologue");
		Transform ship = GameObject.Find("Ship").transform;

		Host.Run(2);
		Assert.InRange(ship.position.x, 37.4f, 37.6f);
		Assert.True(music.isPlaying);
		Assert.InRange(music.volume, 0.79f, 0.81f);
		Assert.Empty(Scene.Playing());
		Host.Run(6.2f);
		Assert.Equal(new[] { "laser" }, Scene.Playing());
		Host.Run(0.5f);
		Assert.Equal(new[] { "laser" }, Scene.Playing());
		Host.Run(1.4f);
		Assert.False(music.isPlaying);
		Assert.Equal("Prologue", Application.loadedLevelName);
		Host.Run(1.2f);
		Assert.Equal("MenuScreen", Application.loadedLevelName);
	}
}
