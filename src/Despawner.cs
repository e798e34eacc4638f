/*
 * Removes whatever enters the trigger: planets leave the StellarBodies list first, ships die, and
 * every non-ship object is destroyed.
 */
using System;
using UnityEngine;


public class Despawner : MonoBehaviour
{

	void OnTriggerEnter(Collider other)
	{
		if (other.name.Contains("Planet"))
		{
			StellarBodies.Instance.RemoveBody(other.transform);
		}

		if (other.tag == "Ship")
		{
			other.GetComponent<Ship>().Die();
		}
		else
		{
			Destroy(other.gameObject);
		}
	}
}
