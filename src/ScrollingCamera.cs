/*
 * Scrolls the camera right at speed units per second and moves two background images at half that
 * speed for parallax. When an image is off screen and behind the other, it jumps ahead of the
 * camera by its width plus 30 and takes the next material in a repeating cycle.
 */
using System.Collections.Generic;
using UnityEngine;

public class ScrollingCamera : MonoBehaviour
{
	GameObject bg;
	GameObject bgPart1;
	GameObject bgPart2;
	
	public float speed = 4;
	private int bgIndex;

	public List<Material> backgroundMaterials = new List<Material>();

	


	void Start()
	{
		bg = GameObject.Find("BackGround");
		bgPart1 = bg.transform.FindChild("Part1/Image").gameObject;
		bgPart2 = bg.transform.FindChild("Part2/Image").gameObject;
	}

	void Update()
	{
		// Holds everything still for the first 0.1 seconds after the level loads.
		if (Time.timeSinceLevelLoad < 0.1f)
		{
			return;
		}

		transform.position = new Vector3(transform.position.x + Time.deltaTime * speed, transform.position.y, transform.position.z);
		bgPart1.transform.position = new Vector3(bgPart1.transform.position.x + Time.deltaTime * speed / 2, transform.position.y, 100);
		bgPart2.transform.position = new Vector3(bgPart2.transform.position.x + Time.deltaTime * speed / 2, transform.position.y, 100);


		GameObject recycledPart;

		if (!bgPart1.renderer.isVisible && bgPart1.transform.position.x < bgPart2.transform.position.x)
		{
			recycledPart = bgPart1;
		}
		else if (!bgPart2.renderer.isVisible && bgPart2.transform.position.x < bgPart1.transform.position.x)
		{
			recycledPart = bgPart2;
		}
		else
		{
			recycledPart = null;
		}
		
		
		if (recycledPart != null)
		{
			recycledPart.renderer.material = backgroundMaterials[bgIndex];
			recycledPart.transform.position = new Vector3(transform.position.x + recycledPart.renderer.bounds.size.x + 30, 0, 100);
			
			bgIndex++;
			// The index wraps, so with 3 materials it runs 0, 1, 2, 0.
			if (bgIndex > backgroundMaterials.Count - 1)
			{
				bgIndex = 0;
			}
		}
	}
}
