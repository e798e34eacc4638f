/*
 * Draws a particle trail ahead of a ship. Simulate copies the ship's position, velocity and
 * front/back layer, then restarts the effect. For the first second each FixedUpdate runs four Move
 * steps so the trail races ahead. After that it moves once per tick while emission drops. When
 * EndSimulation has been called or there is no planet, it stops and removes itself after the
 * particle duration.
 */
using UnityEngine;

public class PathPrediction : MonoBehaviour {

    Vector3 movespeed;
    ParticleSystem pSystem;
    public Transform currentPlanet;
    float simTime = 1;

    float speedMod = 0.6f;
    bool dead;
    float deathTime;

    bool inFront;

    void Awake()
    {
        pSystem = transform.GetComponent<ParticleSystem>();
        movespeed = new Vector3(4, 4, 0);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Planet")
        {
            // Each entry into a planet trigger flips the trail between the front layer (z = -10)
            // and the back layer (z = 10).
            inFront = !inFront;
        }
    }

    public void Simulate(Transform t)
    {
        movespeed = t.GetComponent<Ship>().MoveSpeed;
        transform.position = t.position;
        inFront = t.GetComponent<Ship>().inFront;
        simTime = 0;
        pSystem.Play();
    }

    void FixedUpdate()
    {

        //Move2D to centre of scene. Otherwise it'll be off to the side, never retuning to its designated layer.
        if (inFront)
        {
            // Translating by the difference snaps z to the layer depth and leaves x and y
            // unchanged.
            transform.Translate(new Vector3(transform.position.x, transform.position.y, -10) - transform.position);
        }
        else
        {
            transform.Translate(new Vector3(transform.position.x, transform.position.y, 10) - transform.position);
        }
        

        // Inside FixedUpdate, Time.deltaTime is the fixed step, so this phase lasts about one
        // second of physics ticks.
        if (simTime < 1)
        {
            Update4();
            simTime += Time.deltaTime;



        }
        else if (!dead && currentPlanet != null)
        {
            Move();
            // Cutting emission by 100 each tick thins the trail as the slower phase goes on.
            pSystem.emissionRate -= 100;
        }
        else
        {
            pSystem.Stop();
            Destroy(gameObject, pSystem.duration);
        }
    }


    void Update4()
    {
        //Move2D to centre of scene. Otherwise it'll be off to the side, never retuning to its designated layer.
        if (inFront)
        {
            transform.Translate(new Vector3(transform.position.x, transform.position.y, -10) - transform.position);
        }
        else
        {
            transform.Translate(new Vector3(transform.position.x, transform.position.y, 10) - transform.position);
        }

        for (int i = 0; i < 4; i++)
        {
            if (currentPlanet != null)
            {
                Move();
            }
        }
    }

    void Move()
    {

        // The planet's pull from StellarBodies is subtracted from the velocity on every step.
        movespeed -= StellarBodies.Instance.CalculateMoveSpeedAroundBody(transform, currentPlanet);
        Vector3 vectToPl = Vector3.right * (currentPlanet.position.x - transform.position.x) + Vector3.up * (currentPlanet.position.y - transform.position.y);

        // More than 5 units from the planet in the x-y plane, velocity is damped by 1% per step.
        if (vectToPl.magnitude > 5)
        {
            movespeed *= 0.99f;
        }


        transform.Translate(movespeed * Time.deltaTime * speedMod);
        // speedMod rises from 0.6 to a cap of 0.9. With 0.02 s steps it gains 0.01 per step and
        // reaches the cap after 30 steps.
        speedMod += Time.deltaTime * 0.5f;
        speedMod = Mathf.Clamp(speedMod, 0, 0.9f);
    }

    public void EndSimulation()
    {
        dead = true;
    }
}
