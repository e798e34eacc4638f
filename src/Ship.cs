/*
 * Player ship, moved in FixedUpdate in one of two modes chosen each step. While not phasing, it is
 * pulled toward currentPlanet and orbits it, switching to a nearer body once that body is clearly
 * closer. While phasing (Space or any touch held, and canPhase true), it flies straight along the
 * model's nose at a fixed speed, plays a looping jet sound and spawns a PathPrediction every half
 * second. Planet triggers flip its depth, and hazards call Die. StellarBodies.Instance supplies
 * the bodies, the pull and the glows.
 */
using UnityEngine;

public class Ship : MonoBehaviour {	
	public AudioClip jetThrust;
	private AudioSource nowPlaying;
	private bool fadeOut;
	private float maxVolume;

	public bool paused;

    public GameObject PathPrefab;
    public GameObject deathAnimation;
    public Transform currentPlanet;

    /// <summary>
    /// World velocity before speedMod scaling; GravitySwitch and ShipSplit also overwrite it
    /// directly.
    /// </summary>
    public Vector3 movespeed;
    public Vector3 startSpeed = Vector3.zero;
    public float shipIntendedRotation;
	/// <summary>
	/// Unit vector along the model's nose, set by Thrust from the model's z angle; it is the flight
	/// direction while phasing.
	/// </summary>
	public Vector3 thrustDirection = Vector3.zero;
	
	private float rotationSpeedDamping = 0.08f;
	
	private ParticleSystem jet;

	private const float TimeBetweenPathGenerations = 0.5f;
    public float thrustSpeedMod = 1f;
    /// <summary>
    /// Scale on orbit movement: set to 0.6 while phasing, then ramped up to 0.9 afterwards.
    /// </summary>
    public float speedMod;

    private float oldRotationSpeed;
    public float reversed = 1;
    private Vector3 oldPosition;
    private float oldTouches;
	
	private float pathCoolDown = 0.5f;
	/// <summary>
	/// Seconds since the last release path; a new release path is only made once this exceeds
	/// pathCoolDown.
	/// </summary>
	private float pathTimer;
    private bool checkpointReached;
    public bool canPhase = true;
	public bool phasing;
	private bool oldPhase;

	/// <summary>
	/// Flipped on each planet trigger entry; it decides whether the ship is held at z -10.5 or z
	/// 9.5.
	/// </summary>
	public bool inFront { get; private set; }

    private PathPrediction currentPath;
	
	/// <summary>
	/// Phasing time accumulator that schedules a path every TimeBetweenPathGenerations seconds.
	/// </summary>
	private float newPathTimeOut = 0;

	public Transform modelsTransform;

	void OnTriggerEnter(Collider other)
	{
		if (other.tag.Contains("Planet"))
		{
			inFront = !inFront;
			
			// The sum of |x| and |y| is a cheap speed measure. Below 12, each planet crossing adds
			// 2 along the current direction: for example, (3, 4) sums to 7, gains (1.2, 1.6) and
			// becomes (4.2, 5.6). A zero velocity gains nothing.
			float velocityMagnitude = Mathf.Abs(movespeed.x) + Mathf.Abs(movespeed.y);
			if(velocityMagnitude < 12)
			{
				movespeed += movespeed.normalized * 2f;	
			}
		}
		
		if(other.name == "DarkMatterColumn" || other.name.Contains("Enemy"))
		{
			Die();
		}
	}

    // Use this for initialization
    void Start()
    {
        // SFXSliderValue defaults to 100, giving maxVolume 1.0; a saved 40 gives 0.4.
        maxVolume = 1 * PlayerPrefs.GetInt("SFXSliderValue", 100) / 100.0f;
        nowPlaying = transform.GetComponent<AudioSource>();
        nowPlaying.clip = jetThrust;
        nowPlaying.loop = true;
        nowPlaying.Stop();
		
        // The model child must be named 2DShip and must have a Jet child holding a ParticleSystem.
        modelsTransform = transform.FindChild("2DShip");
		jet = transform.FindChild("2DShip").FindChild ("Jet").gameObject.GetComponent<ParticleSystem>();
        jet.Stop();
        
		inFront = false;
        
		// A zero startSpeed leaves the ship at rest; ShipSplit sets startSpeed on its copies so
		// they keep moving.
		if (startSpeed == Vector3.zero)
        {
            movespeed = new Vector3(0, 0, 0);
        }
		
        else
        {
            movespeed = startSpeed;
        }
        
        // The starting planet gets a glow at once; later planet changes redraw glows through
        // UpdateGlows.
        currentPlanet = StellarBodies.Instance.ClosestBody(transform);

        StellarBodies.Instance.AddGlow(currentPlanet);

        // The minus 90 is needed because the model's nose points along +y rather than +x; the model
        // is turned to the negated angle, as FixedUpdate turns it.
        shipIntendedRotation = (Mathf.Atan2(movespeed.y, movespeed.x) * Mathf.Rad2Deg) - 90;
        modelsTransform.eulerAngles = new Vector3(0, 180, -shipIntendedRotation);
    }
	
	public Vector3 MoveSpeed 
	{ get { return movespeed; } }

    void FixedUpdate()
    {
        if (paused) return;

		//unity doens't provide a volume slider for audioclips, so the audioSource is ramped down manually
		if (fadeOut) {
			// Volume drops at 2 per second, so from 1 the jet goes silent in half a second. Volume
			// is then restored to maxVolume for the next play.
			nowPlaying.volume -= 2 * Time.deltaTime;
			
			if (nowPlaying.volume <= 0) {
				nowPlaying.Stop ();
				nowPlaying.volume = maxVolume;
			}

		}

        // Once the ship's x reaches the Checkpoint object's x, this stays true; Die uses it to
        // choose a checkpoint restart.
        if (GameObject.Find("Checkpoint") != null && !checkpointReached)
        {
            checkpointReached = gameObject.transform.position.x >= GameObject.Find("Checkpoint").transform.position.x;
        }

        if (inFront)
        {
            // Translating by the offset to the target point snaps z to -10.5 and keeps x and y.
            this.gameObject.transform.Translate(new Vector3(transform.position.x, transform.position.y, -10.5f) - transform.position, Space.World);
        }

        else
        {
            this.gameObject.transform.Translate(new Vector3(transform.position.x, transform.position.y, 9.5f) - transform.position, Space.World); 
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneSwitcher.Instance.ChangeScenes(Application.loadedLevelName);
        }
		
         // Phasing is held input gated by canPhase, which PhaseKill toggles.
         phasing = (Input.GetKey(KeyCode.Space) || Input.touchCount > 0) && canPhase;
		
		if (phasing)
			jet.Emit((int)(1000f * Time.deltaTime));
       
		shipIntendedRotation = (Mathf.Atan2(movespeed.y, movespeed.x) * Mathf.Rad2Deg) - 90;
       	 // LerpAngle closes 8% of the shortest angular gap each step, so the turn wraps correctly
       	 // across 0/360.
       	 modelsTransform.eulerAngles = new Vector3(0, 180, Mathf.LerpAngle(modelsTransform.eulerAngles.z, -(shipIntendedRotation), rotationSpeedDamping));
       
        if (!phasing)
        {
            reversed = 1;
            // Calling Thrust on every orbiting step keeps thrustDirection matched to the current
            // nose, ready for the moment phasing starts.
            Thrust();

            //reassign planet if there is an error
            if (currentPlanet == null)
            {
                ChangePlanets();
            }

            //check to release current planet for new planet
            else if (Vector3.Distance(transform.position, currentPlanet.position) > Vector3.Distance(transform.position, StellarBodies.Instance.ClosestBody(transform).position) * 1.3f)
            {
                ChangePlanets();
            }

            // This pull is a fixed 0.2 per step toward the body, whatever the distance.
            movespeed -= StellarBodies.Instance.CalculateMoveSpeedAroundBody(transform, currentPlanet);
            
            //07-24-14 Diagonal Velocity Bug Fix.  Must be run before we move the ship otherwise distance will never be met and we won't snap ship to planet
            Vector3 distVect = Vector3.right * (currentPlanet.position.x - transform.position.x) + Vector3.up * (currentPlanet.position.y - transform.position.y);

            // Beyond 5 units from the body in the xy plane, velocity is damped by 1% per step.
            if (distVect.magnitude >  5)
            {
                movespeed *= 0.99f;
            }
			
            transform.Translate(this.movespeed * Time.deltaTime * speedMod, Space.World);
            
            // Rises 0.5 per second from the 0.6 left by phasing, capped at 0.9.
            speedMod += Time.deltaTime * 0.5f;
            speedMod = Mathf.Clamp(speedMod, 0.0f, 0.9f);
        }
        
        else
        {
			// Restarts the jet at full volume if it is silent or still fading from an earlier
			// release.
			if (!nowPlaying.isPlaying || fadeOut) {
				nowPlaying.Play();
				fadeOut = false;
				nowPlaying.volume = maxVolume;
			}

            // Speed while phasing is 10 times thrustSpeedMod along the nose. This Translate uses
            // Unity's default Space.Self, so the move is in the root's local axes.
            movespeed = thrustDirection.normalized * 10 * thrustSpeedMod;
            speedMod = 0.6f;
            transform.Translate(this.movespeed * Time.deltaTime);

            //reassign planet if there is an error
            if (currentPlanet != StellarBodies.Instance.ClosestBody(transform))
            {
                ChangePlanets();
            }

            newPathTimeOut += Time.deltaTime;
            if (newPathTimeOut >= TimeBetweenPathGenerations)
            {
                CreateNewPath();
                // Subtracting instead of zeroing keeps the leftover time, so paths stay on a
                // steady 0.5 second rhythm.
                newPathTimeOut -= TimeBetweenPathGenerations;
            }
        }
		
		// On the step phasing ends, the jet starts fading. If more than pathCoolDown has passed, a
		// path is made and immediately told to end its simulation.
		if (!phasing && oldPhase) {
			fadeOut = true;
			if(pathTimer > pathCoolDown)
			{
				CreateNewPath();
				currentPath.EndSimulation();	
				pathTimer = 0;
			}
		}
		
		oldPhase = phasing;
		oldTouches = Input.touchCount;
        pathTimer += Time.deltaTime;
    }
    /// <summary>
    /// Only when exactly one Ship-tagged object exists does this reload the level (from the
    /// checkpoint if reached) or, in FreePlay, send FreePlayEnd to the main camera. Otherwise just
    /// this ship is destroyed. The count still includes this ship, because Destroy takes effect
    /// after the frame.
    /// </summary>
    public void Die()
    {
		phasing = false;
		
		int shipCount = GameObject.FindGameObjectsWithTag("Ship").Length;
		if(shipCount == 1)
		{
			
			if (Application.loadedLevelName != "FreePlay")
			{
				if (checkpointReached)
				{
					SceneSwitcher.Instance.ChangeScenes(Application.loadedLevelName, true);
				}

				else
				{
					SceneSwitcher.Instance.ChangeScenes(Application.loadedLevelName);
				}
			}

			else
			{
				Camera.mainCamera.BroadcastMessage("FreePlayEnd");
			}
		}
		
		Instantiate (deathAnimation, transform.position, Quaternion.identity);
		Destroy (gameObject);
    }
	
	/// <summary>
	/// Converts the model's z angle into the unit vector (sin, cos): z 0 gives (0, 1) and z 90
	/// gives (1, 0).
	/// </summary>
	public void Thrust()
	{
		thrustDirection = Vector3.right * Mathf.Sin(modelsTransform.eulerAngles.z * Mathf.Deg2Rad) + Vector3.up * Mathf.Cos(modelsTransform.eulerAngles.z * Mathf.Deg2Rad);
	}

    /// <summary>
    /// Retargets to the nearest body, starts a new predicted path and redraws every planet's glow.
    /// </summary>
    private void ChangePlanets()
    {
        currentPlanet = StellarBodies.Instance.ClosestBody(transform);
        CreateNewPath();
        StellarBodies.Instance.UpdateGlows();
    }

    /// <summary>
    /// Ends the previous prediction, then spawns a PathPrediction at the ship and gives it the
    /// current planet and the ship's transform to simulate from.
    /// </summary>
    private void CreateNewPath()
    {
        if (currentPath != null)
        {
            currentPath.EndSimulation();
        }

        GameObject path = (GameObject)Instantiate(PathPrefab, transform.position, Quaternion.identity);
        currentPath = path.GetComponent<PathPrediction>();
        currentPath.currentPlanet = currentPlanet;
        currentPath.Simulate(transform);
    }
}
