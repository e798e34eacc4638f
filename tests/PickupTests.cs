using System.Linq;
using UnityEngine;
using Xunit;

public class PickupTests
{
	static Ship ship;

	static void Fly(string level, System.Action builder)
	{
		Host.Reset();
		Host.Levels[level] = builder;
		Application.LoadLevel(level);
		ship = GameObject.Find("Ship").GetComponent<Ship>();
		Host.Run(0.05f);
		Input.SetKey(KeyCode.Space, true);
	}

	/// <summary>Flies on, a fixed step a frame, until the ship has taken a pickup of the kind; it must leave its effect.</summary>
	static void Take<T>() where T : Component
	{
		int count = Host.Live<T>().Count();
		for (int i = 0; Host.Live<T>().Count() == count; i++)
		{
			Assert.True(i < 300, "missed the " + typeof(T).Name);
			Host.RunFrame(0.02f);
		}
		Assert.NotNull(GameObject.Find(typeof(T).Name + "Effect(Clone)"));
	}

	static float Turn(Vector3 from, Vector3 to)
	{
		return Mathf.Atan2(from.x * to.y - from.y * to.x, from.x * to.x + from.y * to.y) * Mathf.Rad2Deg;
	}

	[Fact]
	public void PickupsToggleThrustFireReverseSplitAndSpeedUp()
	{
		// A phase kill stops thrust though Space is held; the second gives it back.
		Fly("W2_L1", Pickups.Campaign);
		Take<PhaseKill>();
		Host.Run(0.1f);
		Assert.False(ship.phasing);
		Take<PhaseKill>();
		Host.RunFrame(0.02f);
		Assert.True(ship.phasing);

		// The missile speeds up along +x.
		Take<MissileCube>();
		Transform missile = GameObject.Find("Missile(Clone)").transform;
		float x0 = missile.position.x;
		Host.Run(0.1f);
		float x1 = missile.position.x;
		Host.Run(0.1f);
		Assert.True(x1 > x0 && missile.position.x - x1 > x1 - x0);
		Assert.Equal(-6, missile.position.y);

		Vector3 speed = ship.movespeed, thrust = ship.thrustDirection;
		Take<GravitySwitch>();
		Assert.True(ship.movespeed == new Vector3(-speed.x, -speed.y, speed.z));
		Assert.True(ship.thrustDirection == new Vector3(-thrust.x, -thrust.y, thrust.z));

		// Two ships, turned 15 degrees either way.
		thrust = ship.thrustDirection;
		Take<ShipSplit>();
		Ship[] ships = GameObject.FindGameObjectsWithTag("Ship").Select(s => s.GetComponent<Ship>()).ToArray();
		Assert.Equal(new[] { -15f, 15f }, ships.Select(s => System.MathF.Round(Turn(thrust, s.thrustDirection))).OrderBy(a => a));
		// The copy starts on the next step with its model still 30 degrees from the ship's.
		Host.RunFrame(0.02f);
		float apart = ships[0].modelsTransform.eulerAngles.z - ships[1].modelsTransform.eulerAngles.z;
		Assert.InRange(Mathf.Abs(Mathf.LerpAngle(0, apart, 1)), 28, 32);
		// One flies into the dark matter; the other flies on in the same level.
		Host.Run(1);
		Assert.Equal(1, ships.Count(s => s));
		Assert.Equal(0, SceneSwitcher.Instance.fadeValue);

		Fly("FreePlay", Pickups.FreePlay);
		Take<SpeedBoost>();
		Assert.Equal(1.2f, ship.thrustSpeedMod, 0.0001f);
		Assert.Equal(4.2f, Camera.main.GetComponent<ScrollingCamera>().speed, 0.0001f);
	}
}
