/*
 * Level-select button that reads saved progress from PlayerPrefs once, in Start, using keys of the
 * form "W{world}_L{level}" plus a suffix. It unlocks itself when the previous level has a nonzero
 * best time, and shows either the level number or "/" when locked. It also formats its best time
 * and enables one star per saved star. It needs child objects named Number, LeftStar, MiddleStar
 * and RightStar.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelButtonBehaviour : MonoBehaviour
{
    public string levelString { get; private set; }

    public string bestTime { get; private set; }

    public int level;

    public string levelName;

    public bool locked = true;

    private int starCount;

    public List<Texture> numberTextures;

    private Transform number;

    public int world = 1;

    private Transform leftStar;

    private Transform middleStar;

    private Transform rightStar;

	// Use this for initialization
	void Start ()
    {

        levelString = "W" + world + "_L" + level;

        string previousLevelString;

        if (level == 1)
        {
            // Level 1 looks back to level 10 of the previous world. For W1_L1 this key is W0_L10,
            // which is why the check below unlocks W1_L1 by name.
            previousLevelString = "W" + (world - 1) + "_L10";
        }

        else
        {
            previousLevelString = "W" + world + "_L" + (level - 1);
        }

        // GetInt returns 0 for a missing key, so a previous level that has never been finished
        // keeps this button locked.
        int prevLevelTime = PlayerPrefs.GetInt(previousLevelString + "BestTime");

        if (prevLevelTime > 0 || levelString == "W1_L1")
        {
            locked = false;
        }

        starCount = PlayerPrefs.GetInt(levelString + "StarCount");

        int lBestTime = PlayerPrefs.GetInt(levelString + "BestTime");
        // The stored time is in hundredths of a second. For example, 12345 gives 12345/6000 = 2
        // minutes, 123 % 60 = 3 seconds and 45 hundredths, shown as 02:03.45.
        bestTime = string.Format("{0,2:D2}:{1,2:D2}.{2,2:D2}", lBestTime / 6000, (lBestTime / 100) % 60, lBestTime % 100);

        number = transform.FindChild("Number");
        leftStar = transform.FindChild("LeftStar");
        middleStar = transform.FindChild("MiddleStar");
        rightStar = transform.FindChild("RightStar");

        if (locked)
        {
            number.GetComponent<TextMesh>().text = "/";
        }

        else
        {
            number.GetComponent<TextMesh>().text = level.ToString();
        }

        // All three stars are hidden first, so EnableStars only has to switch on the earned ones.
        leftStar.renderer.enabled = false;
        middleStar.renderer.enabled = false;
        rightStar.renderer.enabled = false;
        EnableStars();

    }
	
	// Update is called once per frame
	void Update ()
    {
        if (Input.GetKeyDown(KeyCode.Tab))
        {
            // Tab clears this level's saved time and stars, but the button's display is not
            // refreshed until Start runs again.
            PlayerPrefs.SetInt(levelString + "BestTime", 0);
            PlayerPrefs.SetInt(levelString + "StarCount", 0);
        }
    }

    /// <summary>
    /// Stars are enabled cumulatively: a count of 2 shows left and middle, 3 or more shows all
    /// three, and 0 or less leaves all hidden.
    /// </summary>
    private void EnableStars()
    {
        //enable star textures
        if (starCount > 0)
        {
            leftStar.renderer.enabled = true;

            if (starCount > 1)
            {
                middleStar.renderer.enabled = true;

                if (starCount > 2)
                {
                    rightStar.renderer.enabled = true;
                }
            }
        }
    }
}
