/*
 * Scrolls a background layer left by a per-frame step chosen by its tag, with back layers slower
 * than front ones, and jumps it back to the right once it has scrolled past the left edge.
 */
using UnityEngine;

public class BackgroundScript : MonoBehaviour
{
    private float x, y, z, speed;
    private Camera mainCamera;
// Start is called before the first frame update
    void Start()
    {
        speed = Random.Range(0.1f, 0.4f);

        x = transform.position.x;
        y = transform.position.y;
        z = transform.position.z;
        mainCamera = Camera.main;
    }

    // Update is called once per frame
    void Update()
    {
        if (tag == "BackWave")
        {
            x -= 0.05f;
        }
        else if (tag == "MidWave")
        {
            x -= 0.1f;
        }
        else if (tag == "FrontWave")
        {
            x -= 0.15f;
        }
        else
        {
            x -= 0.05f;
        }

        // orthographicSize / 9 * 16 is the half-width of a 16:9 view. At size 5 that is about
        // 8.89, so x wraps once it drops below about -18.49 and restarts at about 18.49.
        if (x + 9.6f < -(mainCamera.orthographicSize / 9f * 16f))
        {
            x = mainCamera.orthographicSize / 9f * 16f + 9.6f;
        }
        
        transform.position = new Vector3(x, y, z);
    }
}
