using UnityEngine;

public class RotatingDarkMatter : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
        // The rate is 20 degrees a second around z, independent of frame rate.
        transform.Rotate(Vector3.forward * 20 * Time.deltaTime);
	}
}
