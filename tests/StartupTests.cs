/*
 * Checks that the splash level, registered through Host by Layout, stays for eight seconds,
 * darkens the fade plane, loads MenuScreen and lightens it again, and that a touch ends it sooner.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartupTests
{
	static float Fade()
	{
		return Camera.main.transform.FindChild("FadePlane").renderer.material.color.a;
	}

	static void Layout()
	{
		Host.Reset();
		Host.Levels["Splash"] = () =>
		{
			Scene.Keepers();
			Scene.Camera();
			Scene.Make("Splash").AddComponent<SplashScreenScript>();
		};
		Host.Levels["MenuScreen"] = Menu.Build;
		Application.LoadLevel("Splash");
	}

	[Fact]
	public void SplashLeavesForTheMenuAfterEightSecondsThroughTheFade()
	{
		Layout();
		Host.Run(8);
		Assert.Equal("Splash", Application.loadedLevelName);
		Host.Run(0.3f);
		Assert.True(Fade() > 0.4f);
		Host.Run(0.4f);
		Assert.Equal("MenuScreen", Application.loadedLevelName);
		float dark = Fade();
		Host.Run(0.2f);
		Assert.True(Fade() < dark);
	}

	[Fact]
	public void SplashLeavesSoonerOnATouch()
	{
		Layout();
		Host.Run(1);
		Input.SetTouches(new Touch(new Vector2(10, 10), TouchPhase.Began));
		Host.Run(0.7f);
		Assert.Equal("MenuScreen", Application.loadedLevelName);
	}
}
