/*
 * Orbits this object around target in the XY plane at 30 degrees per second times speed, with ccw
 * choosing +1 or -1.
 */
using UnityEngine;

public class DarkMatterRotatingCube : MonoBehaviour
{
    public Transform target;
    public bool ccw;
    /// <summary>
    /// Set only in Start, so changing ccw later has no effect.
    /// </summary>
    float direction;
    public float speed = 1.0f;

    void Start()
    {
        if (ccw)
        {
            direction = 1.0f;
        }
        else
        {
            direction = -1.0f;
        }
    }

	void Update ()
    {
        if (target != null)
        {
            transform.RotateAround(target.position, Vector3.forward, 30 * Time.deltaTime * direction * speed);
        }
	}
}
