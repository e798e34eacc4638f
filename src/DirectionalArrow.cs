using UnityEngine;

/// <summary>
/// Empty component; it has no behaviour.
/// </summary>
public class DirectionalArrow : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
	
	}
}
