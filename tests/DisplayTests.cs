/*
 * Tests camera and display behaviour through small scenes built in place. The main test loads a
 * level with a zooming and panning camera, two GUI anchors parented to the camera, a background
 * and a ship. It then moves the ship, runs time and checks the camera's size and position, the
 * GUI's corners and scale, and the shake on B. The other tests check the aspect and FPS readout,
 * and the decorations that spin, pulse, flash and drift.
 */
using UnityEngine;
using Xunit;

public class DisplayTests
{
	[Fact]
	public void CameraZoomsAndPansAfterTheShipPinsTheGuiAndShakesOnB()
	{
		Host.Reset();
		// The level builder runs on every load, so the final reload with a new dpi rebuilds this
		// same scene.
		Host.Levels["Level"] = () =>
		{
			Scene.Keepers();
			GameObject cam = Scene.Camera().gameObject;
			cam.AddComponent<CameraRelax>();
			PanningCamera panning = cam.AddComponent<PanningCamera>();
			panning.minRange = -100;
			panning.maxRange = 100;
			cam.AddComponent<CameraShake>();
			Scene.Make("Timer", cam.transform).AddComponent<GUIPositioning>().justify = "left";
			GUIPositioning right = Scene.Make("Buttons", cam.transform).AddComponent<GUIPositioning>();
			right.justify = "right";
			right.verticalCentre = true;
			Scene.Make("BackGround").AddComponent<BackgroundRelax>();
			Scene.Make("Ship");
		};
		Application.LoadLevel("Level");
		Camera camera = Camera.main;
		Transform ship = GameObject.Find("Ship").transform, gui = GameObject.Find("Timer").transform;
		Host.Run(1);
		// With the ship at the origin, the camera settles at an orthographic size of 20.
		Assert.Equal(20, camera.orthographicSize, 3);

		ship.position = new Vector3(0, 15, 0);
		Host.Run(2);
		// Moving the ship 15 up grows the size from 20 to about 25, while the camera's x stays at
		// 0.
		Assert.Equal(25, camera.orthographicSize, 1);
		Assert.Equal(0, camera.transform.position.x, 3);
		// The left-justified GUI sits at the top-left corner of the view: x is -size × aspect, y
		// is size, and z is 10 in front of the camera.
		Assert.True(gui.localPosition == new Vector3(-camera.orthographicSize * camera.aspect, camera.orthographicSize, 10));
		// GUI scale follows the zoom as size / 30, so a size of 30 gives a scale of 1.
		Assert.Equal(camera.orthographicSize / 30, gui.localScale.x, 4);
		Assert.True(GameObject.Find("Buttons").transform.localPosition == new Vector3(camera.orthographicSize * camera.aspect, 0, 10));
		// The background scales with the natural log of the size, times 3.5.
		Assert.Equal(Mathf.Log(camera.orthographicSize) * 3.5f, GameObject.Find("BackGround").transform.localScale.x, 4);
		ship.position = Vector3.zero;
		Host.Run(3);
		// Once the ship is back at the origin, the size relaxes from 25 toward 20 but has not yet
		// arrived after 3 s.
		Assert.InRange(camera.orthographicSize, 21.5f, 22.2f);

		ship.position = new Vector3(60, 0, 0);
		Host.Run(10);
		// The camera pans after a ship at x 60 and ends up within 15 units behind it.
		Assert.InRange(60 - camera.transform.position.x, 0, 15);
		Vector3 rest = camera.transform.position;
		// Past the pan's reach the camera holds its x, and the size stops at 30.
		ship.position = new Vector3(150, 0, 0);
		Host.Run(5);
		Assert.Equal(rest.x, camera.transform.position.x, 1);
		Assert.Equal(30, camera.orthographicSize, 3);

		rest = camera.transform.position;
		// Holding B shakes the camera by no more than 0.5 on x and y. After release it is back at
		// rest within one frame.
		Input.SetKey(KeyCode.B, true);
		Host.Run(0.5f);
		Vector3 shaken = camera.transform.position - rest;
		Assert.True(shaken.magnitude > 0.01f && Mathf.Abs(shaken.x) <= 0.5f && Mathf.Abs(shaken.y) <= 0.5f);
		Input.SetKey(KeyCode.B, false);
		Host.RunFrame(1 / 60f);
		Assert.True((camera.transform.position - rest).magnitude < 0.01f);

		// With dpi 400 the GUI scale doubles: a size of 20 gives 20 / 30 × 2 ≈ 1.333.
		Screen.dpi = 400;
		Application.LoadLevel("Level");
		Host.RunFrame(1 / 60f);
		Assert.Equal(20 / 30f * 2, GameObject.Find("Timer").transform.localScale.x, 4);
	}

	[Fact]
	public void AspectAndFrameRateShow()
	{
		Host.Reset();
		// A 1600 × 1000 screen gives an aspect of 1.6. Running at 1/30 s frames gives the FPS
		// reading of 30.
		Screen.width = 1600;
		Screen.height = 1000;
		Scene.Camera();
		GUIText text = Scene.Make("Aspect").AddComponent<GUIText>();
		text.gameObject.AddComponent<ShowAspect>();
		Host.Run(2, 1 / 30f);
		Assert.Equal("Aspect Ratio: 1.6\nFPS: 30", text.text);
	}

	[Fact]
	public void DecorationsTurnPulseFlashAndDrift()
	{
		Host.Reset();
		Transform planet = Scene.Make("Planet").AddComponent<PlanetRotate>().transform;
		Transform atmosphere = Scene.Make("Atmosphere").AddComponent<AtmosphereRotate>().transform;
		GearRotate gear = Scene.Make("Gear").AddComponent<GearRotate>();
		gear.speed = 45;
		Renderer goal = Scene.Make("Goal").AddComponent<MeshRenderer>();
		goal.gameObject.AddComponent<GoalRandomColour>();
		Transform pulse = Scene.Make("Shape").AddComponent<ScalePulse>().transform;
		Renderer text = Scene.Make("NewBest").AddComponent<MeshRenderer>();
		text.gameObject.AddComponent<AlphaSine>().flashing = true;
		Renderer star = Scene.Make("Star").AddComponent<MeshRenderer>();
		MaterialFlash flash = star.gameObject.AddComponent<MaterialFlash>();
		Transform drifting = Scene.Make("ScrollingPlanet", null, new Vector3(10, 2, 5)).AddComponent<ScrollingPlanet>().transform;

		// The first frame lets the scripts start. The planet's angle after it becomes the baseline
		// for the turn.
		Host.RunFrame(1 / 60f);
		float planetY = planet.eulerAngles.y;
		flash.Flash();
		Host.RunFrame(1 / 60f);
		Assert.True(star.material.color.r > 2.5f);
		Host.Run(1);
		// The planet turns backwards about its y axis. Adding 360 and taking the remainder keeps
		// the difference positive across the 0/360 wrap.
		Assert.InRange((planetY - planet.eulerAngles.y + 360) % 360, 9.5f, 20.5f);
		Assert.InRange(atmosphere.eulerAngles.y, 30, 62);
		// Time so far is two 1/60 s frames plus one second, about 1.033 s; at 45 degrees a second
		// that gives about 46.5.
		Assert.Equal(46.5f, gear.transform.eulerAngles.z, 1);
		Assert.True(pulse.localScale != Vector3.one);
		// The flashing alpha follows 0.5 + sin(5t)/2, so it swings between 0 and 1.
		Assert.Equal(0.5f + Mathf.Sin(Time.time * 5) / 2, text.material.color.a, 4);
		// The flash pushed the red channel above 2.5 on the next frame; a second later it has
		// fallen back to between 1 and 1.2.
		Assert.InRange(star.material.color.r, 1, 1.2f);
		// The scrolling planet moves left at 3 a second from x 10 and drops from z 5 to z 0.
		Assert.True((drifting.position - new Vector3(10 - 3 * Time.time, 2, 0)).magnitude < 0.001f);
		Host.Run(3);
		Assert.NotEqual(Color.white.ToString(), goal.material.color.ToString());
	}
}
