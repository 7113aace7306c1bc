using UnityEngine;
using UnityEngine.SceneManagement;

public class WinningScript : MonoBehaviour
{
    private GameManagerScript gameManager;
    /// <summary>
    /// Four seconds lets the fanfare finish before the music comes back.
    /// </summary>
    private float timer = 4.0f;
    // Start is called before the first frame update
    void Start()
    {
        //Find the GameManager and decrease volume
        gameManager = FindObjectOfType<GameManagerScript>();
        gameManager.GetComponent<AudioSource>().volume = .2f;
    }

    // Update is called once per frame
    void Update(){
        //Play a new song after the fanfare plays
        timer -= Time.deltaTime;
        if (timer <= 0)
        {
            // Runs every frame once the timer ends, which keeps volume fixed at 0.6.
            gameManager.GetComponent<AudioSource>().enabled = true;
            gameManager.GetComponent<AudioSource>().volume = .6f;
        }
        //Reload the game
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // Destroying the persistent manager lets the next gameplay load start with a fresh
            // one, unpaused.
            Destroy(gameManager.gameObject);
            SceneManager.LoadScene("TitleScreen");
        }
    }
}
