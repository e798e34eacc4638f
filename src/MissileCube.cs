/*
 * Pickup held at z 0 every frame. When an object whose name contains "Ship" enters, it spawns the
 * missile prefab turned 90 degrees about z plus deathAnimation, then destroys itself.
 */
using UnityEngine;

public class MissileCube : MonoBehaviour {

	public GameObject deathAnimation;
	public GameObject missile;
	
	// Update is called once per frame
	void Update () {
		transform.position = new Vector3(transform.position.x, transform.position.y, 0);
	}
	
	void OnTriggerEnter(Collider other)
	{
		if (other.name.Contains("Ship"))
		{
			Instantiate (missile, transform.position, Quaternion.Euler(0, 0, 90));
			Instantiate(deathAnimation, transform.position, Quaternion.identity);
            Destroy(gameObject);
		}
	}
}
