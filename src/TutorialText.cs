/*
 * Tutorial label that destroys itself at Start when the Tutorial_W1_L3 flag is 1, and otherwise
 * starts invisible. Once clearable it pulses in brightness, and once done it is destroyed when the
 * pulse dips below 0.1.
 */
using UnityEngine;

public class TutorialText : MonoBehaviour {

	private float alpha;
	public bool done;
	public bool clearable;

	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("Tutorial_W1_L3") == 1)
		{
			Destroy (gameObject);
			return;
		}
		renderer.material.color = Color.white * 0;
	}
	
	// Update is called once per frame
	void Update () {
		if(clearable)
		{
			// 0.5 plus sin/2 stays between 0 and 1 and repeats about every 1.57 seconds. If done
			// is set without clearable, alpha stays 0 and the label is removed at once.
			alpha = 0.5f + Mathf.Sin(Time.time * 4) / 2;
			renderer.material.color = Color.white * alpha;
		}

		if(done && alpha < 0.1f)
		{
			Destroy(gameObject);
		}
	}
}
