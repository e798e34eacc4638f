/*
 * Adds 100 points per second times the multiplier to the free-play score and writes the score and
 * multiplier to child text meshes. While more than one Ship-tagged object exists, the score grows
 * at double rate and the multiplier text is shown twice. Multiply raises the multiplier and pops
 * its text toward a 0.75 scale.
 */
using UnityEngine;

public class FreePlayScore : MonoBehaviour
{
	public float score;
	public float multiplier = 1; 
	
	private bool scoring = true;
	
	private Vector3 maxScale = new Vector3(0.75f, 0.75f, 0.75f);
	private Vector3 originalScale; 
	
	private GameObject scoreText;
	private GameObject multiplierText;
	
	private Vector3 intendedScale;
	
	private bool split;

	// Use this for initialization
	void Start ()
	{
		scoreText = gameObject.transform.FindChild("LeftGUI/Score").gameObject;
		multiplierText = gameObject.transform.FindChild("LeftGUI/Multiplier").gameObject;
		
		originalScale = multiplierText.transform.localScale;
		intendedScale = originalScale; 
	}
	
	// Update is called once per frame
	void Update ()
	{
		split = GameObject.FindGameObjectsWithTag("Ship").Length > 1; 
	
		if (scoring)
		{
			score += Time.deltaTime * 100 * multiplier;
		}
		
		

		scoreText.GetComponent<TextMesh>().text = ((int)score).ToString("N0");
		multiplierText.GetComponent<TextMesh>().text = "X" + multiplier.ToString();

		if (split) 
		{
			multiplierText.GetComponent<TextMesh>().text = "X" + multiplier.ToString() + " X" + multiplier.ToString();
			score += Time.deltaTime * 100 * multiplier;
		}

		multiplierText.transform.localScale = Vector3.Lerp(multiplierText.transform.localScale, intendedScale, 0.4f);

		// The target resets as soon as it reaches the max, so the pop grows through a single
		// frame's 40 percent lerp and then eases back.
		if (intendedScale.x >= maxScale.x)
		{
			intendedScale = originalScale;
		}
	}
	
	public void FreePlayEnd()
	{
		scoring = false;
	}

	public void Multiply()
	{
		multiplier++;
		intendedScale = maxScale;
	}
}
