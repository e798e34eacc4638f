/*
 * While laserIsOn is set and a sibling named LaserEnemy exists, this spawns a beam every 0.1 s at
 * that enemy. Each beam copies the enemy's width and depth, gets the enemy's height as its growth
 * target, and is destroyed after one second.
 */
using UnityEngine;

public class LaserBeamSpawner : MonoBehaviour {

    public bool laserIsOn;

    public GameObject beam;
    Transform laserEnemy;

    float tick;
    float fireEveryN = 0.1f;

    void Start()
    {
        // This is a sibling lookup through the parent. If no LaserEnemy is found, the reference
        // stays null and Update never fires.
        laserEnemy = transform.parent.FindChild("LaserEnemy");
    }

    void Update()
    {
        if (!laserIsOn)
        {
            return;
        }

        if (laserEnemy != null)
        {
            tick += Time.deltaTime;

            if (tick > fireEveryN)
            {
                NewBeam();
                // Subtracting instead of zeroing keeps the leftover time, so the average rate
                // stays at ten beams per second.
                tick -= fireEveryN;
            }
        }
    }

    void NewBeam()
    {
        GameObject newBeam = (GameObject)Instantiate(beam, transform.position, transform.rotation);
        newBeam.transform.parent = transform.parent;
        newBeam.transform.position = new Vector3(laserEnemy.transform.position.x, laserEnemy.transform.position.y, laserEnemy.transform.position.z - 5);
        // The y scale starts at zero, so each beam begins flat and LaserBeamArtScript grows it
        // toward intendedYScale.
        newBeam.transform.localScale = (laserEnemy.transform.localScale.x * Vector3.right) + (laserEnemy.transform.localScale.z * Vector3.forward);
        newBeam.transform.GetComponent<LaserBeamArtScript>().intendedYScale = laserEnemy.localScale.y;
        Destroy(newBeam, 1);
    }
}
