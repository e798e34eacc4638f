/*
 * Holds the free-play end panel off screen at x 100 and slides it in when FreePlayEnd runs,
 * covering a fifth of the remaining distance each frame. It shows the stored best score beside the
 * round's score, and when the round beats the best it saves the round and flashes the new-best
 * badge.
 */
using UnityEngine;

public class FreePlayEndScreenLogic : MonoBehaviour {

	private Vector3 offScreenPos = new Vector3(100, 0, 1);
	private Vector3 onScreenPos = new Vector3(0, 0, 1);
	private Vector3 intendedPos;
	
	private int highScore;
	private int roundScore;
	
	private float lerpSpeed = 0.2f;
	
	
	private TextMesh highScoreText;
	private TextMesh roundScoreText;

	// Use this for initialization
	void Start ()
	{
		highScore = PlayerPrefs.GetInt("FreeplayScore");

		highScoreText = transform.FindChild("HighScore").GetComponent<TextMesh>();
		roundScoreText = transform.FindChild("RoundScore").GetComponent<TextMesh>();

		highScoreText.text = highScore.ToString("N0");

		transform.localPosition = offScreenPos;
		intendedPos = offScreenPos;
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.localPosition = Vector3.Lerp(transform.localPosition, intendedPos, lerpSpeed);
	}

	public void FreePlayEnd()
	{
		roundScore = (int)Camera.main.transform.GetComponent<FreePlayScore>().score;
		roundScoreText.text = roundScore.ToString("N0");

		// Only a strictly higher score counts, so a tie keeps the old record and shows no badge.
		if (roundScore > highScore)
		{
			highScoreText.text = roundScoreText.text;
			PlayerPrefs.SetInt("FreeplayScore", roundScore);
			transform.FindChild("NewBest").GetComponent<AlphaSine>().flashing = true;
		}
		

		intendedPos = onScreenPos;
	}
}
