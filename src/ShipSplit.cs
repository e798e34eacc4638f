using UnityEngine;

public class ShipSplit : MonoBehaviour {
	
	private float angle = 30.0f;
	public GameObject deathAnimation;
	
	void OnTriggerEnter(Collider other)
	{
		if (other.name.Contains("Ship")) {
			Vector3 angles = other.gameObject.GetComponent<Ship> ().modelsTransform.rotation.eulerAngles;
			// The ship turns by half the split angle one way and its copy by half the other way,
			// 15 degrees each when the angle is 30.
			other.gameObject.GetComponent<Ship> ().modelsTransform.rotation = Quaternion.Euler (angles.x, angles.y, angles.z + angle / 2);
			// Thrust must run after the rotation so that thrustDirection follows the new heading.
			other.gameObject.GetComponent<Ship> ().Thrust ();

			// Instantiate copies the ship after it was rotated, so the copy's model is set again
			// below. The copy's Start runs later and sets its velocity and model from startSpeed,
			// so startSpeed is given the copy's heading at the ship's speed.
			GameObject splitShip = (GameObject)Instantiate (other.gameObject, other.transform.position, Quaternion.identity);
			// The copy is renamed so that name checks for "Ship" still match it.
			splitShip.name = "Ship";
			splitShip.gameObject.GetComponent<Ship> ().modelsTransform.rotation = Quaternion.Euler (angles.x, angles.y, angles.z - angle / 2);
			splitShip.gameObject.GetComponent<Ship> ().Thrust ();
			splitShip.gameObject.GetComponent<Ship> ().startSpeed = splitShip.gameObject.GetComponent<Ship> ().thrustDirection * splitShip.gameObject.GetComponent<Ship> ().movespeed.magnitude;
				
			Instantiate (deathAnimation, transform.position, Quaternion.identity);
			Destroy (gameObject);
			
			if (GameObject.Find ("FreePlayCamera")) {
				GameObject.Find ("FreePlayCamera").GetComponent<FreePlayScore> ().Multiply ();
			}
		}
	}
}
