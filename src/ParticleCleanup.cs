/*
 * Plays the explosion sound only if it spawns within the camera's horizontal view, and destroys
 * the object once its particles finish.
 */
using UnityEngine;

public class ParticleCleanup : MonoBehaviour {

    void Start()
    {
        float shipDist, camSize;

        shipDist = transform.position.x - Camera.main.transform.position.x;
        // This is the half-width of the orthographic view: half the height times the aspect ratio.
        camSize = Camera.main.orthographicSize * Camera.main.aspect;

        if (Mathf.Abs(shipDist) < camSize)
        {
            AudioController.Instance.PlaySound("explosion");
        }
    }

    void Update ()
    {
        if (!gameObject.GetComponent<ParticleSystem>().IsAlive())
        {
            Destroy(gameObject);
        }
    }
}
