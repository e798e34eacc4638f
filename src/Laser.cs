/*
 * Runs a boss through states chosen in Update. In W4_L1 it first flies in until x passes 37. It
 * then repeatedly moves to the ship's height and fires a beam that grows and collapses. Once
 * health is spent, it charges left across the screen and wraps around. Missiles striking its body
 * cost health, and touching the sun triggers EndGame. If the ship passes the checkpoint between
 * shots, the boss retreats. After EndGame, a six second timer ends the level.
 */
using UnityEngine;

public class Laser: MonoBehaviour
{
    GameObject ship;

    GameObject laser;
    GameObject model;
    GameObject beamSpawner;

    Vector3 intendedPos;
    Animation animation;
    Vector3 intendedScale;

    float aimLerp = 2.5f;

    float chargeTimer;

    /// <summary>
    /// The beam's y scale travels between originalYScale and maxYScale, lerping toward whichever
    /// value intendedScale holds.
    /// </summary>
    float maxYScale = 1.0f;
    float originalYScale = 0.01f;

    float scaleLerp = 4.0f;

    /// <summary>
    /// In Update, escaping takes priority over entering, and entering over aiming and charging.
    /// firing splits aiming from the beam's grow and collapse.
    /// </summary>
    bool firing = false;
    bool escaping = false;
    bool entering = false;

    bool charging = false;
    bool chargePhase = false;

    /// <summary>
    /// Each missile hit on the body subtracts one. At zero or below, the next finished shot starts
    /// the charge.
    /// </summary>
    int health = 2;

    float collisionScale = 0.4f; //actual scale of the laser at which fired laser becomes lethal to ship

    float chargeSpeed = 40f;

    bool dead = false;

    float deathTimer;

    bool particleStart;
    public GameObject deathParticles;

    /// <summary>
    /// Looked up only in W4_L1. The debug shortcut uses its presence to tell it is in that scene.
    /// </summary>
    EndGameFadePlane endGameFade;

    void Start()
    {
        animation = transform.FindChild("BossModel/Boss").GetComponent<Animation>();

        ship = GameObject.Find("Ship");
        beamSpawner = transform.FindChild("LaserBeamSpawner").gameObject;
        laser = transform.FindChild("LaserEnemy").gameObject;
        model = transform.FindChild("BossModel/Boss").gameObject;

        // The beam starts collapsed with its collider off, so nothing can be hit before the first
        // shot.
        laser.collider.enabled = false;

        laser.transform.localScale = new Vector3(laser.transform.localScale.x, originalYScale, laser.transform.localScale.z);

        // The first aim point keeps the boss's own x and z but takes the ship's height.
        intendedPos = new Vector3(transform.position.x, GameObject.Find("Ship").transform.position.y, transform.position.z);

        if (Application.loadedLevelName == "W4_L1")
        {
            endGameFade = GameObject.Find("EndGameFadePlane").GetComponent<EndGameFadePlane>();
        }

        // Only W4_L1 opens with the entrance run.
        entering = Application.loadedLevelName == "W4_L1";
    }

    void OnTriggerEnter(Collider other)
    {
        // Only missiles lying wholly left of this object's own collider bounds take this path.
        // They are destroyed without costing health.
        if (other.name.Contains("Missile") && !CheckIfParentCollided(other.transform))
        {
            other.GetComponent<Missile>().Explode(); //destroy missile if hits head
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (CheckIfParentCollided(other.transform))
        {
            if (other.name.Contains("Missile"))
            {
                other.GetComponent<Missile>().Explode();

                // Explode turns the missile's collider off, so a missile takes one hit however many
                // steps run before it is gone.
                health--;

                foreach(MaterialFlash2 materialFlash in transform.GetComponentsInChildren<MaterialFlash2>())
                {
                    materialFlash.Flash();
                }
                AudioController.Instance.PlaySound("BossGrunt");
                animation.CrossFade("hit");
                animation.CrossFadeQueued("idle");
            }
            if(other.name.Contains("Sun") && dead == false)
            {
                EndGame();
            }
        }
    }

    /// <summary>
    /// True when this collider's left edge is left of the other's right edge. Boss bounds from x 5
    /// to 9 and a missile from 3 to 4 give 5 &lt; 4, which is false.
    /// </summary>
    bool CheckIfParentCollided(Transform other)
    {
        //prevent projectile from pronging it's parent boss
        return (collider.bounds.center.x - collider.bounds.extents.x < other.collider.bounds.center.x + other.collider.bounds.extents.x);
    }

    void Update()
    {
        // A developer's shortcut to the boss's death, for debug builds and W4_L1 only, and once.
        if (Debug.isDebugBuild && Input.GetKeyDown(KeyCode.A) && dead == false && endGameFade != null)
        {
            EndGame();
        }

        if (dead == false)
        {
            if (GameObject.Find("Checkpoint") != null && GameObject.Find("Ship") != null)
            {
                // Once the ship is right of the Checkpoint and no shot is in progress, the boss
                // retreats for good and its beam object is destroyed.
                if (GameObject.Find("Checkpoint").transform.position.x < GameObject.Find("Ship").transform.position.x && !firing)
                {
                    escaping = true;
                    Destroy(laser);
                }
            }

            if (escaping)
            {
                beamSpawner.GetComponent<LaserBeamSpawner>().laserIsOn = false;

                // The retreat turns the boss slowly toward 180 degrees about y while it drifts
                // right at 2 units per second.
                transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(0, 180, 0), 0.1f * Time.deltaTime);
                transform.position = new Vector3(transform.position.x + Time.deltaTime * 2, transform.position.y, transform.position.z);
            }
            else if (entering)
            {
                beamSpawner.GetComponent<LaserBeamSpawner>().laserIsOn = false;

                transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(0, 0, 0), 0.5f * Time.deltaTime);
                // The entrance moves right at 14 units per second. Past x = 37, aiming starts at
                // the ship's current height.
                transform.position = new Vector3(transform.position.x + Time.deltaTime * 14, transform.position.y, transform.position.z);
                if (transform.position.x > 37.0f)
                {
                    entering = false;
                    if (GameObject.Find("Ship") != null)
                    {
                        intendedPos = new Vector3(transform.position.x, GameObject.Find("Ship").transform.position.y,
                                                                                    transform.position.z);
                    }
                }
            }
            else
            {
                beamSpawner.GetComponent<LaserBeamSpawner>().laserIsOn = true;

                if (!chargePhase)
                {
                    if (!firing)
                    {
                        // The lerp factor is aimLerp * deltaTime, so at 60 fps each frame closes
                        // about 4% of the gap. The shot starts once the boss is within 1 unit.
                        transform.position = Vector3.Lerp(transform.position, intendedPos, aimLerp * Time.deltaTime);

                        if (Vector3.Distance(transform.position, intendedPos) < 1.0f)
                        {
                            firing = true;
                            intendedScale = new Vector3(laser.transform.localScale.x, maxYScale, laser.transform.localScale.z);
                            AudioController.Instance.PlaySound("laser");
                        }
                    }
                    else
                    {
                        laser.transform.localScale = Vector3.Lerp(laser.transform.localScale, intendedScale, scaleLerp * Time.deltaTime);
                        // The collider is on only above collisionScale, so the thin start and end
                        // of each shot do no harm.
                        if (laser.transform.localScale.y > collisionScale)
                        {
                            laser.collider.enabled = true;
                        }
                        else
                        {
                            laser.collider.enabled = false;
                        }

                        // A lerp only approaches its target, so 0.01 margins decide when the beam
                        // has peaked and when it has collapsed. Peaking sends the target back to
                        // originalYScale.
                        if (laser.transform.localScale.y >= maxYScale - 0.01f)
                        {
                            intendedScale = new Vector3(laser.transform.localScale.x, originalYScale, laser.transform.localScale.z);
                        }
                        if (laser.transform.localScale.y <= originalYScale + 0.01f)
                        {
                            firing = false;
                            // The next aim point is the ship's current height, kept while no ship
                            // is left. Health is checked only at the end of a shot.
                            if (GameObject.Find("Ship") != null)
                            {
                                intendedPos = new Vector3(transform.position.x, GameObject.Find("Ship").transform.position.y,
                                                                                    transform.position.z);
                            }

                            if (health <= 0)
                            {
                                chargePhase = true;
                            }
                        }
                    }
                }

                if (chargePhase)
                {
                    chargeTimer += Time.deltaTime;

                    // After a one second wind-up, the boss moves left at chargeSpeed. Below x =
                    // -100 it reappears at x = 150, level with the ship, and charges again.
                    if (chargeTimer > 1)
                    {
                        transform.position = new Vector3(transform.position.x - (Time.deltaTime * chargeSpeed), transform.position.y, transform.position.z);

                        if (transform.position.x < -100)
                        {
                            transform.position = new Vector3(150, ship.transform.position.y, transform.position.z);
                        }
                    }
                }
            }
        }
        else
        {
            // Six seconds after EndGame, the ship is destroyed and LevelEnd is broadcast. The
            // screen fades to black, shaking stops, death particles spawn at BossModel and the
            // boss removes itself.
            deathTimer += Time.deltaTime;
            if (deathTimer > 6)
            {
                Destroy(ship);
                Camera.mainCamera.gameObject.BroadcastMessage("LevelEnd");

                endGameFade.FadeToBlack();

                Camera.main.GetComponent<CameraShake>().StopShake();

                Instantiate(deathParticles, transform.FindChild("BossModel").transform.position, Quaternion.identity);

                Destroy(gameObject);
            }
        }
    }

    /// <summary>
    /// Starts the boss's death: the beam spawner and charging particles go, and the grunt,
    /// explosion, shake and white flash begin. StellarBodies is left with EndGameBody as its only
    /// body. The Sun is unparented before SolarSystem is destroyed so it survives, and its enemy
    /// collider is removed. Setting dead stops the state machine and starts the death timer.
    /// </summary>
    private void EndGame()
    {
        Destroy(beamSpawner);

        transform.GetComponentInChildren<PreDeathParticleSpawner>().StartEffect();

        AudioController.Instance.PlaySound("BossGrunt");
        AudioController.Instance.PlaySound("BossExplode");

        Destroy(transform.FindChild("ChargingParticles").gameObject);

        Camera.main.GetComponent<CameraShake>().StartShake();

        endGameFade.FlashWhite();

        animation.CrossFade("death");

        foreach (MaterialFlash2 materialFlash in transform.GetComponentsInChildren<MaterialFlash2>())
        {
            materialFlash.DeathFlash();
        }

        StellarBodies.Instance.BodiesInScene = new System.Collections.Generic.List<GameObject>();
        StellarBodies.Instance.BodiesInScene.Add(GameObject.Find("EndGameBody"));

        GameObject solarSystem = GameObject.Find("SolarSystem");
        solarSystem.transform.FindChild("Sun").parent = null;
        Destroy(solarSystem);

        Destroy(GameObject.Find("Sun/SunEnemy").collider);
        SceneSwitcher.Instance.fadeValue = 1.0f;

        dead = true;
    }
}
