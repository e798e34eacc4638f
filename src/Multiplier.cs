/*
 * A pickup that raises the free-play multiplier when a Ship touches it. It bursts on any contact
 * except objects named PathPrediction.
 */
using UnityEngine;

public class Multiplier : MonoBehaviour
{
	public GameObject deathAnimation;

	void OnTriggerEnter(Collider other)
	{
		if (other.name.Contains("Ship"))
		{
			GameObject.Find("FreePlayCamera").GetComponent<FreePlayScore>().Multiply();
		}


		if (!other.name.Contains("PathPrediction"))
		{
			Instantiate(deathAnimation, transform.position, Quaternion.identity);
			Destroy(gameObject);
		}
	}
}
