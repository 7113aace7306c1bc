/*
 * Drives one spawned unit. On start it copies the type last recorded by VirusSpawnScript and sets
 * its animation, health, attack and speed from that type. While the game is unpaused it steps
 * toward the other side every 40 frames and stops to hit an opposing unit it overlaps. On death it
 * leaves a particle and a resetter that lets stopped units move again. The tag picks the side:
 * virus moves right, any other tag moves left.
 */
using UnityEngine;

public class VirusScript : MonoBehaviour
{
    private float x;
    private float y;
    private float z;
    private float speed;
    private int frameCount;
    private int oldFrameCount;
    private int health;
    private int attack;
    private int virusType;
    private bool moving;

    public GameObject resetter;
    public GameObject particle;
    public GameObject sfxAttack;
    private GameObject enemy;

    public RuntimeAnimatorController virus;
    public RuntimeAnimatorController bot;
    public RuntimeAnimatorController pasta;
    public RuntimeAnimatorController spam;
    public RuntimeAnimatorController horse;
    private Animator anim;
    private GameManagerScript gameManager;
    private VirusSpawnScript spawnScript;

    // Start is called before the first frame update
    void Start()
    {
        //Instantiate variables
        anim = GetComponent<Animator>();
        gameManager = FindObjectOfType<GameManagerScript>();
        spawnScript = FindObjectOfType<VirusSpawnScript>();
        // The type is read when this Start runs, not at creation, so the unit takes whatever
        // VirusSpawnScript has recorded at that moment.
        virusType = spawnScript.GetVirusType();
        //Assign each type a specific attack value, animation, and health value
        if (virusType == 0)
        {
            anim.runtimeAnimatorController = virus;
            health = 5;
            attack = 1;
            speed = .75f;
        }
        else if (virusType == 1)
        {
            anim.runtimeAnimatorController = bot;
            health = 20;
            attack = 1;
            speed = .2f;
        }
        else if (virusType == 2)
        {
            anim.runtimeAnimatorController = pasta;
            health = 1;
            attack = 10;
            speed = .5f;
        }
        else if (virusType == 3)
        {
            anim.runtimeAnimatorController = spam;
            health = 10;
            attack = 1;
            speed = .5f;
        }
        else if (virusType == 4)
        {
            anim.runtimeAnimatorController = horse;
            // This health is never reduced, because TakeDamage skips type 4.
            health = 100;
            attack = 0;
            speed = .5f;
        }
        //Randomize collider size
        float randX = Random.Range(.1f, 1.1f);
        // Only the width is random, from 0.1 to 1.1, which changes how soon overlaps with other
        // units begin.
        this.GetComponent<BoxCollider2D>().size = new Vector2(randX, 1.28f);
        oldFrameCount = Time.frameCount;
        x = transform.position.x;
        y = transform.position.y;
        z = transform.position.z;
        moving = true;
    }

    // Update is called once per frame
    void Update()
    {
        if(!gameManager.GetPaused())
        {
            //If gameobject does not have health, destroy and create death particle and resetter which gives the first virus the ability to move again
            frameCount = Time.frameCount;
            // Destroy takes effect at the end of the frame, so the transform is still usable for
            // the two Instantiate calls and the position write below.
            if (health <= 0)
            {
                Destroy(this.gameObject);

                Instantiate(resetter, this.transform.position, this.transform.rotation);
                Instantiate(particle, this.transform.position, this.transform.rotation);
            }
            // Movement is stepwise: once 40 frames have passed since the last step or hit, x
            // changes by speed. That is 0.75 units for type 0 and 0.2 for a bot.
            if (moving)
            {
                //Every 40 frames, move towards player
                if (frameCount >= oldFrameCount + 40)
                {
                    if (this.tag == "virus")
                    {
                        x += speed;
                    }
                    else
                    {
                        x -= speed;
                    }
                    oldFrameCount = frameCount;
                }
            }
            transform.position = new Vector3(x, y, z);
        }
    }

    /// <summary>
    /// Runs on each physics step while overlapping, so an attacker keeps dealing its attack value
    /// for as long as it touches its target.
    /// </summary>
    private void OnTriggerStay2D(Collider2D col)
    {
        //If collider is enemy, can deal damage
        if ((col.tag == "virus2" && this.tag == "virus") || (col.tag == "virus" && this.tag == "virus2") || (col.tag == "Player1" && this.tag == "virus2") || (col.tag == "Player2" && this.tag == "virus"))
        {
            //Horses cannot deal damage
            if (virusType != 4)
            {
                // Only unit colliders take damage here; a player collider passes the side test
                // above but matches neither branch.
                if (col.tag == "virus")
                {
                    if(col.gameObject.GetComponent<VirusScript>().GetVirusType() != 4)
                    {
                        moving = false;
                        col.gameObject.GetComponent<VirusScript>().TakeDamage(attack);
                        // Resetting the step counter makes the unit wait a full 40 frames after
                        // its last hit before it can advance.
                        oldFrameCount = frameCount;
                        enemy = col.gameObject;
                    }
                }
                else if (col.tag == "virus2")
                {
                    if (col.gameObject.GetComponent<VirusScript>().GetVirusType() != 4)
                    {
                        moving = false;
                        col.gameObject.GetComponent<VirusScript>().TakeDamage(attack);
                        oldFrameCount = frameCount;
                        enemy = col.gameObject;
                    }
                }
            }
        }
        //Resume moving when a resetter is touched
        else if (col.tag == "resetter")
        {
            // A resetter lives half a second, so only units touching it in that time start moving
            // again.
            moving = true;
        }
    }

    //Function for taking damage
    public void TakeDamage(int _damage)
    {
        //horses can NEVER die
        if (virusType != 4)
        {
            health -= _damage;
        }
        // The attack sound plays even when a horse takes no damage.
        Instantiate(sfxAttack);
    }

    //Returns the attack value
    public int Attack()
    {
        return attack;
    }

    //Returns the virus type
    public int GetVirusType()
    {
        return virusType;
    }
}
