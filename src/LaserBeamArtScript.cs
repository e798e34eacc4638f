/*
 * Animates one spawned laser segment. Each frame it slides back along its local z, grows toward a
 * target scale that is 1.3 times its start width and depth with height intendedYScale, keeps
 * stretching upward, and fades toward fadeColour.
 */
using UnityEngine;

public class LaserBeamArtScript : MonoBehaviour {
    public Color fadeColour;
    public float intendedYScale;
    Vector3 intendedScale;
    float colorLerpSpeed = 4;
    float yLerpSpeed = 6;
    float extraYscaling = 0.3f;
	
    void Start()
    {
        // intendedYScale has to be set before this runs. The spawner assigns it straight after
        // Instantiate, which is before Start.
        intendedScale = (transform.localScale.x * Vector3.right) + (transform.localScale.z * Vector3.forward) + (Vector3.up * intendedYScale);
    }

	void Update ()
    {
        //Move the beam
        transform.Translate(Vector3.back * Time.deltaTime * 5);
        transform.localScale = Vector3.Lerp(transform.localScale, intendedScale * 1.3f, Time.deltaTime  * yLerpSpeed );
        transform.localScale += Vector3.up * Time.deltaTime * extraYscaling;

        renderer.material.color = Color.Lerp(renderer.material.color, fadeColour, colorLerpSpeed * Time.deltaTime);
	}
}
