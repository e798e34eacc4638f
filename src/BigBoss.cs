/*
 * Slides this object along x toward the object named Ship, keeping its own height and depth, and
 * has StellarBodies destroy any Planet-tagged body it touches. Once the ship reaches the
 * Checkpoint's x, the boss is moved once to x = 10.
 */
using UnityEngine;

public class BigBoss : MonoBehaviour
{
    GameObject ship;
    float speed = 1.5f;
    bool adjusted = false;

    void Start()
    {
        ship = GameObject.Find("Ship");
    }

    void Update()
    {
        if (ship != null)
        {
            Vector3 intendedPos = new Vector3(ship.transform.position.x, transform.position.y, transform.position.z);

            transform.position = Vector3.MoveTowards(transform.position, intendedPos, Time.deltaTime * speed);
        }

        // Once past x = 10, the follow speed is 2.75 from then on, since nothing lowers it again.
        if (transform.position.x > 10f)
        {
            speed = 2.75f;
        }

        if (ship != null && ship.transform.position.x >= GameObject.Find("Checkpoint").transform.position.x && !adjusted)
        {
            transform.position = new Vector3(10, transform.position.y, transform.position.z);
            adjusted = true;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Planet")
            StellarBodies.Instance.DestroyBody(other.transform);
    }
}
