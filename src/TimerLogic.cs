/*
 * Counts level time from the value SceneSwitcher holds and shows it as minutes, seconds and
 * hundredths. LevelEnd stops the clock. If no best is stored, or this time is lower, it saves the
 * time and broadcasts NewBestTime from two parents up.
 */
using UnityEngine;

public class TimerLogic : MonoBehaviour
{
	public float levelTime {get; private set;}

	public bool timing = true;

	private int hundredTime;
	private TextMesh displayedTime;

	void Start ()
	{
		levelTime = SceneSwitcher.Instance.heldTime;

		displayedTime = transform.GetComponent<TextMesh>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (timing)
		{
			levelTime += Time.deltaTime;
		}

		hundredTime = (int)(levelTime * 100);
		displayedTime.text = string.Format("{0,2:D2}:{1,2:D2}.{2,2:D2}", (hundredTime / 6000), (hundredTime / 100) % 60, hundredTime % 100);
	}

	public void LevelEnd()
	{
		timing = false;
		int oldRecord = PlayerPrefs.GetInt(Application.loadedLevelName + "BestTime");

		// A stored 0 means no record yet, because GetInt returns 0 for a missing key.
		if (oldRecord == 0)
		{
			PlayerPrefs.SetInt (Application.loadedLevelName + "BestTime", hundredTime);
			transform.parent.parent.BroadcastMessage("NewBestTime");
		}
		else if (hundredTime < oldRecord)
		{
			PlayerPrefs.SetInt (Application.loadedLevelName + "BestTime", hundredTime);
			transform.parent.parent.BroadcastMessage("NewBestTime");
		}
	}
}
