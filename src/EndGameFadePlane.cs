using UnityEngine;


public class EndGameFadePlane : MonoBehaviour
{
	private Color fadeColor;
	private bool fadingToBlack;

	private Color transparent = new Color(1f, 1f, 1f, 0);

	void Update()
	{
		if (fadingToBlack)
		{
			// Lerp by deltaTime eases toward black over about a second; FadeToBlack starts it from
			// transparent black.
			renderer.material.color = Color.Lerp(renderer.material.color, Color.black, Time.deltaTime);
		}
		else
		{
			// fadeColor is never assigned, so its default value is the target this eases toward
			// after a white flash.
			renderer.material.color = Color.Lerp(renderer.material.color, fadeColor, 4 * Time.deltaTime);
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
