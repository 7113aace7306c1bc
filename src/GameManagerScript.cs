using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManagerScript : MonoBehaviour
{
    //The game's pause variable
    private bool paused = false;
    //The pause screen UI
    public GameObject pauseScreen;
    //The Text displaying if the game is paused
    public Text pausedText;
    // Start is called before the first frame update
    void Start(){
        // Persists into later scenes, so its music and pause state carry over to gameplay and the
        // victory screens.
        DontDestroyOnLoad(this.gameObject);
    }

    // Update is called once per frame
    void Update(){
        //When player presses esc, pause or unpause and disable/enable music volume accordingly
        if (Input.GetKeyDown(KeyCode.Escape)){
            // Unpausing hides the overlay, restores full volume and clears the label; pausing dims
            // the music to 0.2 instead.
            if (paused){
                pauseScreen.GetComponent<SpriteRenderer>().enabled = false;
                this.GetComponent<AudioSource>().volume = 1;
                pausedText.text = string.Empty;
            }
            else{
                pauseScreen.GetComponent<SpriteRenderer>().enabled = true;
                this.GetComponent<AudioSource>().volume = .2f;
                pausedText.text = "PAUSED";
            }
            paused = !paused;
        }
    }
    /// <summary>
    /// Players, viruses and the spawner ask this each frame and skip their updates while it returns
    /// true.
    /// </summary>
    public bool GetPaused(){
        return paused;
    }
}
