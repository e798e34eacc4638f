using System;
using UnityEngine;


public class AtmosphereRotate : MonoBehaviour
{
	float rotationSpeed;

	void Start()
	{
		// Each instance picks its own speed once, in degrees per second.
		rotationSpeed = UnityEngine.Random.Range(30f, 60f);
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.Rotate(Vector3.up * rotationSpeed * Time.deltaTime);
	}
}
