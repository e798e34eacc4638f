/*
 * A level info panel that eases in local space between a rest offset (y -26) and an active one (y
 * -16), closing 20% of the gap each frame. Activate shows the level name and best time and stores
 * the scene to load, Deactivate clears them, and Play loads the stored scene through
 * SceneSwitcher.
 */
using UnityEngine;

public class StatsPanelBehaviour : MonoBehaviour {

    Vector3 activePos = new Vector3(0, -16, 0);
    Vector3 restPos = new Vector3(0, -26, 0);
    Vector3 intendedPos;
    string selectedLevel;
    float lerpSpeed = 0.2f;

    TextMesh levelName;
    TextMesh bestTime;

    void Start ()
    {
        // Activate and Deactivate use these TextMesh references, so Start must have run before
        // either is called.
        levelName = transform.FindChild("Level Name").GetComponent<TextMesh>();
        bestTime = transform.FindChild("Best Time").GetComponent<TextMesh>();
        transform.localPosition = restPos;
        intendedPos = restPos;
    }

    void Update ()
    {
	    transform.localPosition = Vector3.Lerp(transform.localPosition, intendedPos, lerpSpeed);
	}

    public void Activate(string levelString, string name, string time)
    {
        intendedPos = activePos;
        levelName.text = name;
        bestTime.text = "Best Time: " + time;
        selectedLevel = levelString;
    }

    public void Deactivate()
    {
        intendedPos = restPos;
        levelName.text = string.Empty;
        bestTime.text = string.Empty;
        selectedLevel = string.Empty;
    }

    public void Play()
    {
        // Only level W4_L1 swaps the music loop before its scene change begins.
        if (selectedLevel == "W4_L1")
        {
            AudioController.Instance.StopLoop(1f);
            AudioController.Instance.PlayLoop("Harmful or Fatal");
        }
        SceneSwitcher.Instance.ChangeScenes(selectedLevel);
    }
}
