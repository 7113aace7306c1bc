/*
 * Drives one hazard that starts at x = 10 and weaves left on a sine path, standing still while the
 * game manager reports paused. Start picks one of four animator controllers at random, and the
 * troll pick also makes the hazard invincible. On a trigger contact, a hazard that is not
 * invincible removes itself and spawns a particle burst and a sound. Any hazard also removes
 * itself once it passes the left edge of the view.
 */
using UnityEngine;

public class obstacle : MonoBehaviour
{
    private bool collectible = true;
    
    private float x, y, tempY, z, xSpeed, amplitude, downAccel, ySpeed;
    private int points;
    private bool invincible;
    
    public Sprite anon, flame, shark, troll;
    
    private SpriteRenderer spRend;
    private Animator anim;
    public RuntimeAnimatorController anonAnim, flameAnim, sharkAnim, trollAnim;
    
    private Camera mainCamera;
    
    public GameObject particle, sfxObstacle;
    
    private GameManagerScript gameManager;

// Start is called before the first frame update
    void Start()
    {
        gameManager = FindObjectOfType<GameManagerScript>();
        
        mainCamera = Camera.main;
        spRend = GetComponent<SpriteRenderer>();
        anim = GetComponent<Animator>();
        
        // Start overwrites the position set by Instantiate, because Move rewrites the transform
        // every frame from these fields.
        x = 10.0f;
        // The integer overload excludes the maximum, so the base height is a whole number from -1
        // to 4.
        y = Random.Range(-1, 5);
        tempY = y;
        z = 0.0f;
        xSpeed = Random.Range(0.05f, 0.15f);
        amplitude = Random.Range(0.1f, 1.0f);
        points = Random.Range(10, 101);
        downAccel = 0.02f;
        ySpeed = 0.2f;

        int pick = Random.Range(0, 4);

        if (pick == 0)
        {
            anim.runtimeAnimatorController = anonAnim;
        }

        if (pick == 1)
        {
            anim.runtimeAnimatorController = flameAnim;
        }

        if (pick == 2)
        {
            anim.runtimeAnimatorController = sharkAnim;
        }

        if (pick == 3)
        {
            anim.runtimeAnimatorController = trollAnim;
        }

        // Pick 3 is the troll controller. An invincible hazard ignores every trigger contact and
        // keeps moving.
        if (pick == 3)
        {
            invincible = true;
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (!gameManager.GetPaused())
        {
            Move();
        }
    }

    void Move()
    {
        if (collectible)
        {
            x -= xSpeed;
            // The offset follows sin of x, so the bob's phase depends on position. At x = 10 it is
            // about -0.54 times the amplitude.
            tempY = y + Mathf.Sin(x) * amplitude;
            transform.position = new Vector3(x, tempY, z);
        }
        else
        {
            x -= xSpeed;
            ySpeed -= downAccel;
            y += ySpeed;
            transform.position = new Vector3(x, y, z);
        }

        if (y < -mainCamera.orthographicSize || x < -mainCamera.orthographicSize / 9f * 16f)
        {
            Destroy(gameObject);
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (!invincible)
        {
            Destroy(gameObject);
            // Destroy takes effect at the end of the frame, so transform.position can still be
            // read here to place the particle.
            Instantiate(particle, transform.position, transform.rotation);
            Instantiate(sfxObstacle);
        }
    }
}
