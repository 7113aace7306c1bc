/*
 * Spawns one website each time a countdown runs out while the game is unpaused, and shortens the
 * gap after each spawn. With a 1-in-8 chance it also spawns an obstacle alongside the website.
 */
using UnityEngine;

public class spawnWeb : MonoBehaviour
{
    private float maxDelay = 1.0f;
    private float timer = 1.0f;
    
    public GameObject website, obstacle;
    
    private GameManagerScript gameManager;
    
// Start is called before the first frame update
    void Start()
    {
        gameManager = FindObjectOfType<GameManagerScript>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!gameManager.GetPaused())
        {
            if (timer > 0)
            {
                timer -= Time.deltaTime;
            } else
            {
                Instantiate(website);
                timer = maxDelay;
                // The gap shrinks by 0.1 s per spawn (1.0, 0.9, 0.8 and so on) until it is no
                // longer above 0.5.
                if (maxDelay > 0.5)
                {
                    maxDelay -= 0.1f;
                }

                int pick = Random.Range(0, 8);

                if (pick == 0)
                {
                    Instantiate(obstacle);
                }
            }
        }
    }
}
