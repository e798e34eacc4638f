/*
 * Goes to the menu on any touch or after 8 s. While a change is under way, SceneSwitcher returns
 * false for the repeated calls made each frame.
 */
using UnityEngine;

public class SplashScreenScript : MonoBehaviour {

    float timer = 0;

    void Update()
    {
        timer += Time.deltaTime;
        if (Input.touchCount > 0)
        {
            SceneSwitcher.Instance.ChangeScenes("MenuScreen");

        }

        if (timer > 8)
        {
            SceneSwitcher.Instance.ChangeScenes("MenuScreen");

        }



    }
}
