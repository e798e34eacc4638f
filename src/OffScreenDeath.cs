/*
 * Kills the ship once its model has been off camera for more than 2.5 s in a row. Any visible
 * frame resets the timer.
 */
using UnityEngine;

public class OffScreenDeath : MonoBehaviour {

    GameObject ship;
    float timer;

    float maxTime = 2.5f;

    void Start()
    {
        ship = transform.FindChild("2DShip/Model").gameObject;
    }

    void Update()
    {
        if (ship != null && !ship.GetComponentInChildren<Renderer>().isVisible)
        {
            timer += Time.deltaTime;

            if (timer > maxTime)
            {
                gameObject.GetComponent<Ship>().Die();
            }

        }
        else
        {
            timer = 0;
        }
    }
}
