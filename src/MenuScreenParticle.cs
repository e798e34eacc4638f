/*
 * Menu particle that orbits the nearest stellar body, which Start picks through
 * StellarBodies.Instance. Each frame, Move pulls its velocity toward that body and translates it.
 * Entering a Planet trigger flips whether the particle is held at z -10 or z 10.
 */
using UnityEngine;

public class MenuScreenParticle : MonoBehaviour
{
    private Vector3 movespeed;
    private ParticleSystem pSystem;
    private bool dead;
    private float deathTime;
    private bool inFront;
	
    public Transform currentPlanet;
    private float simTime = 1f;

	private float speedMod = 0.6f;
	
	void Awake() 
    {
        pSystem = transform.GetComponent<ParticleSystem>();
        movespeed = new Vector3(4, 4, 0);
    }

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Planet")
		{
			inFront = !inFront;
		}
	}

    void Start()
    {
        currentPlanet = StellarBodies.Instance.ClosestBody(transform);
    }

    void Update()
    {
        if (inFront)
        {
            // Translating by the offset to the target point snaps z to -10 and leaves x and y
            // unchanged.
            this.gameObject.transform.Translate(new Vector3(transform.position.x, transform.position.y, -10.0f) - transform.position, Space.World);
        }

        else
        {
            this.gameObject.transform.Translate(new Vector3(transform.position.x, transform.position.y, 10.0f) - transform.position, Space.World); 
        }

        Move();
    }
	
	void Move()	
	{
		// Subtracting the body's outward direction, scaled to length 0.2, accelerates the particle
		// toward the body each frame.
		movespeed -= StellarBodies.Instance.CalculateMoveSpeedAroundBody(transform, currentPlanet);
		transform.Translate(movespeed * Time.deltaTime * speedMod, Space.World);

		// speedMod rises 0.5 per second from 0.6 and is capped at 0.9, so movement starts slower
		// and then settles.
		speedMod += Time.deltaTime * 0.5f;
		speedMod = Mathf.Clamp(speedMod, 0.0f, 0.9f);
	}
}
