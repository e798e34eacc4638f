/*
 * Turns taps, and mouse releases off mobile, into raycasts and acts on the name of the hit object.
 * Reset kills the ship or reloads the scene, Home opens the menu, LevelEndScreen advances and
 * EndScreen reloads. Start derives the next level and the world from the scene name before any
 * input is handled.
 */
using UnityEngine;

public class GUILogic : MonoBehaviour
{
    int worldToReturn;
    string NextLevel;

    void Start()
    {
        // Scene names are read as in W2_L4: the second character is the world and the fifth is the
        // level, so W2_L10 gives the menu and world 2. FreePlay sets neither value.
        if (Application.loadedLevelName.EndsWith("10")) //if the current level is a boss level, load the main menu, otherwise load the next level
        {
            NextLevel = "MenuScreen";
            worldToReturn = int.Parse(Application.loadedLevelName.Substring(1, 1));
        }
        else if (Application.loadedLevelName != "FreePlay")
        {
            // For W2_L4 this keeps W2_L and appends 4 + 1, giving W2_L5; only one level digit is
            // read.
            NextLevel = Application.loadedLevelName.Substring(0, 4) + (int.Parse(Application.loadedLevelName.Substring(4, 1)) + 1);
            worldToReturn = int.Parse(Application.loadedLevelName.Substring(1, 1));
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount > 0)
        {
            Touch myTouch = Input.GetTouch(0);

            // Only the first touch is used, and only on the frame it begins.
            if (myTouch.phase == TouchPhase.Began)
            {
                if (CheckGuiButton(Input.GetTouch(0).position) == "Reset")
                {
                    AudioController.Instance.PlaySound("MenuTone");
                    // With a ship present, the reset goes through its Die call; with no ship, the
                    // scene reloads directly.
                    if (GameObject.Find("Ship"))
                    {
                        GameObject.Find("Ship").GetComponent<Ship>().Die();
                    }
                    else { SceneSwitcher.Instance.ChangeScenes(Application.loadedLevelName); }
                }
                else if (CheckGuiButton(Input.GetTouch(0).position) == "Home")
                {
                    AudioController.Instance.PlaySound("playtone");
                    SceneSwitcher.Instance.ToMenu(worldToReturn);
                }
                else if (CheckGuiButton(Input.GetTouch(0).position) == "LevelEndScreen")
                {
                    AudioController.Instance.PlaySound("playtone");
                    if (NextLevel != "MenuScreen")
                    {
                        SceneSwitcher.Instance.ChangeScenes(NextLevel);
                    }
                    else
                    {
                        SceneSwitcher.Instance.ToMenu(worldToReturn);
                    }
                }
                else if(CheckGuiButton(Input.GetTouch(0).position) == "EndScreen")
                {
                    AudioController.Instance.PlaySound("playtone");
                    SceneSwitcher.Instance.ChangeScenes(Application.loadedLevelName);
                }
            }
        }

        //webplayer input
        if (Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android && Input.GetMouseButtonUp(0))
        {
            // Mouse releases off iPhone and Android repeat the same four button actions.
            if (CheckGuiButton(Input.mousePosition) == "Reset")
            {
                AudioController.Instance.PlaySound("MenuTone");
                if(GameObject.Find("Ship"))
                {
                    GameObject.Find("Ship").GetComponent<Ship>().Die();
                }
                else { SceneSwitcher.Instance.ChangeScenes(Application.loadedLevelName); }
            }
            else if (CheckGuiButton(Input.mousePosition) == "Home")
            {
                AudioController.Instance.PlaySound("playtone");
                SceneSwitcher.Instance.ToMenu(worldToReturn);
            }
            else if (CheckGuiButton(Input.mousePosition) == "LevelEndScreen")
            {
                AudioController.Instance.PlaySound("playtone");
                if (NextLevel != "MenuScreen")
                {
                    SceneSwitcher.Instance.ChangeScenes(NextLevel);
                }
                else
                {
                    SceneSwitcher.Instance.ToMenu(worldToReturn);
                }
            }
            else if (CheckGuiButton(Input.mousePosition) == "EndScreen")
            {
                AudioController.Instance.PlaySound("playtone");
                SceneSwitcher.Instance.ChangeScenes(Application.loadedLevelName);
            }
        }
    }

    /// <summary>
    /// Returns the name of the nearest collider under the screen point, or an empty string when
    /// nothing is hit, so any collider with a button's name acts as that button.
    /// </summary>
    string CheckGuiButton(Vector2 screenPoint)
    {
        Ray ray = Camera.main.ScreenPointToRay(screenPoint);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit))
        {
            return (hit.transform.name);
        }
        else
        {
            return string.Empty;
        }
    }
}
