/*
 * Flash sets a brightness factor of 3, and Update eases it back toward 1 while tinting _Color
 * white times that factor.
 */
using UnityEngine;

public class MaterialFlash : MonoBehaviour
{
    private float flashFade = 0;

	void Update () 
	{	
		//lerp color to white
		if (flashFade > 1)
        {
            flashFade = Mathf.Lerp(flashFade, 1, 4 * Time.deltaTime);
            transform.renderer.material.SetColor("_Color", Color.white * flashFade);
		}
	}
    public void Flash()
    {
        flashFade = 3f;
    }
}
