/*
 * Explodes any missile, matched by name, that enters this sun's trigger.
 */
using UnityEngine;

public class FinalBossSun : MonoBehaviour {

    void OnTriggerEnter(Collider other)
    {
        if (other.name.Contains("Missile"))
        {
            other.GetComponent<Missile>().Explode();
        }
    }
}
