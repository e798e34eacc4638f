/*
 * Moves along world +x, with speed growing by 15 per second from 5 up to a cap of 20. Explode
 * disables the collider, spawns deathAnimation and destroys the missile.
 */
using UnityEngine;

public class Missile : MonoBehaviour {
	
	public GameObject deathAnimation;
	float speed = 5;
	float minSpeed = 5;
	float maxSpeed = 20;
	float lerpSpeed = 0.05f;
	
	// Update is called once per frame
	void Update () {
		speed += Time.deltaTime * 15;
		speed = Mathf.Clamp (speed, minSpeed, maxSpeed);
		transform.position = new Vector3 (transform.position.x + (Time.deltaTime * speed), transform.position.y, transform.position.z);
	}
	
	public void Explode()
	{
        collider.enabled = false;
        Instantiate(deathAnimation, transform.position, Quaternion.identity);
        Destroy(gameObject);
	}
}
