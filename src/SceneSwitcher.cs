using UnityEngine;

public class SceneSwitcher : MonoBehaviour {

    public static SceneSwitcher Instance { get; private set; }

    bool midChange = false;
    string incomingScene;
    public float fadeValue = 0;

    bool checkpoint = false;
    bool bossIncoming = false;

    float defaultFadeSpeed = 2;
    float fadeSpeed;

    int returnToMenuVal = 0;
    bool returningToMenu = false;

    public float heldTime = 0;

    void Start()
    {
        fadeSpeed = defaultFadeSpeed;
    }

    void Awake()
    {
        // Only the first instance is kept; copies in later loaded scenes destroy themselves.
        if(Instance != null)
        {
            Destroy(transform.gameObject);
        }
        else
        {
            Instance = this;
            DontDestroyOnLoad(transform.gameObject);
        }
    }

	void Update ()
    {
	    if(midChange)
        {
            // Fades out to black at fadeSpeed per second, 0.5 s at the default of 2.
            if(fadeValue <= 1)
            {
                fadeValue += Time.deltaTime * fadeSpeed;
            }
            if(fadeValue >= 1)
            {
                //If boss, store timer value
                if (bossIncoming && checkpoint)
                {
                    heldTime = GameObject.Find("Main Camera/LeftGUI/Timer").GetComponent<TimerLogic>().levelTime;
                }
                Application.LoadLevel(incomingScene);
                midChange = false;
                // A custom fade speed applies to one change only and resets to default afterward.
                fadeSpeed = defaultFadeSpeed;
            }
            
        }
        else if(fadeValue > 0)
        {
            fadeValue -= Time.deltaTime * fadeSpeed;
        }
        // Keeps the alpha within 0 to 1 whatever the step size.
        fadeValue = Mathf.Clamp(fadeValue, 0, 1);

        // Every scene's main camera needs a child named "FadePlane".
        Camera.main.transform.FindChild("FadePlane").renderer.material.color = new Color(0, 0, 0, fadeValue);


        // Runs on the first frame the menu is loaded, putting the camera on the requested screen
        // before it shows.
        if (Application.loadedLevelName == "MenuScreen" && returningToMenu)
        {
            // 64 units per menu screen, matching MenuSwipeControl.
            Camera.main.transform.Translate(Vector3.right * returnToMenuVal * 64);
            Camera.main.GetComponent<MenuSwipeControl>().currentScreen = returnToMenuVal;
            // Snaps the background to its parallax target so it does not visibly catch up.
            GameObject.Find("BackGround").transform.position = (Camera.main.transform.position / 1.2f) + (Vector3.forward * 200);
            returningToMenu = false;
        }

        //bossIncoming means that the player has retrieved the key. This means that the player hit the reload button and is moving back to the checkpoint.
        if (bossIncoming && !midChange && incomingScene == Application.loadedLevelName && checkpoint && GameObject.Find("Ship"))
        {
            // Scenes loaded this way need a "Checkpoint" object; bossIncoming is cleared so the
            // move happens only once.
            Vector3 position = GameObject.Find("Checkpoint").transform.position;
            GameObject.Find("Ship").transform.position = position;
            Camera.main.transform.position = new Vector3(position.x, Camera.main.transform.position.y, Camera.main.transform.position.z);
            bossIncoming = false;
        }
    }

    public bool ChangeScenes(string newSceneName)
    {
        // Requests made during a fade are refused and return false.
        if(midChange)
        {
            return false;
        }
        else
        {
            heldTime = 0;
            returnToMenuVal = 0;
            incomingScene = newSceneName;
            midChange = true;
            bossIncoming = false;
            checkpoint = false;
            //When leaving the menu, save audio values (in case we've just changed them)
            if(Application.loadedLevelName == "MenuScreen")
            {
                AudioController.Instance.SaveVolumePrefs();
            }

            return true;
        }

    }

    /// <summary>
    /// Changes the scenes, but with a custom fade speed
    /// </summary>
    /// <param name="newSceneName"></param>
    /// <param name="newFadeSpeed"></param>
    /// <returns></returns>
    public bool ChangeScenes(string newSceneName, float newFadeSpeed)
    {
        // The speed is set even when the request is refused, so it applies to the running fade.
        fadeSpeed = newFadeSpeed;
        return ChangeScenes(newSceneName);
    }

    /// <summary>
    /// Snaps the menu screen into the correct position without animation.
    /// Use this for returning to the level selector screen from a level.
    /// </summary>
    /// <param name="screen"></param>
    public void ToMenu(int screen)
    {
        if(midChange)
        {
            return;
        }
        heldTime = 0;
        incomingScene = "MenuScreen";
        midChange = true;
        bossIncoming = false;
        checkpoint = false;
        // The camera is snapped to this screen once the menu scene loads.
        returnToMenuVal = screen;
        returningToMenu = true;
    }

    /// <summary>
    /// Changes the scenes, remembering if a checkpoint has been reached
    /// </summary>
    /// <param name="newSceneName"></param>
    /// <param name="checkpointReached"></param>
    /// <returns></returns>
    public bool ChangeScenes(string newSceneName, bool checkpointReached)
    {
        if(midChange)
        {
            return false;
        }
        else
        {
            heldTime = 0;
            returnToMenuVal = 0;
            incomingScene = newSceneName;
            midChange = true;
            bossIncoming = true;
            // The scene is loaded with the checkpoint flag so the ship can be moved to the
            // checkpoint.
            checkpoint = checkpointReached;
            return true;
        }

    }

    private void MoveToCheckpoint()
    {
        
    }

}
