/*
 * Scene-wide registry of Planet-tagged objects, reached through the static Instance set in Awake.
 * It answers nearest-body queries and computes the per-step pull that orbiting objects subtract
 * from their velocity. It also drops bodies from the list and manages glow particle systems
 * parented to the bodies ships currently orbit. Only bodies tagged Planet when Awake runs are
 * listed.
 */
using UnityEngine;
using System.Collections.Generic;

public class StellarBodies : MonoBehaviour {

    /// <summary>
    /// Each Awake overwrites this, so with several instances the last one to wake is used.
    /// </summary>
    public static StellarBodies Instance { get; private set; }
    public ParticleSystem planetGlow;
    public ParticleSystem deathAnimation;

    public List<GameObject> BodiesInScene = new List<GameObject>();

    /// <summary>
    /// The child name UpdateGlows searches for; Unity names instantiated copies with a "(Clone)"
    /// suffix.
    /// </summary>
    private string GLOW_NAME = "CurrentPlanet(Clone)";

	// Use this for initialization
	void Awake()
    {
        Instance = this;
        BodiesInScene.AddRange(GameObject.FindGameObjectsWithTag("Planet"));
    }
    /// <summary>
    /// Removes the body from the list before destroying it, so later queries skip it.
    /// </summary>
    public void DestroyBody(Transform stellarBody)
    {
        Instantiate(deathAnimation, stellarBody.position, Quaternion.identity);
        BodiesInScene.Remove(stellarBody.gameObject);
        Destroy(stellarBody.gameObject);
    }

    /// <summary>
    /// Drops the body from all queries without destroying it.
    /// </summary>
    public void RemoveBody(Transform stellarBody)
    {
        BodiesInScene.Remove(stellarBody.gameObject);
    }

    public void AddGlow(Transform stellarBody)
    {
        // The glow becomes a child centred on the body, so it follows the body.
        ParticleSystem particle = (ParticleSystem)Instantiate(planetGlow);
        particle.transform.parent = stellarBody;
        particle.transform.localPosition = Vector3.zero;
    }

    public void UpdateGlows()
    {
        foreach (GameObject stellarBody in BodiesInScene)
        {
            //get rid of glow
            while (stellarBody.transform.FindChild(GLOW_NAME) != null)
            {
                ParticleSystem toDie = stellarBody.transform.FindChild(GLOW_NAME).particleSystem;
                // Unparenting is required for the loop to end: Destroy is deferred, so without it
                // FindChild would keep returning the same glow.
                toDie.transform.parent = null;
                toDie.Stop();
                // The 3 second delay lets particles already emitted fade out after Stop.
                Destroy(toDie.gameObject, 3);
            }

            //add glow for all ships matching planets
            foreach (GameObject ship in GameObject.FindGameObjectsWithTag("Ship"))
            {
                // A body orbited by two ships gets two glows.
                if (ship.GetComponent<Ship>().currentPlanet == stellarBody.transform)
                {
                    AddGlow(stellarBody.transform);
                }
            }
        }
    }

    /// <summary>
    /// Pull toward whichever listed body is nearest.
    /// </summary>
    public Vector3 CalculateMoveSpeed(Transform affectedBody)
	{
        Transform stellarBody = ClosestBody(affectedBody);
		return CalculateMoveSpeedAroundBody(affectedBody, stellarBody);
	}

	public Vector3 CalculateMoveSpeedAroundBody(Transform affectedBody, Transform stellarBody)
	{
        //bug check
        if (!stellarBody || !affectedBody)
        {
            // The bool check on Unity objects also treats destroyed transforms as missing, giving
            // no pull.
            return Vector3.zero;
        }

		//get angle
		float angleofbody;

        angleofbody = Mathf.Atan2(affectedBody.position.y - stellarBody.position.y, affectedBody.position.x - stellarBody.position.x);
		// Returns a vector of length 0.2 pointing away from the body, which callers subtract. For
		// example, an object directly right of the body gives angle 0 and (0.2, 0, 0).
		return new Vector3(Mathf.Cos(angleofbody) / 5, Mathf.Sin (angleofbody) / 5, 0);
	}

	public Transform ClosestBody (Transform affectedBody)
	{
        // With an empty list, the loop never runs and null is returned.
        float shortestDist = 10000000f;
		Transform closestBody = null;
		foreach (GameObject stellarBody in BodiesInScene)
		{
			Transform stellTran = stellarBody.transform;
			float thisDistance = Vector3.Distance(affectedBody.position, stellTran.position);
			// Strict less-than keeps the earlier listed body on exact ties.
			if (thisDistance < shortestDist)
			{
				shortestDist = thisDistance;
				closestBody = stellTran;
			}
		}
		return closestBody;
	}

    /// <summary>
    /// Returns the body nearest affectedBody among those whose x lies strictly between the two x
    /// values, or targetBody when none does. For example, with affected at x 0, target at x 10 and
    /// bodies at 4 and 12, only the one at 4 qualifies.
    /// </summary>
    public Transform ClosestBodyBetween(Transform affectedBody, Transform targetBody)
    {
        Transform closestBody = targetBody;
        List<GameObject> bodies = new List<GameObject>();

        //find bodies between
        foreach (GameObject stellarBody in BodiesInScene)
        {
            if ((stellarBody.transform.position.x > affectedBody.transform.position.x && stellarBody.transform.position.x < targetBody.transform.position.x) || (stellarBody.transform.position.x < affectedBody.transform.position.x && stellarBody.transform.position.x > targetBody.transform.position.x))
            {
                bodies.Add(stellarBody);
            }
        }

        //find closest body
        float shortestDist = 10000000f;
        foreach (GameObject stellarBody in bodies)
        {
            Transform stellTran = stellarBody.transform;
            float thisDistance = Vector3.Distance(affectedBody.position, stellTran.position);
            if (thisDistance < shortestDist)
            {
                shortestDist = thisDistance;
                closestBody = stellTran;
            }
        }
        return closestBody;
    }
}
