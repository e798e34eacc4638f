/*
 * A slider whose handle moves on x between -71.2 and -56.8, a span of 14.4 units. Its 0..1 value
 * is read back from the handle each frame and rounded to two decimals. The start value comes from
 * the PlayerPrefs key name + "Value" as a percent, default 100. Dragging works only on the
 * settings screen (-1) while the menu is not swiping.
 */
using UnityEngine;

public class SliderLogic : MonoBehaviour {

    Transform handle;

    public float sliderValue { get; private set; }

    bool lastFrameTouch = false;

    void Start()
    {
        // For example, a stored 50 gives 0.5, which places the handle at -71.2 + 7.2 = -64.0.
        sliderValue = Mathf.Clamp((float)PlayerPrefs.GetInt(transform.name + "Value", 100) / 100, 0, 1);
        handle = transform.FindChild("SliderHandle");
        handle.position = new Vector3(-71.2f + (sliderValue * 14.4f), handle.position.y, handle.position.z);
    }

    void Update()
    {
        // For example, a handle at -60.4 gives 10.8 / 14.4 = 0.75.
        sliderValue = Mathf.Clamp((float)System.Math.Round((decimal)((handle.position.x + 71.2f) / 14.4f), 2, System.MidpointRounding.AwayFromZero), 0, 1);
        if (Camera.main.GetComponent<MenuSwipeControl>().currentScreen == -1 && !Camera.main.GetComponent<MenuSwipeControl>().swiping)
        {
            if (Input.touchCount > 0)
            {
                MoveSlider(Input.GetTouch(0).position);
                lastFrameTouch = true;
            }

            if (Input.GetMouseButton(0))
            {
                MoveSlider(Input.mousePosition);
            }
        }
    }

    private void MoveSlider(Vector2 inputPos)
    {
        Ray ray = Camera.main.ScreenPointToRay(inputPos);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit))
        {
            // Only hits on this slider's own collider move its handle, so several sliders do not
            // disturb each other.
            if (hit.transform == this.transform)
            {
                float clampedX;
                clampedX = Mathf.Clamp(hit.point.x, -71.2f, (-56.8f));
                handle.position = new Vector3(clampedX, handle.position.y, handle.position.z);
            }
        }
    }

}
