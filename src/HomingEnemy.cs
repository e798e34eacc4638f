/*
 * Moves this object toward the ship's x and y at speed units per second, keeping its own depth.
 */
using UnityEngine;

public class HomingEnemy : MonoBehaviour
{

    public float speed = 6f;

    GameObject ship;

    void Start()
    {
        ship = GameObject.Find("Ship");
    }

    void Update()
    {
        // If no object named Ship was found in Start, a spawned Ship(Clone) is picked up once it
        // exists.
        if (!ship && GameObject.Find("Ship(Clone)"))
        {
            ship = GameObject.Find("Ship(Clone)");
        }

        if (ship != null)
        {
            Vector3 intendedPos = new Vector3(ship.transform.position.x, ship.transform.position.y, transform.position.z);

            transform.position = Vector3.MoveTowards(transform.position, intendedPos, Time.deltaTime * speed);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.name.Contains("Enemy"))
        {

        }
    }
}
