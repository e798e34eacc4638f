using UnityEngine;

// The start: plays W1_L1. The host lays out the level, runs frames of 1/60 s, holds Space from the
// third frame (the ship takes its heading on its first coasting step) until the ship has passed the second
// planet, then lets it coast into the goal.
Host.Reset();
Host.Levels["W1_L1"] = Level.W1_L1;
Application.LoadLevel("W1_L1");

TimerLogic timer = GameObject.Find("Main Camera/LeftGUI/Timer").GetComponent<TimerLogic>();
Level.Fly(3, frame =>
{
	GameObject ship = GameObject.Find("Ship");
	if (ship != null && frame % 60 == 0)
	{
		Ship s = ship.GetComponent<Ship>();
		System.Console.WriteLine("{0,4:F1} s  ship at {1}, orbiting the planet at {2}", Time.time, ship.transform.position, s.currentPlanet.position);
	}
});

System.Console.WriteLine(timer.timing ? "The ship did not reach the goal." : "Level completed.");
System.Console.WriteLine("Level time: " + timer.GetComponent<TextMesh>().text);
int best = PlayerPrefs.GetInt("W1_L1BestTime");
System.Console.WriteLine("Best time: {0:D2}:{1:D2}.{2:D2}", best / 6000, best / 100 % 60, best % 100);
System.Console.WriteLine("Stars: " + PlayerPrefs.GetInt("W1_L1StarCount"));
