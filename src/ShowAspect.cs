using UnityEngine;

/// <summary>
/// Shows the aspect ratio and FPS in the top left corner of the screen.
/// </summary>
public class ShowAspect : MonoBehaviour {

    public static ShowAspect Instance { get; private set; }

    float frames;
    float fpsTime;
    float fps;

    void Awake()
    {
        if (Instance != null)
        {
            Destroy(transform.gameObject);
        }
        else
        {
            Instance = this;
            DontDestroyOnLoad(transform.gameObject);
        }
    }
    

	void Update () {

        fpsTime += Time.deltaTime;
        frames++;

        if (fpsTime > 0.5f)
        {
            // Frames counted over 0.5 s divided by 0.5 gives frames per second.
            fps = frames / 0.5f;
            frames = 0;
            // Keeps the remainder so the window stays close to half a second.
            fpsTime -= 0.5f;
        }

        // Needs a GUIText on the same object.
        GetComponent<GUIText>().text = "Aspect Ratio: " + Camera.main.aspect;
        GetComponent<GUIText>().text += "\nFPS: " + fps;
	}
}
