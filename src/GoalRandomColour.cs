/*
 * Every two seconds picks a random target from seven colours. Each frame every channel moves
 * toward the target by its gap times deltaTime.
 */
using UnityEngine;
using System.Collections.Generic;

public class GoalRandomColour : MonoBehaviour {

    Color newColor = Color.white;
    Color intendedColor = Color.white;
    List<Color> colors = new List<Color>();
    float changeTime = 0;

    void Start()
    {
        colors.Add(Color.red);
        colors.Add(Color.cyan);
        colors.Add(Color.green);
        colors.Add(Color.magenta);
        colors.Add(Color.yellow);
        colors.Add(Color.blue);
        colors.Add(Color.white);
    }

    void Update()
    {
        // changeTime starts at 0, so a target is chosen on the first frame.
        if (changeTime < Time.time)
        {
            changeTime = Time.time + 2;
            intendedColor = colors[Random.Range(0, colors.Count)];
        }

        if (intendedColor.r != renderer.material.color.r)
        {
            // The gap is read from the material colour, which receives newColor at the end of each
            // frame.
            newColor.r = newColor.r + (intendedColor.r - renderer.material.color.r) * Time.deltaTime;
        }
        if (intendedColor.g != renderer.material.color.g)
        {
            newColor.g = newColor.g + (intendedColor.g - renderer.material.color.g) * Time.deltaTime;
        }
        if (intendedColor.b != renderer.material.color.b)
        {
            newColor.b = newColor.b + (intendedColor.b - renderer.material.color.b) * Time.deltaTime;
        }

        renderer.material.color = newColor;
    }
}
