/*
 * Times how long any ship has this planet as its current one. After explodeTime seconds, the
 * planet leaves StellarBodies and plays its crumble animation and sound. A second later it frees
 * its particle systems and destroys itself.
 */
using UnityEngine;

public class ExplodingPlanet : MonoBehaviour
{
    public float explodeTime = 5f;

    float timer;
    bool ticking;
    bool exploding;
    float explodingTime;

    void Update()
    {
        GameObject[] ships = GameObject.FindGameObjectsWithTag("Ship"); //in case the ship prefab loads next frame rather than immediately after Instantiate call

        // ticking is true if at least one ship is on this planet. The timer is never reset, so
        // time on separate visits adds up.
        ticking = false;
        foreach (GameObject ship in ships)
        {
            ticking = ship != null && ship.GetComponent<Ship>().currentPlanet == transform;
            if (ticking) break;
        }

        if (ticking)
        {
            timer += Time.deltaTime;
            if (timer > explodeTime)
            {
                StellarBodies.Instance.RemoveBody(transform);
                if (!exploding)
                {
                    Explode();
                }
            }
        }

        if (exploding)
        {
            explodingTime += Time.deltaTime;
            if (explodingTime > 1)
            {
                // The particles are unparented and stopped so they fade out for one second after
                // the planet is gone.
                foreach (ParticleSystem p in gameObject.GetComponentsInChildren<ParticleSystem>())
                {
                    p.transform.parent = null;
                    p.Stop();
                    Destroy(p.gameObject, 1f);
                }
                Destroy(gameObject);
            }
        }
    }

    void Explode()
    {
        exploding = true;
        transform.FindChild("CrumblingPlanet").animation.CrossFade("explode");
        AudioController.Instance.PlaySound("Implode_Explode");
    }
}
