/*
 * Tints a plane by easing its material color each frame, normally toward transparent white, or
 * toward opaque black once FadeToBlack restarts it from transparent black.
 */
using UnityEngine;


public class EndGameFadePlane : MonoBehaviour
{
	private bool fadingToBlack;

	private Color transparent = new Color(1f, 1f, 1f, 0);

	void Update()
	{
		if (fadingToBlack)
		{
			renderer.material.color = Color.Lerp(renderer.material.color, Color.black, Time.deltaTime);
		}
		else
		{
			// Eases toward transparent white, so a white flash fades out without greying.
			renderer.material.color = Color.Lerp(renderer.material.color, transparent, 4 * Time.deltaTime);
		}
	}
	
	public void FadeToBlack()
	{
		renderer.material.color = new Color(0, 0, 0, 0);
		fadingToBlack = true;
	}

	public void FlashWhite()
	{
		renderer.material.color = Color.white;
	}
}
