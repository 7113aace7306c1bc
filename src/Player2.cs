using UnityEngine;
using UnityEngine.SceneManagement;

public class Player2 : MonoBehaviour
{
    //Movement attributes
    private Rigidbody2D rigid;
    private float x;
    private float y;
    private float z;
    private float basexSpeed;
    private float baseySpeed;
    private float xSpeed;
    private float ySpeed;
    private float downAccel;
    private float upAccel;
    private int slowTime;

    //Dead and respawning variables
    private Camera mainCamera;
    private bool rotate;
    private bool dead = false;
    private bool respawn;
    private bool playSound;
    private float timer;
    private Quaternion originalOrientation;
    private GameManagerScript gameManager;

    //Sound prefabs
    public GameObject sfxWipeout;
    public GameObject sfxYay;
    public GameObject sfxNo;
    public GameObject sfxOuch1;
    public GameObject sfxOuch2;
    public GameObject sfxOuch3;

    void Start()
    {
        //Instantiate variables
        gameManager = FindObjectOfType<GameManagerScript>();
        mainCamera = Camera.main;
        downAccel = .01f;
        upAccel = .05f;
        rigid = GetComponent<Rigidbody2D>();
        // Player 2 always starts at (0, 1, 0), unlike Player1, which starts where it is placed.
        x = 0;
        y = 1;
        z = 0;
        xSpeed = .2f;
        ySpeed = .1f;
        basexSpeed = .2f;
        baseySpeed = .1f;
        slowTime = 0;
        originalOrientation = transform.rotation;
    }

    void Update(){
        //If the game is paused, do not process this script
        if (!gameManager.GetPaused()){
            GetInput();
            //Prevent offscreen movement in y direction. If off bottom of screen, trigger death sequence
            if (!dead){
                // Same bounds and 16:9 width rule as Player1.
                if (y >= mainCamera.orthographicSize + 1){
                    y = mainCamera.orthographicSize + 1;
                }
                if (x <= -(mainCamera.orthographicSize / 9 * 16) + 1){
                    x = -(mainCamera.orthographicSize / 9 * 16) + 1;
                }
                else if (x >= mainCamera.orthographicSize / 9 * 16 - 3){
                    x = mainCamera.orthographicSize / 9 * 16 - 3;
                }
                if (y <= -3){
                    playSound = true;
                    timer = 3;
                    rotate = true;
                    dead = true;
                }
            }
            //Death Sound
            if (playSound){
                // The order is the reverse of Player1; both sounds start in the same frame.
                Instantiate(sfxWipeout);
                Instantiate(sfxNo);
                playSound = false;
            }
            //If dying, rotate one direction
            if (rotate){
                transform.Rotate(new Vector3(0, 0, 20));
            }
            //If off bottom of screen, player respawns on left side of screen by setting x to out of view
            if (y <= -mainCamera.orthographicSize - 3){
                y = Random.Range(-1, 5);
                x = -15;
                respawn = true;
            }
            //Slide player back into screen
            if (respawn){
                rotate = false;
                transform.rotation = originalOrientation;
                // The slide from -15 to -7 at 0.1 per frame takes about 80 frames.
                if (x < -7)
                {
                    x += .1f;
                }
                else{
                    respawn = false;
                    dead = false;
                }
            }
            transform.position = new Vector3(x, y, z);
        }
    }

    void FixedUpdate(){
        
    }

    //Movement functions
    void GetInput(){
        //Work for gravity if player is alive
        if (!dead){
            // The net climb while holding up is 0.04 per frame; it uses the Vertical2 axis.
            ySpeed -= downAccel;
            ySpeed += Input.GetAxisRaw("Vertical2") * upAccel;
        }
        //Set down speed if dead
        else{
            ySpeed = -.2f;
        }
        // Input is ignored while sliding back in.
        if (!respawn){
            //Limit up and down speed
            if (ySpeed < -.2f)
            {
                ySpeed = -.2f;
            }
            else if (ySpeed > .2f){
                ySpeed = .2f;
            }
            //If player not slowed, move normally
            if (slowTime == 0)
            {
                x += xSpeed * Input.GetAxisRaw("Horizontal2");
                y += ySpeed;
            }
            //If player slowed, cut lateral speed in half. Reduce slow timer
            else
            {
                // Not reached as written, since slowTime stays at 0.
                slowTime -= 1;
                x += xSpeed * Input.GetAxisRaw("Horizontal2") / 2;
                y += ySpeed;
            }
            //Rotate player based on downward speed
            if (!dead){
                transform.rotation = originalOrientation * Quaternion.Euler(0, 0, 15 * ySpeed);
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D col){
        //If player hits enemy, kill player
        if (col.tag == "Obstacle"){
            // Picks 0 to 2, so exactly one ouch sound plays.
            int rand = Random.Range(0, 3);
            if (rand == 0)
            {
                Instantiate(sfxOuch1);
            }
            else if (rand == 1)
            {
                Instantiate(sfxOuch2);
            }
            else if (rand == 2)
            {
                Instantiate(sfxOuch3);
            }
            dead = true;
            rotate = true;
        }
    }

    private void OnCollisionEnter2D(Collision2D col){
        //If two players collide, kill player
        if (col.gameObject.tag == "Player1"){
            print("poop");
            dead = true;
            rotate = true;
        }
    }
    
    //Return true if player is dying
    public bool isDead(){
        return dead;
    }
}
