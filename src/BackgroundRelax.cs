/*
 * Scales the background with the log of the camera zoom, stretching x twice as much as z.
 */
using UnityEngine;


public class BackgroundRelax : MonoBehaviour
{

	void Update()
	{
		transform.localScale = new Vector3(Mathf.Log(Camera.main.orthographicSize) * 3.5f, 1, Mathf.Log(Camera.main.orthographicSize) * 1.75f);		
	}
}
