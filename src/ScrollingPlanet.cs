using UnityEngine;

public class ScrollingPlanet : MonoBehaviour {

    public float speed = 3;

	// Update is called once per frame
	void Update () {

        // The object drifts left at speed units a second and is held at z = 0.
        transform.position = new Vector3(transform.position.x - (Time.deltaTime * speed), transform.position.y, 0);
	}
}
