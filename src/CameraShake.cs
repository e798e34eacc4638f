/*
 * Jitters the object by up to half a unit along its local up and right around the position saved
 * when shaking starts, and restores that position on stop. Holding B drives it.
 */
using System;
using UnityEngine;


public class CameraShake : MonoBehaviour
{
	private Vector3 startPosition;
	private bool shaking;

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.B))
		{
			StartShake();
		}

		if (Input.GetKeyUp(KeyCode.B))
		{
			StopShake();
		}

		if (shaking)
		{
			transform.position = startPosition;
			transform.Translate(Vector3.up * UnityEngine.Random.Range(-0.5f, 0.5f) + Vector3.right * UnityEngine.Random.Range(-0.5f, 0.5f));
		}
	}

	public void StartShake()
	{
		startPosition = transform.position;
		shaking = true;
	}

	public void StopShake()
	{
		transform.position = startPosition;
		shaking = false;
	}
}
