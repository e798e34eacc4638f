/*
 * Flash sets the material to an over-bright colour with 1.4 red, and Update eases it back each
 * frame to the colour captured in Start. DeathFlash retargets the easing to white and slows it.
 */
using UnityEngine;

public class MaterialFlash2 : MonoBehaviour {
	private Color originalColor;
	private float lerpSpeed = 4;

	// Use this for initialization
	void Start () {
		originalColor = renderer.material.color;
	}

	// Update is called once per frame
	void Update () {
		
		// The blend fraction per frame is lerpSpeed times deltaTime; at 4 and 60 fps, about 7% of
		// the gap closes each frame.
		renderer.material.color = Color.Lerp(renderer.material.color, originalColor, lerpSpeed * Time.deltaTime);
	}
	
	public void Flash()
	{
		renderer.material.color = new Color (1.4f, 1f, 1f, 1f);
	}
	
	public void DeathFlash()
	{
		originalColor = Color.white;
		lerpSpeed = 0.1f;
	}
}
