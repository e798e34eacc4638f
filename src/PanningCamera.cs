/*
 * Pans the camera along x toward the ship when it strays over half the orthographic size from the
 * centre, while its x lies between minRange and maxRange.
 */
using UnityEngine;

public class PanningCamera : MonoBehaviour
{
    GameObject ship;

    public float minRange;
    public float maxRange;

    Vector3 destination;

    float dampTime = 2f;

    Vector3 velocity = Vector3.zero;

    void Start()
    {
        ship = GameObject.Find("Ship");
        destination = transform.position;
    }

    void Update()
    {
        if (ship != null)
        {
            if ((ship.transform.position.x > transform.position.x + (Camera.main.orthographicSize / 2) && ship.transform.position.x < maxRange) ||
                   (ship.transform.position.x < transform.position.x - (Camera.main.orthographicSize / 2) && ship.transform.position.x > minRange))
            {
                destination = new Vector3(ship.transform.position.x, transform.position.y, transform.position.z);
            }
            else
            {
                // Otherwise the target is the current position, so SmoothDamp brakes the motion it
                // carries over about dampTime seconds.
                destination = transform.position;
            }

            transform.position = Vector3.SmoothDamp(transform.position, destination, ref velocity, dampTime);
        }
    }
}
