/*
 * Drives the level end panel. It starts off screen at x 100, shows the stored best time and earned
 * stars, and slides in when LevelEnd runs, which also marks each Tutorial-tagged object done.
 * NewBestTime is reached by broadcast after a record is saved. It reloads the time, raises and
 * saves the star count if the new time earns more, and flashes the new-best badge. Best times are
 * kept in hundredths of a second under the scene name.
 */
using UnityEngine;

public class LevelEndScreenLogic : MonoBehaviour
{
	private Vector3 offScreenPos = new Vector3(100, 0, 1);
	private Vector3 onScreenPos = new Vector3(0, 0, 1);
	private Vector3 intendedPos;

	
	private int hundredsTime = 0;
	private string bestTime;
	private int starCount;
	
	private float lerpSpeed = 0.2f;
	

	
	private Transform leftStar;
	private Transform middleStar;
	private Transform rightStar;
	private TextMesh bestDisplay;

	// Use this for initialization
	void Start () 
	{
		bestDisplay = transform.FindChild("bestDisplay").GetComponent<TextMesh>();
		starCount = PlayerPrefs.GetInt(Application.loadedLevelName + "StarCount");

		transform.localPosition = offScreenPos;
		intendedPos = offScreenPos;	
		
		hundredsTime = PlayerPrefs.GetInt(Application.loadedLevelName + "BestTime");
		// Hundredths become minutes:seconds.hundredths. For 7523: 7523 / 6000 = 1, 75 % 60 = 15
		// and 23 remain, shown as 01:15.23.
		bestTime = string.Format("{0,2:D2}:{1,2:D2}.{2,2:D2}",hundredsTime / 6000,(hundredsTime /100)%60,hundredsTime%100);
		bestDisplay.text = bestTime;
		
		leftStar = transform.FindChild("LeftStar");
		middleStar = transform.FindChild("MiddleStar");
		rightStar = transform.FindChild("RightStar");
		
		leftStar.renderer.enabled = false;
		middleStar.renderer.enabled = false;
		rightStar.renderer.enabled = false;

		EnableStars();
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.localPosition = Vector3.Lerp(transform.localPosition, intendedPos, lerpSpeed);
	}
	
	public void LevelEnd()
	{

		intendedPos = onScreenPos;

		GameObject[] tutObjs = GameObject.FindGameObjectsWithTag("Tutorial");
		
		foreach (GameObject obj in tutObjs)
		{
			obj.GetComponent<TutorialText>().done = true;
		}
	}
	
	public void NewBestTime()
	{		
		hundredsTime = PlayerPrefs.GetInt(Application.loadedLevelName + "BestTime");
		bestTime = string.Format("{0,2:D2}:{1,2:D2}.{2,2:D2}",hundredsTime / 6000,(hundredsTime /100)%60,hundredsTime%100);
		bestDisplay.text = bestTime;

		// Stars only ever rise, so a new time worth fewer stars than the stored count leaves them
		// unchanged.
		if (starCount < StarTimesLookup.CheckTime(hundredsTime))
		{
			starCount = StarTimesLookup.CheckTime(hundredsTime);
			Debug.Log(hundredsTime + "," + StarTimesLookup.CheckTime(hundredsTime));
			EnableStars();
			PlayerPrefs.SetInt(Application.loadedLevelName + "StarCount", starCount);
		}

		//flash new best sprite
		transform.FindChild("NewBest").GetComponent<AlphaSine>().flashing = true;
	}

	private void EnableStars()
	{
		// Stars light cumulatively: a count of 2 shows and flashes the left and middle stars.
		if (starCount > 0)
		{
			leftStar.renderer.enabled = true;
			leftStar.GetComponent<MaterialFlash>().Flash();
			
			if (starCount > 1)
			{
				middleStar.renderer.enabled = true;
				middleStar.GetComponent<MaterialFlash>().Flash();
				
				if (starCount > 2)
				{
					rightStar.renderer.enabled = true;
					rightStar.GetComponent<MaterialFlash>().Flash();
				}
			}
		}
	}
}
