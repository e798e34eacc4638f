/*
 * On Ship contact, adds 0.2 to both the ship's thrust modifier and the free-play camera's scroll
 * speed, then bursts and removes itself.
 */
using UnityEngine;

public class SpeedBoost : MonoBehaviour
{
	private float speedIncrease = 0.2f; //0.2
	public GameObject deathAnimation; 

	void OnTriggerEnter(Collider other)
	{
		if (other.name.Contains("Ship"))
		{
			other.GetComponent<Ship>().thrustSpeedMod += speedIncrease;
			GameObject.Find("FreePlayCamera").GetComponent<ScrollingCamera>().speed += speedIncrease;
			Instantiate(deathAnimation, transform.position, Quaternion.identity);
			Destroy(gameObject);
		}
	}
}
