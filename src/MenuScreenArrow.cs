/*
 * Holds only a screen number for other scripts to read.
 */
using UnityEngine;

public class MenuScreenArrow : MonoBehaviour {
	
	public int screen;
}
