/*
 * Tiles the texture once per 10 units of scale, then every frame scrolls the texture and spins the
 * object about y.
 */
using UnityEngine;

public class DarkMatterEssential : MonoBehaviour
{
    void Start()
    {
        renderer.material.mainTextureScale = new Vector2(transform.localScale.x / 10f, transform.localScale.y / 10f);
    }

    void Update()
    {
        renderer.material.mainTextureOffset += new Vector2(Time.deltaTime / 5f, Time.deltaTime / 3f);
        transform.Rotate(Vector3.up * 40f * Time.deltaTime);
    }
}
