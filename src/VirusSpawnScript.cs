/*
 * Lets both players buy units with tokens. Each unpaused frame it recomputes a left spawn point at
 * Email and a right one at Fire. Each point is raised by a random offset from -0.5 to 0.75, and
 * then the buy buttons are checked. A successful buy spends tokens through UIManager, creates that
 * side's prefab and records the type in lastSpawn. Each new VirusScript reads lastSpawn in its
 * Start to pick its stats.
 */
using UnityEngine;

public class VirusSpawnScript : MonoBehaviour
{
    private float xLeft;
    private float xRight;
    private float yLeft;
    private float yRight;
    private float zLeft;
    private float zRight;
    public GameObject Virus;
    public GameObject Virus2;
    public Transform Email;
    public Transform Fire;
    private UIManager uiManager;
    private Vector3 leftSpawn;
    private Vector3 rightSpawn;
    private GameManagerScript gameManager;
    private int lastSpawn;
    public GameObject sfx;
    // Start is called before the first frame update
    void Start(){
        uiManager = FindObjectOfType<UIManager>();
        gameManager = FindObjectOfType<GameManagerScript>();
    }

    // Update is called once per frame
    void Update(){
        if (!gameManager.GetPaused())
        {
            xLeft = Email.position.x;
            // The offset is drawn every frame, so a unit takes the height rolled on the frame it
            // is bought.
            yLeft = Email.position.y + Random.Range(-.5f, .75f);
            zLeft = Email.position.z;
            xRight = Fire.position.x;
            yRight = Fire.position.y + Random.Range(-.5f, .75f);
            zRight = Fire.position.z;
            leftSpawn = new Vector3(xLeft, yLeft, zLeft);
            rightSpawn = new Vector3(xRight, yRight, zRight);
            // GetInput runs after the spawn points are set, so a purchase uses this frame's
            // positions.
            GetInput();
        }
    }

    /// <summary>
    /// The buttons form one else-if chain, so at most one unit is bought per frame. A pressed
    /// button earlier in the chain blocks any later one, including the other player's, even when
    /// the earlier buy fails for lack of tokens.
    /// </summary>
    void GetInput(){
        //When player presses button, instantiate a virus if they have the points. Subtract points from spending player
        if (Input.GetButtonDown("Virus")){
            // Prices are virus 50, bot 150, pasta 100, spam 100 and horse 200 for both players;
            // having exactly the price is enough and leaves zero.
            if (uiManager.GetPoints(1) >= 50){
                Instantiate(Virus, leftSpawn, Email.rotation);
                uiManager.IncrementPoints(1, -50);
                // Unity calls the new unit's Start later, so setting lastSpawn after Instantiate
                // still gives the unit this type.
                lastSpawn = 0;
                Instantiate(sfx);
            }
        }
        else if(Input.GetButtonDown("Bot"))
        {
            if (uiManager.GetPoints(1) >= 150)
            {
                // Every player-one purchase uses the Virus prefab; the recorded type, not the
                // prefab, sets the unit's stats.
                Instantiate(Virus, leftSpawn, Email.rotation);
                uiManager.IncrementPoints(1, -150);
                lastSpawn = 1;
                Instantiate(sfx);
            }
        }
        else if (Input.GetButtonDown("Pasta"))
        {
            if (uiManager.GetPoints(1) >= 100)
            {
                Instantiate(Virus, leftSpawn, Email.rotation);
                // Example: with 120 tokens a pasta buy passes the 100 check and leaves 20.
                uiManager.IncrementPoints(1, -100);
                Instantiate(sfx);
                lastSpawn = 2;
            }
        }
        else if (Input.GetButtonDown("Spam"))
        {
            if (uiManager.GetPoints(1) >= 100)
            {
                Instantiate(Virus, leftSpawn, Email.rotation);
                uiManager.IncrementPoints(1, -100);
                Instantiate(sfx);
                lastSpawn = 3;
            }
        }
        else if (Input.GetButtonDown("Horse"))
        {
            if (uiManager.GetPoints(1) >= 200)
            {
                Instantiate(Virus, leftSpawn, Email.rotation);
                uiManager.IncrementPoints(1, -200);
                Instantiate(sfx);
                lastSpawn = 4;
            }
        }
        else if (Input.GetButtonDown("Virus2"))
        {
            if (uiManager.GetPoints(2) >= 50) {
                // Player two's units come from Virus2 at the right spawn point with Fire's
                // rotation.
                Instantiate(Virus2, rightSpawn, Fire.rotation);
                uiManager.IncrementPoints(2, -50);
                Instantiate(sfx);
                lastSpawn = 0;
            }
        }
        else if (Input.GetButtonDown("Bot2"))
        {
            if (uiManager.GetPoints(2) >= 150)
            {
                Instantiate(Virus2, rightSpawn, Fire.rotation);
                uiManager.IncrementPoints(2, -150);
                Instantiate(sfx);
                lastSpawn = 1;
            }
        }
        else if (Input.GetButtonDown("Pasta2"))
        {
            if (uiManager.GetPoints(2) >= 100)
            {
                Instantiate(Virus2, rightSpawn, Fire.rotation);
                uiManager.IncrementPoints(2, -100);
                Instantiate(sfx);
                lastSpawn = 2;
            }
        }
        else if (Input.GetButtonDown("Spam2"))
        {
            if (uiManager.GetPoints(2) >= 100)
            {
                Instantiate(Virus2, rightSpawn, Fire.rotation);
                uiManager.IncrementPoints(2, -100);
                Instantiate(sfx);
                lastSpawn = 3;
            }
        }
        else if (Input.GetButtonDown("Horse2"))
        {
            if (uiManager.GetPoints(2) >= 200)
            {
                Instantiate(Virus2, rightSpawn, Fire.rotation);
                Instantiate(sfx);
                uiManager.IncrementPoints(2, -200);
                lastSpawn = 4;
            }
        }
    }

    //Returns last spawned virus
    public int GetVirusType()
    {
        // This is 0 until the first purchase.
        return lastSpawn;
    }
}
