using UnityEngine;

public class PlanetRotate : MonoBehaviour {
    
    private float rotationSpeed;

	// Use this for initialization
	void Start () {
        rotationSpeed = Random.Range(10.0f, 20.0f);
        // A random starting angle keeps the planets from all turning in step.
        transform.Rotate(Vector3.down * rotationSpeed * 50);
	}
	
	// Update is called once per frame
	void Update () {
        transform.Rotate(Vector3.down * rotationSpeed * Time.deltaTime);
	}
}
