/*
 * Shows a tutorial panel on a level's first visit: it records the visit in PlayerPrefs, slides the
 * panel on and pauses the ship and timer. The first tap, click or space slides the panel off and
 * resumes play.
 */
using UnityEngine;

public class TutorialScreenLogic : MonoBehaviour
{
    Vector3 intendedPos;
    Vector3 offScreenPos = new Vector3(100.0f, 0, 1);
    Vector3 onScreenPos = new Vector3(0,0,1);
    float lerpSpeed = 0.2f;

    void Start()
    {
        Debug.Log(Application.loadedLevelName);

        // Only W1_L1, W1_L3 and W1_L5 are checked for an earlier visit. Any other level shows its
        // panel every time, while still writing its flag.
        if ((PlayerPrefs.GetInt("Tutorial_W1_L1") == 1 && Application.loadedLevelName == "W1_L1") ||
            (PlayerPrefs.GetInt("Tutorial_W1_L3") == 1 && Application.loadedLevelName == "W1_L3") ||
            (PlayerPrefs.GetInt("Tutorial_W1_L5") == 1 && Application.loadedLevelName == "W1_L5"))
        {
            Destroy(gameObject);
            return;
        }

        PlayerPrefs.SetInt("Tutorial_" + Application.loadedLevelName, 1);
        intendedPos = onScreenPos;
        GameObject.Find("Ship").GetComponent<Ship>().paused = true;
        GameObject.Find("Timer").GetComponent<TimerLogic>().timing = false;
    }

    // Update is called once per frame
    void Update()
    {
        // The factor is 0.2 per frame, not scaled by time, so each frame closes 20% of the gap.
        transform.localPosition = Vector3.Lerp(transform.localPosition, intendedPos, lerpSpeed);

        // && binds tighter than ||, so a touch counts only on its first frame, while a click or
        // space counts on its own.
        if (Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Began || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Space))
        {
            intendedPos = offScreenPos;

            if (GameObject.Find("TutorialText"))
            {
                GameObject.Find("TutorialText").GetComponent<TutorialText>().clearable = true;
            }

            // The paused check makes the resume and its sound happen once, not on every later
            // click.
            if (GameObject.Find("Ship") && GameObject.Find("Ship").GetComponent<Ship>().paused == true)
            {
                GameObject.Find("Ship").GetComponent<Ship>().paused = false;
                GameObject.Find("Timer").GetComponent<TimerLogic>().timing = true;
                AudioController.Instance.PlaySound("playtone");
            }
        }
    }

    /// <summary>
    /// MoveOff and MoveOn only set the target, and Update does the sliding.
    /// </summary>
    public void MoveOff()
    {
        intendedPos = offScreenPos;
    }

    public void MoveOn()
    {
        intendedPos = onScreenPos;
    }
}
