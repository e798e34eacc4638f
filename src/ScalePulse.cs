using UnityEngine;

public class ScalePulse : MonoBehaviour {

    float randomTranslate;

	// Use this for initialization
	void Start ()
    {
        randomTranslate = Random.Range(-Mathf.PI, Mathf.PI);
	}
	
	// Update is called once per frame
	void Update ()
    {
        transform.localScale += transform.localScale * (Mathf.Sin(Time.time - randomTranslate) / 400);
	}
}
