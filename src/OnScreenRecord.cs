/*
 * Shows the stored free-play record. Once the live score reaches the record, the display follows
 * the live score upward.
 */
using UnityEngine;

public class OnScreenRecord : MonoBehaviour
{

	TextMesh recordScore;
	int record;
	FreePlayScore fpScore; 

	// Use this for initialization
	void Start ()
	{
		recordScore = transform.FindChild("RecordScore").GetComponent<TextMesh>();
		record = PlayerPrefs.GetInt("FreeplayScore");
		recordScore.text = record.ToString("N0");

		fpScore = Camera.main.GetComponent<FreePlayScore>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		recordScore.text = record.ToString("N0");

		if (record <= fpScore.score)
		{
			record = (int)fpScore.score;
		}
	}
}
