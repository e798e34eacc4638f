/*
 * Moves an enemy under the pull StellarBodies computes around its current planet. When the ship
 * has spent long enough on a different planet, the enemy retargets to a body between the two. A
 * dark matter column destroys the enemy and leaves a death animation behind.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    public GameObject ship;
    public Transform currentPlanet;
    
    public GameObject deathAnimation;

    Vector3 movespeed;
    public Vector3 startSpeed = Vector3.zero;
    bool phasing;
    float followTimer; //timer tracking how long since the last follow attempt
    float followCooldown = 10f;
    float phaseTimer;
    float phaseTime = 1;
    bool approaching;
    Transform destination;
    
    const float targetRadius = 5;
    const float TimeBetweenPathGenerations = 0.5f;

    void OnTriggerEnter(Collider other)
    {
        if (other.name == "DarkMatterColumn")
        {
            Instantiate(deathAnimation, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
    }

    void Start()
    {
        // A zero startSpeed counts as unset, so the default velocity (4, -4, 0) is used.
        if (startSpeed == Vector3.zero)
        {
            movespeed = new Vector3(4, -4, 0);
        }
        else
        {
            movespeed = startSpeed;
        }
        currentPlanet = StellarBodies.Instance.ClosestBody(transform);
        destination = currentPlanet;
    }

    void FixedUpdate()
    {
        Vector3 previousPosition = transform.position;
        bool previouslyApproaching = approaching;
        
        // followTimer only grows while the ship is on another planet, and it is not cleared when
        // the two match again.
        if (ship.GetComponent<Ship>().currentPlanet != currentPlanet)
        {
            followTimer += Time.deltaTime;
            if (followTimer > followCooldown)
            {
                destination = StellarBodies.Instance.ClosestBodyBetween(currentPlanet, ship.GetComponent<Ship>().currentPlanet);
                followTimer = 0;
            }
        }

        if (!phasing)
        {
            // Subtracting the body's pull each step makes movespeed accumulate like an orbital
            // velocity. While phasing, the pull is skipped and the velocity stays constant.
            movespeed -= StellarBodies.Instance.CalculateMoveSpeedAroundBody(transform, currentPlanet);
            transform.Translate(movespeed * Time.deltaTime);
        }
        else
        {
            transform.Translate(movespeed * Time.deltaTime);
        }

        // The distance to destination is compared before and after this step. currentPlanet
        // switches on the step where that distance stops shrinking, which is the closest pass.
        approaching = Vector3.Distance(previousPosition, destination.position) > Vector3.Distance(transform.position, destination.position);

        if (previouslyApproaching && !approaching && currentPlanet != destination)
        {
            currentPlanet = destination;
        }

        if (phasing)
        {
            phaseTimer += Time.deltaTime;
        }
        if (phaseTimer > phaseTime)
        {
            phaseTimer = 0;
            phasing = false;
        }
    }

    public Vector3 MoveSpeed
    {
        get { return movespeed; }
    }
}
