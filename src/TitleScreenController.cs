/*
 * Handles title-screen input: Escape quits, lifting a touch loads LevelOne, and Space loads
 * LevelZero through SceneSwitcher.
 */
using UnityEngine;

public class TitleScreenController : MonoBehaviour {

	void Update ()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Application.Quit();
        }

        if (Input.touchCount > 0)
        {
            if(Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                SceneSwitcher.Instance.ChangeScenes("LevelOne");
            }
        }

        if(Input.GetKeyUp(KeyCode.Space))
        {
            SceneSwitcher.Instance.ChangeScenes("LevelZero");
        }
	}
}
