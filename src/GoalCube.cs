/*
 * Spins the goal. When the ship enters, it broadcasts LevelEnd over the main camera's object,
 * spawns the effect and destroys both ship and goal.
 */
using UnityEngine;

public class GoalCube : MonoBehaviour
{
    public GameObject deathAnimation;

    void Update()
    {
        transform.Rotate(Vector3.up * 50 * Time.deltaTime);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.name.Contains("Ship"))
        {
            Camera.mainCamera.gameObject.BroadcastMessage("LevelEnd");
            Instantiate(deathAnimation, transform.position, Quaternion.identity);
            Destroy(other.gameObject);
            Destroy(gameObject);
        }
    }
}
