/*
 * Registers its planet with StellarBodies on the first frame that the planet or its first
 * crumbling fragment is visible. After that, it passes the planet to DestroyBody once neither is
 * visible.
 */
using UnityEngine;

public class PlanetAdd : MonoBehaviour {

	bool added;

	void Update () 
	{
		if (CheckVisibility(gameObject) && !added)
		{
			StellarBodies.Instance.BodiesInScene.Add(gameObject);
			added = true;
		}

		if (!CheckVisibility(gameObject) && added)
		{
			StellarBodies.Instance.DestroyBody(gameObject.transform);
		}
	}

	private bool CheckVisibility(GameObject g)
	{
		if (g.renderer && g.renderer.isVisible)
		{
			return true;
		}
		else if (g.transform.FindChild("CrumblingPlanet/Fragment1") && g.transform.FindChild("CrumblingPlanet/Fragment1").renderer.isVisible)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
}
