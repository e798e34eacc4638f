/*
 * Scripted intro. Start finds the MidGround image, the boss model and the ship by name, and calls
 * StopLoop with 10. Each frame the black background overlay loses alpha and the ship moves right
 * at 3.75 units per second. A laser sound plays once when the ship passes x 60, and past x 70 the
 * menu scene is requested.
 */
using UnityEngine;

public class PrologCamera : MonoBehaviour {

    private GameObject boss;
    private GameObject ship;
    private GameObject fadingBG;
    private float fadeValue = 1.25f;

    private float fadeSpeed = 0.01f;
    private float shipSpeed = 3.75f;
    private bool playedSound;
    
	// Use this for initialization
	void Start () {
        fadingBG = GameObject.Find("MidGround").transform.FindChild("Image").gameObject;
        boss = GameObject.Find("BossModel");
        ship = GameObject.Find("Ship");
        
        AudioController.Instance.StopLoop(10);
	}
	
	// Update is called once per frame
	void Update () {
        // Alpha starts at 1.25 and drops by 0.01 per second, so it stays fully opaque for about 25
        // seconds before any fade shows.
        fadeValue -= Time.deltaTime * fadeSpeed;
        fadingBG.renderer.material.color = new Color(0, 0, 0, fadeValue);

        ship.transform.position = new Vector3(ship.transform.position.x + (shipSpeed * Time.deltaTime), ship.transform.position.y, ship.transform.position.z);

        if (ship.transform.position.x > 60 && !playedSound)
        {
            AudioController.Instance.PlaySound("laser");
            playedSound = true; 
        }

        if (ship.transform.position.x > 70)
        {
            SceneSwitcher.Instance.ChangeScenes("MenuScreen");
        }
	}
}
