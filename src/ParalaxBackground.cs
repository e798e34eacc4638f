/*
 * Makes the background trail the camera at 1/1.2 of its position, 200 units behind.
 */
using UnityEngine;

public class ParalaxBackground : MonoBehaviour {
	float lerpSpeed = 0.2f;
	void Update ()
    {
        transform.position = Vector3.Lerp(transform.position, ((Camera.main.transform.position / 1.2f) + (Vector3.forward * 200)), lerpSpeed);
	}
}
