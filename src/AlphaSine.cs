/*
 * Pulses the material's color and alpha between 0 and 1 while flashing is set; otherwise both stay
 * at zero.
 */
using UnityEngine;


public class AlphaSine : MonoBehaviour
{
	private float alpha;
	public bool flashing;

	void Update()
	{
		if (flashing)
		{
			alpha = 0.5f + Mathf.Sin(Time.time * 5) / 2;
		}
		else
		{
			alpha = 0;
		}

		renderer.material.color = Color.white * alpha;
	}
}
