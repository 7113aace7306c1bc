using UnityEngine;
using UnityEngine.SceneManagement;
public class Player1 : MonoBehaviour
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
        mainCamera = Camera.main;
        rigid = GetComponent<Rigidbody2D>();
        gameManager = FindObjectOfType<GameManagerScript>();
        x = transform.position.x;
        y = transform.position.y;
        z = transform.position.z;
        basexSpeed = .2f;
        baseySpeed = .1f;
        xSpeed = basexSpeed;
        ySpeed = baseySpeed;
        slowTime = 0;
        downAccel = .01f;
        upAccel = .05f;
        originalOrientation = transform.rotation;
    }
    void Update(){
        //If the game is paused, do not process this script
        if (!gameManager.GetPaused()){
            GetInput();
            //Prevent offscreen movement in y direction. If off bottom of screen, trigger death sequence
            if (!dead){
                // The horizontal limits follow a 16:9 width from orthographicSize.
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
                Instantiate(sfxNo);
                Instantiate(sfxWipeout);
                playSound = false;
            }
            //If dying, rotate one direction
            if (rotate){
                // Spins 20 degrees per frame while dying.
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
                // Slides in 0.1 per frame, so about 80 frames take it from -15 to -7, then control
                // returns.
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
            // Gravity lowers vertical speed by 0.01 each frame and holding up raises it by 0.05,
            // so the net climb is 0.04.
            ySpeed -= downAccel;
            ySpeed += Input.GetAxisRaw("Vertical") * upAccel;
        }
        //Set down speed if dead
        else{
            // While dead the player falls at the capped speed of -0.2.
            ySpeed = -.2f;
        }
        // During respawn position comes only from the slide-in, so input is ignored.
        if (!respawn){
            //Limit up and down speed
            if (ySpeed < -.2f)
            {
                ySpeed = -.2f;
            }
            else if (ySpeed > .2f){
                ySpeed = .2f;
            }
            //Rotate player based on downward speed
            if (!dead){
                transform.rotation = originalOrientation * Quaternion.Euler(0, 0, 15 * ySpeed);
            }
            //If player not slowed, move normally
            if (slowTime == 0)
            {
                x += xSpeed * Input.GetAxisRaw("Horizontal");
                y += ySpeed;
            }
            //If player slowed, cut lateral speed in half. Reduce slow timer
            else
            {
                // slowTime is never set above 0 here, so this branch is not reached as written.
                slowTime -= 1;
                x += xSpeed * Input.GetAxisRaw("Horizontal") / 2;
                y += ySpeed;
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D col){
        //If player hits enemy, kill player
        if (col.tag == "Obstacle"){
            // The int overload excludes 3, so only the three branches below can happen.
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
            // An obstacle hit kills without setting playSound, so only the ouch sound plays.
            dead = true;
            rotate = true;
        }
    }

    private void OnCollisionEnter2D(Collision2D col){
        //If two players collide, kill player
        if (col.gameObject.tag == "Player2"){
            print("hooh");
            dead = true;
            rotate = true;
        }
    }

    //Return true if player is dying
    public bool isDead(){
        return dead;
    }
}
