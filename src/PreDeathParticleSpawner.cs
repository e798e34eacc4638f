/*
 * Between StartEffect and StopEffect, this spawns the particle prefab every 0.1 s at this
 * position. Each one is turned 180° on y with a random z roll.
 */
using UnityEngine;

public class PreDeathParticleSpawner : MonoBehaviour {

    public GameObject particle;
    float tick;
    bool emitting;

	void Update ()
    {
        //Timer
        if (emitting)
        {
            tick += Time.deltaTime;

            if (tick > 0.1f)
            {
                // Keeping the remainder holds the rate at ten per second, and any leftover carries
                // into the next StartEffect.
                tick -= 0.1f;
                Spawn();
            }
        }
	}

    public void StartEffect()
    {
        emitting = true;
    }

    public void StopEffect()
    {
        emitting = false;
    }

    void Spawn()
    {
        Instantiate(particle, transform.position, Quaternion.Euler(new Vector3(0, 180, Random.Range(-180, 180))));
    }
}
