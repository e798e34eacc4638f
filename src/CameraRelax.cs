/*
 * Eases the main camera's orthographic size toward a target that keeps the Ship in view, zooming
 * out ten times faster than in. With no Ship, it drifts to 30.
 */
using UnityEngine;


public class CameraRelax : MonoBehaviour
{
	private Transform player;
	private float aspect;
	private const float zoomOutTime = 0.3f;
	private const float zoomInTime = 3.00f;
	private float intendedSize;

	void Start()
	{
		aspect = Camera.main.aspect;
		player = GameObject.Find("Ship").transform;
		Camera.main.orthographicSize = 20;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (player != null)
		{
			float xDist, yDist;

			yDist = player.position.y - transform.position.y;
			xDist = player.position.x - transform.position.x;

			// Example: a ship 12 units up and 0 across gives max(17, 0) + 5 = 22, which lies
			// within the 20 to 30 clamp.
			intendedSize = Mathf.Clamp(Mathf.Max(Mathf.Abs(yDist) + 5, Mathf.Abs(xDist) / aspect) + 5, 20, 30);

			if (intendedSize > Camera.main.orthographicSize)
			{
				Camera.main.orthographicSize += (intendedSize - Camera.main.orthographicSize) * Time.deltaTime / zoomOutTime;
			}
			else
			{
				Camera.main.orthographicSize += (intendedSize - Camera.main.orthographicSize) * Time.deltaTime / zoomInTime;
			}

		}
		else
		{
			Camera.main.orthographicSize += (30 - Camera.main.orthographicSize) * Time.deltaTime / zoomInTime;
		}
	}
}
