/*
 * Seeds three planets behind the spawn point. Timers then spawn planets and multiplier pickups at
 * its x, with y within 15 units. Each timed planet may bring an obstacle at the same spot, and the
 * obstacle chance rises 3 points per planet, up to 85. The first planet goes straight into
 * StellarBodies, and later ones register themselves through PlanetAdd.
 */
using UnityEngine;
using System.Collections.Generic;

public class Spawner : MonoBehaviour
{

	private float planetCooldown = 5;
	private float planetTimer;
	private int MAX_Y = 15;
	public GameObject planet;
	public List<Material> planetMaterials;

	private List<List<GameObject>> obstacleLists = new List<List<GameObject>>();	

	public List<GameObject> lowTierObstaclePrefabs;
	public List<GameObject> midTierObstaclePrefabs;
	public List<GameObject> topTierObstaclePrefabs;
	private int lastSpawnedTier;
	private float obstacleSpawnChance = 30;

	private float multiplierCooldown = 8;
	private float multiplierTimer;
	public GameObject multiplier;

	public GameObject explodingPlanet;
	private float explodingPlanetChance = 5;
	private float explodingSpawnChance = 10; 
	

	void Start()
	{
		SpawnPlanet(new Vector3(transform.position.x + UnityEngine.Random.Range(-35, -10), transform.position.y + Random.Range(-MAX_Y, MAX_Y + 1), transform.position.z));
		SpawnPlanet(new Vector3(transform.position.x + UnityEngine.Random.Range(-60, -40), transform.position.y + Random.Range(-MAX_Y, MAX_Y + 1), transform.position.z));
		SpawnPlanet(new Vector3(transform.position.x + UnityEngine.Random.Range(-80, -65), transform.position.y + Random.Range(-MAX_Y, MAX_Y + 1), transform.position.z));
		
		obstacleLists.Add(lowTierObstaclePrefabs);
		obstacleLists.Add(midTierObstaclePrefabs);
		obstacleLists.Add(topTierObstaclePrefabs);

	}

	void Update()
	{
		if (planetTimer > planetCooldown)
		{
			Vector3 tempPos = new Vector3(transform.position.x, transform.position.y + Random.Range(-MAX_Y, MAX_Y + 1), 0);
			SpawnPlanet(tempPos);

			// Restarting between -3.0 and 0 seconds makes the next planet come 5 to 8 seconds
			// later.
			planetTimer = Random.Range(-30, 1) / 10f;

			// The roll Range(1, 1000) / 10 yields 0.1 to 99.9. At the starting chance of 30, an
			// obstacle spawns when the roll exceeds 70, about 30 percent of the time.
			if (UnityEngine.Random.Range(1, 1000) / 10f > 100-obstacleSpawnChance)
			{
				int tierRoll = UnityEngine.Random.Range(1, 11);
				int tier;

				// A roll of 10 picks the top tier unless the previous obstacle was top tier, in
				// which case it falls to mid. Rolls of 7 to 9 give mid, and 1 to 6 give low.
				if (tierRoll == 10 && lastSpawnedTier != 2)
				{
					tier = 2;
				}
				else if (tierRoll > 6)
				{
					tier = 1;
				}
				else
				{
					tier = 0;
				}

				Instantiate(obstacleLists[tier][UnityEngine.Random.Range(0, obstacleLists[tier].Count)], tempPos, Quaternion.identity);
				lastSpawnedTier = tier;
			}

			obstacleSpawnChance += 3;
			obstacleSpawnChance = Mathf.Clamp(obstacleSpawnChance, 25, 85);

		}
		
		planetTimer += Time.deltaTime;


		if (multiplierTimer > multiplierCooldown && multiplier)
		{
			Vector3 tempPos = new Vector3(transform.position.x, transform.position.y + Random.Range(-MAX_Y, MAX_Y + 1), 0);
			Instantiate(multiplier, tempPos, Quaternion.identity);
			
			// The next multiplier comes 8 to 10 seconds later.
			multiplierTimer = Random.Range(-20, 1) / 10f;
		} 

		multiplierTimer += Time.deltaTime;

	}


	void SpawnPlanet(Vector3 position)
	{		
		GameObject temp;

		// With a chance of 5, the roll must beat 95, so about one planet in twenty explodes.
		if (UnityEngine.Random.Range(1, 1000) / 10f > 100 - explodingPlanetChance)
		{
			temp = (GameObject)Instantiate(explodingPlanet, position, Quaternion.identity);
		}
		else
		{
			temp = (GameObject)Instantiate(planet, position, Quaternion.identity);
			float t = UnityEngine.Random.Range(25, 50) / 10f;
			temp.transform.localScale = new Vector3(t, t, t);
			temp.renderer.material = planetMaterials[UnityEngine.Random.Range(0, planetMaterials.Count)];
		}


		if (StellarBodies.Instance.BodiesInScene.Count == 0)
		{
			StellarBodies.Instance.BodiesInScene.Add(temp);
		}
		else
		{
				temp.AddComponent("PlanetAdd");
		}
	}
}
