/*
 * Trigger pickup for objects whose name contains "Ship". On contact it negates the x and y of that
 * Ship's velocity and thrust direction, and turns the model to the new heading. It then spawns
 * deathAnimation at its own position and destroys itself, so it acts only once.
 */
using UnityEngine;

public class GravitySwitch : MonoBehaviour {
	
	public GameObject deathAnimation;
	
	void OnTriggerEnter(Collider other)
	{
		if (other.name.Contains("Ship"))
		{
			Vector3 currentDirection = other.gameObject.GetComponent<Ship>().movespeed;
			
			//Reverse direction
			Vector3 revDirection = new Vector3(currentDirection.x * -1, currentDirection.y * -1, currentDirection.z);
			other.gameObject.GetComponent<Ship>().movespeed = revDirection;
			// This uses the same heading formula as Ship. For example, a reversed velocity of (-1,
			// 0) gives Atan2 = 180, minus 90 = 90, so the model's z is set to -90.
			float revShipRotation = Mathf.Atan2(revDirection.y, revDirection.x) * Mathf.Rad2Deg - 90;
			other.gameObject.GetComponent<Ship>().modelsTransform.eulerAngles = new Vector3(0, 180, -revShipRotation);
			
			//Must reverse thrust direction since shipIntendedRotation was changed by model
			Vector3 thrustDirection = other.gameObject.GetComponent<Ship>().thrustDirection;
			Vector3 revThrustDirection = new Vector3(thrustDirection.x * -1, thrustDirection.y * -1, thrustDirection.z);
			other.gameObject.GetComponent<Ship>().thrustDirection = revThrustDirection;
			
			Instantiate(deathAnimation, transform.position, Quaternion.identity);
        	Destroy(gameObject);
		}
	}
}
