/*
 * Drives the menu camera, which sits at x = 64 × currentScreen (clamped to -1..4) and z = -100.
 * Mouse and touch input both go through StartSwipe and StopSwipe. Update turns the drag into a
 * fraction of screen width; past 4% the camera follows the drag, and otherwise it eases back to
 * its screen slot. On release, a drag past 10% changes screen, while a release that never moved
 * counts as a tap and is raycast against the menu buttons. The Free Play and Credits buttons
 * switch the camera to a vertical pan while SceneSwitcher fades.
 */
using UnityEngine;

public class MenuSwipeControl : MonoBehaviour {

    bool touching;
    public bool swiping;

    bool canMove;
    float startPosition;
    float endPosition;
    float deltaPositionPercent;

    public int currentScreen;
    float screenWidth = Screen.width;
    /// <summary>
    /// This is the fraction of screen width a drag must pass before the camera follows it. On a
    /// 1000 px wide screen that is 40 px.
    /// </summary>
    float startMovePercent = 0.04f;

    float cameraStartPos;
    Vector3 newPosition = Vector3.zero;
    float relaxSpeed = 0.2f;

    /// <summary>
    /// This is the release threshold for changing screen: a drag of more than 10% of the screen
    /// width.
    /// </summary>
    float percentToShiftScreens = 0.1f;

    bool freeplayTransition;
    bool creditsTransition;

    void Start ()
    {
        AudioController.Instance.PlayLoop("GravSong");
        // Screens are 64 units apart on x. For example, currentScreen 2 puts the camera at x =
        // 128.
        transform.position = Vector3.right * (currentScreen * 64) + Vector3.forward * -100;
        newPosition = transform.position;
    }
	   
	void Update ()
    {
        if (Input.GetKeyDown(KeyCode.Tab))
        {
            // Pressing Tab wipes every saved PlayerPrefs key.
            PlayerPrefs.DeleteAll();
        }

        if (Input.GetMouseButtonDown(0))
        {
            StartSwipe(Input.mousePosition);
        }
        // The swiping check skips presses that StartSwipe rejected on a slider.
        if (Input.GetMouseButtonUp(0) && swiping)
        {
            StopSwipe(Input.mousePosition);
        }

        // The touching flag lets a touch start a swipe only in its first frame. It is cleared once
        // no fingers remain.
        if (Input.touchCount == 0)
        {
            touching = false;
        }

        if (Input.touchCount > 0 && !touching)
        {
            StartSwipe(Input.touches[0].position);
            touching = true;
        }

        if (Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Ended && swiping)
        {
            StopSwipe(Input.touches[0].position);
        }

        // Once one of these scene-change buttons has been hit, the camera eases toward y = +60 or
        // y = -60 and swipes are ignored.
        if (freeplayTransition)
        {
            // A lerp factor of 0.2 closes 20% of the remaining gap each frame, so the easing speed
            // depends on frame rate.
            newPosition = Vector3.Lerp(transform.position, Vector3.up * 60 + Vector3.forward * -100, relaxSpeed);

        }
        else if (creditsTransition)
        {
            newPosition = Vector3.Lerp(transform.position, Vector3.down * 60 + Vector3.forward * -100, relaxSpeed);
        }
        else
        {
            if (swiping)
            {
                if (touching)
                {
                    // The value is positive when dragging right. For example, moving 250 px on a
                    // 1000 px screen gives 0.25.
                    deltaPositionPercent = (Input.touches[0].position.x - startPosition) / screenWidth;
                }
                else
                {
                    deltaPositionPercent = (Input.mousePosition.x - startPosition) / screenWidth;
                }

                if (Mathf.Abs(deltaPositionPercent) > startMovePercent)
                {
                    canMove = true;
                }

            }
            else
            {
                // When no swipe is active, the camera eases back to the slot of currentScreen.
                newPosition = Vector3.Lerp(transform.position, Vector3.right * (currentScreen * 64) + Vector3.forward * -100, relaxSpeed);
            }

            if (canMove)
            {
                // A full screen-width drag moves the camera one screen (64 units) the other way.
                // For example, 0.25 to the right targets cameraStartPos - 16.
                newPosition = Vector3.Lerp(transform.position, Vector3.right * cameraStartPos + Vector3.left * deltaPositionPercent * 32 * 2 + Vector3.forward * -100, relaxSpeed);

            }

        }
        transform.position = newPosition;

    }

    void StartSwipe(Vector2 swipeStart)
    {
        // A press that lands on an object tagged Slider does not start a swipe, so SliderLogic can
        // drag its handle instead.
        Ray ray = Camera.main.ScreenPointToRay(swipeStart);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit))
        {
            if (hit.transform.tag == "Slider")
            {
                return;
            }
        }
        swiping = true;
        canMove = false;
        startPosition = swipeStart.x;

        cameraStartPos = transform.position.x;

    }

    void StopSwipe(Vector2 swipeStop)
    {
        // Only a release whose drag never passed startMovePercent is treated as a tap on a button.
        if (!canMove)
        {
            CheckLevelButton(swipeStop);
        }
        // Dragging right goes to the lower-numbered screen and dragging left to the higher one.
        // The panel of the screen being left is hidden before the index changes.
        if (deltaPositionPercent > percentToShiftScreens)
        {
            CheckDeactivate(currentScreen);
            currentScreen--;
        }
        if (deltaPositionPercent < -percentToShiftScreens)
        {
            CheckDeactivate(currentScreen);
            currentScreen++;
        }
        // The range is -1..4: the Settings button sets -1, Home sets 0 and Campaign sets 1.
        currentScreen = Mathf.Clamp(currentScreen, -1, 4);
        swiping = false;
        canMove = false;
        endPosition = swipeStop.x;
    }

    void CheckDeactivate(int screen)
    {
        // Only screens above 0 have a panel, found by path; for example, screen 2 uses
        // "World2Buttons/StatsPanel".
        if (screen > 0)
        {
            GameObject.Find("World" + screen + "Buttons/StatsPanel").GetComponent<StatsPanelBehaviour>().Deactivate();
        }

    }

    void CheckLevelButton(Vector2 screenPoint)
    {
        Ray ray = Camera.main.ScreenPointToRay(screenPoint);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit))
        {
            LevelButtonBehaviour levelButton = hit.transform.GetComponent<LevelButtonBehaviour>();

            if (levelButton != null)
            {
                levelButton.transform.GetComponent<MaterialFlash>().Flash();
                AudioController.Instance.PlaySound("MenuTone");
                // A locked level hides its screen's stats panel. An unlocked one fills the panel
                // with its scene string, name and best time.
                if (levelButton.locked)
                {
                    hit.transform.parent.FindChild("StatsPanel").GetComponent<StatsPanelBehaviour>().Deactivate();
                }
                else
                {
                    levelButton.transform.parent.FindChild("StatsPanel").GetComponent<StatsPanelBehaviour>().Activate(
                        levelButton.levelString, levelButton.levelName, levelButton.bestTime
                        );
                }
            }

            // Each name check is separate, so the name of the hit object decides which action
            // runs.
            if (hit.transform.name == "Play Button")
            {
                hit.transform.GetComponent<MaterialFlash>().Flash();
                // The Play button is a child of the stats panel, and the panel loads the level it
                // last stored.
                hit.transform.parent.GetComponent<StatsPanelBehaviour>().Play();

                AudioController.Instance.PlaySound("playtone");

            }

            if (hit.transform.name == "Deactivate Plane")
            {
                hit.transform.parent.FindChild("StatsPanel").GetComponent<StatsPanelBehaviour>().Deactivate();
            }

            if (hit.transform.name == "FreePlayButton")
            {
                AudioController.Instance.PlaySound("playtone");

                SceneSwitcher.Instance.ChangeScenes("FreePlay");
                // The flag switches Update to the upward pan while the fade runs.
                freeplayTransition = true;
            }

            if (hit.transform.name == "CampaignButton")
            {
                currentScreen = 1;
                AudioController.Instance.PlaySound("playtone");
                

            }

            if (hit.transform.name == "SettingsButton")
            {
                currentScreen = -1;
                AudioController.Instance.PlaySound("MenuTone");

            }

            if (hit.transform.name == "CreditsButton")
            {
                AudioController.Instance.PlaySound("playtone");
                SceneSwitcher.Instance.ChangeScenes("Credits");
                creditsTransition = true;

            }

            if (hit.transform.name == "ResetButton")
            {
                AudioController.Instance.PlaySound("playtone");
                // Only the tutorial keys for world 1, levels 1 to 10, are removed.
                for (int i = 1; i <= 10; i++)
                {
                    PlayerPrefs.DeleteKey("Tutorial_W1_L" + i);
                }


            }

            if (hit.transform.name == "Arrow")
            {
                // When on a world screen, its stats panel is hidden before jumping to the arrow's
                // target screen.
                if (currentScreen > 0)
                {
                    hit.transform.parent.FindChild("StatsPanel").GetComponent<StatsPanelBehaviour>().Deactivate();
                }
                currentScreen = hit.transform.GetComponent<MenuScreenArrow>().screen;
                AudioController.Instance.PlaySound("MenuTone");

            }

            if (hit.transform.name == "Home")
            {
                AudioController.Instance.PlaySound("MenuTone");
                currentScreen = 0;

            }

        }
    }
}
