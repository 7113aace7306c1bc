/*
 * Drives one website pickup that starts at x = 10 and weaves left on a sine path while
 * collectible, and freezes while the game manager reports paused. Every trigger contact while
 * collectible plays a collect sound. If the collider is the Surfer or Doppel and that player is
 * alive, the pickup scores for that side, swaps to a random good or bad sprite and bursts
 * particles. It then stops being collectible and follows a rising-then-falling arc until Update
 * destroys it below the view or past the left edge.
 */
using UnityEngine;

public class websiteSc : MonoBehaviour
{
    private bool collectible = true;
    
    private float x, y, tempY, z, xSpeed, amplitude, downAccel, ySpeed;
    private int points;
    
    public Sprite neutral, good1, good2, good3, good4, good5, good6, good7, good8, bad1, bad2, bad3, bad4, bad5, bad6, bad7;
    
    private SpriteRenderer spRend;
    
    public GameObject particle, sfxCollect, sfxYes;
    
    private Camera camera;
    
    private UIManager uiManager;
    private GameManagerScript gameManager;
    private Player1 player1Script;
    private Player2 player2Script;
    
    // Start is called before the first frame update
    void Start()
    {
        spRend = GetComponent<SpriteRenderer>();
        uiManager = FindObjectOfType<UIManager>();
        gameManager = FindObjectOfType<GameManagerScript>();
        player1Script = FindObjectOfType<Player1>();
        player2Script = FindObjectOfType<Player2>();
        x = 10.0f;
        // This whole number from -1 to 4 is the wave's centre line. It stays fixed until the
        // website is collected.
        y = Random.Range(-1, 5);
        tempY = y;
        z = 0.0f;
        xSpeed = Random.Range(0.05f, 0.1f);
        amplitude = Random.Range(0.1f, 2.0f);
        points = Random.Range(10, 101);
        downAccel = 0.02f;
        ySpeed = 0.2f;
        camera = Camera.main;
    }

    // Update is called once per frame
    void Update()
    {
        if (!gameManager.GetPaused())
        {
            Move();
            
            // While collectible, y holds the fixed centre line, so only the left-edge test can
            // trigger; once collected, y falls and the bottom test applies.
            if (y < -camera.orthographicSize || x < -camera.orthographicSize / 9f * 16f)
            {
                Destroy(gameObject);
            }
        }
    }

    void Move()
    {
        if (collectible)
        {
            x -= xSpeed;
            // The height follows sin of x, so the phase depends on position. At x = 10 the offset
            // is about -0.54 times the amplitude.
            tempY = y + Mathf.Sin(x) * amplitude;
            transform.position = new Vector3(x, tempY, z);
        }
        else
        {
            x -= xSpeed;
            // ySpeed starts at 0.2 and loses 0.02 per frame. The website rises about 0.9 units
            // over nine frames, then falls faster every frame.
            ySpeed -= downAccel;
            y += ySpeed;
            transform.position = new Vector3(x, y, z);
        }

    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        // Clearing collectible in a scoring branch makes later contacts do nothing. A contact with
        // any other tag still plays the sounds and leaves the website collectible.
        if (collectible)
        {

            // Values run from 0 to 4, so sfxYes plays on one contact in five.
            int pick = Random.Range(0, 5);

            if (pick == 0)
            {
                Instantiate(sfxYes);
            }
            
            // The pitch is set on the referenced sfxCollect object before it is cloned, so each
            // new clone starts at pitch 1.0.
            sfxCollect.GetComponent<AudioSource>().pitch = 1.0f;
            Instantiate(sfxCollect);
            
            if (col.tag == "Surfer")
            {
                // A dead player scores nothing, and the website stays collectible and keeps
                // weaving.
                if (!player1Script.isDead())
                {
                    collectible = false;
                    // Copying the drawn height into y starts the falling arc where the website was
                    // shown, with no jump back to the centre line.
                    y = tempY;
                    uiManager.IncrementPoints(1, 10);
                    
                    
                    // Values run from 1 to 8, one for each good sprite.
                    int randomGood = Random.Range(1, 9);
                    

                    switch (randomGood)
                    {
                        case 1:
                            spRend.sprite = good1;
                            break;
                        case 2:
                            spRend.sprite = good2;
                            break;
                        case 3:
                            spRend.sprite = good3;
                            break;
                        case 4:
                            spRend.sprite = good4;
                            break;
                        case 5:
                            spRend.sprite = good5;
                            break;
                        case 6:
                            spRend.sprite = good6;
                            break;
                        case 7:
                            spRend.sprite = good7;
                            break;
                        case 8:
                            spRend.sprite = good8;
                            break;
                        default:
                            spRend.sprite = good1;
                            break;
                    }
                    
                    Instantiate(particle, transform.position, transform.rotation);
                }
            }
            
            if (col.tag == "Doppel")
            {
                if (!player2Script.isDead())
                {
                    collectible = false;
                    y = tempY;
                    spRend.sprite = bad1;
                    uiManager.IncrementPoints(2, 10);
            
                    // Values run from 1 to 7, one for each bad sprite.
                    int randomBad = Random.Range(1, 8);
                    
                    switch (randomBad)
                    {
                        case 1:
                            spRend.sprite = bad1;
                            break;
                        case 2:
                            spRend.sprite = bad2;
                            break;
                        case 3:
                            spRend.sprite = bad3;
                            break;
                        case 4:
                            spRend.sprite = bad4;
                            break;
                        case 5:
                            spRend.sprite = bad5;
                            break;
                        case 6:
                            spRend.sprite = bad6;
                            break;
                        case 7:
                            spRend.sprite = bad7;
                            break;
                        default:
                            spRend.sprite = bad3;
                            break;
                    }
                    
                    Instantiate(particle, transform.position, transform.rotation);
                }
            }
        }
    }
}
