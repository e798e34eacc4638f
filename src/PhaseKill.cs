/*
 * On contact with an object named with "Ship", toggles that Ship's canPhase and clears phasing,
 * then spawns deathAnimation and destroys itself.
 */
using UnityEngine;

public class PhaseKill : MonoBehaviour {
	
	public GameObject deathAnimation;
	
	void OnTriggerEnter(Collider other)
	{
		if (other.name.Contains("Ship"))
        {
            other.gameObject.GetComponent<Ship>().canPhase = !other.gameObject.GetComponent<Ship>().canPhase;
			other.gameObject.GetComponent<Ship>().phasing = false;
			
			Instantiate(deathAnimation, transform.position, Quaternion.identity);
			Destroy(gameObject);
        }
	}
}
