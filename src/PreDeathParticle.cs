/*
 * A short-lived spike that spins and keeps growing taller. For half a second it widens toward a
 * random width, then narrows back to zero width, and it is destroyed after one second.
 */
using UnityEngine;

public class PreDeathParticle : MonoBehaviour {

    float tick;
    Vector3 expandedScale = new Vector3(2, 60, 1);
    Vector3 insetScale = new Vector3(0, 60, 1);
    /// <summary>
    /// Set once in Start, giving each particle its own spin direction and speed.
    /// </summary>
    float randomRotate;

    void Start()
    {
        randomRotate = Random.Range(-1.0f, 1.0f);
        expandedScale.x = Random.Range(0.5f, 3.0f);
        transform.localScale = insetScale;
    }

	void Update ()
    {
        tick += Time.deltaTime;
        transform.Rotate(Vector3.forward * 180 * Time.deltaTime * randomRotate);
        // Height grows by the random width × 100 per second, so wider spikes also shoot up faster.
        transform.localScale += Vector3.up * Time.deltaTime * expandedScale.x * 100;

        if (tick < 0.5f)
        {
            // The lerp factor is tick itself, so the easing speeds up as time passes. The same
            // holds for the second half, using tick - 0.5.
            transform.localScale = Vector3.Lerp(transform.localScale, expandedScale, tick);

        }

        if (tick >= 0.5f)
        {
            transform.localScale = Vector3.Lerp(transform.localScale, insetScale, tick - 0.5f);
        }

        if (tick >= 1)
        {
            Destroy(this.gameObject);
        }
	}
}
