using UnityEngine;
using UnityEngine.SceneManagement;

public class TitleScreenScript : MonoBehaviour
{
    public GameObject titleOne;
    public GameObject titleTwo;
    private float timer = 2.6f;
    private bool titleOneEnabled = true;
    // Start is called before the first frame update
    //First title screen is disabled.
    void Start()
    {
        // Title two shows first; the flag is true, so the first swap shows title one.
        titleOne.GetComponent<SpriteRenderer>().enabled = false;
        titleTwo.GetComponent<SpriteRenderer>().enabled = true;
    }

    // Update is called once per frame
    void Update(){
        //Every 2 seconds, change which title screen is enabled
        timer -= Time.deltaTime;
        if (timer <= 0){
            if (titleOneEnabled){
                titleOne.GetComponent<SpriteRenderer>().enabled = true;
                titleTwo.GetComponent<SpriteRenderer>().enabled = false;
                titleOneEnabled = false;
            }
            else{
                titleOne.GetComponent<SpriteRenderer>().enabled = false;
                titleTwo.GetComponent<SpriteRenderer>().enabled = true;
                titleOneEnabled = true;
            }
            // The first swap comes after 2.6 seconds and every later one after 2.
            timer = 2;
        }
        //Start game
        if (Input.GetKeyDown(KeyCode.Space)){
            SceneManager.LoadScene("Gameplay");
        }
        //Quit game
        else if (Input.GetKeyDown(KeyCode.Escape)){
            // Quit does nothing in the editor, which is why the message is printed.
            Application.Quit();
            print("Quit Game");
        }
    }
}
