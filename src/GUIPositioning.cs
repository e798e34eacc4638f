/*
 * Pins this object to the top edge of the orthographic main camera, at its left, right or centre
 * according to justify. It scales with orthographic size and is enlarged on small dense screens.
 */
using UnityEngine;

public class GUIPositioning : MonoBehaviour
{
    Vector3 position;
    Camera cam;
    float DPIMultiplier;
    public string justify;
    float justifyNumber;
    public bool verticalCentre;
    float vertCentNum = 1;
    void Start()
    {
        float diag; Vector2 resolution;

        resolution = new Vector2(Screen.width, Screen.height);
        // diag is the diagonal in inches: 1136x640 at 326 dpi gives about 4, so DPIMultiplier
        // becomes 1.63.
        diag = resolution.magnitude / Screen.dpi;

        if (diag < 6)
        {
            DPIMultiplier = Mathf.Max(Screen.dpi / 200f, 1f);
        }
        else
        {
            DPIMultiplier = 1.0f;
        }

        if (justify == "left")
        {
            justifyNumber = -1f;
        }
        else if (justify == "right")
        {
            justifyNumber = 1f;
        }
        else
        {
            justifyNumber = 0f;
        }

        if(!verticalCentre)
        {
            // With verticalCentre set, the object is lowered by one orthographic size, to the
            // camera's middle.
            vertCentNum = 0;
        }

        cam = Camera.main;
        position.z = 10;
    }

    void Update()
    {
        position.x = (cam.orthographicSize * cam.aspect) * justifyNumber;
        position.y = cam.orthographicSize;

        // The x and y scale are orthographicSize / 30 times DPIMultiplier, and z stays 1.
        transform.localScale = ((Vector3.right * cam.orthographicSize / 30) + (Vector3.up * cam.orthographicSize / 30)) * DPIMultiplier + (Vector3.forward * 1);
        transform.localPosition = position - Vector3.up * Camera.main.orthographicSize * vertCentNum;
    }
}
