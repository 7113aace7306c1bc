/*
 * Types out intro dialogue one character per frame and starts the next line on each Space press.
 * The scene counter indexes the lines array. At scene 2 the text is shifted down once, and
 * reaching 9 loads the title screen.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class textScript : MonoBehaviour
{
    private Text text;
    private int scene;
    private string[] lines;
    private int i;
    private bool moved;
    // Start is called before the first frame update
    void Start(){
        i = 0;
        text = GetComponent<Text>();
        // Ten slots keep lines[scene] in range up to 9, the value at which the title scene loads
        // within the same Update.
        lines = new string[10];
        lines [0]="Your name is Joe Avery Gee, A.K.A. Websurfer Dude, the greatest websurfer of all time";
        lines [1]="Your job is to protect the citizens of the planet from the dark side of the web";
        lines [2]="\"Joe! Is Joe in here?\"";
        lines [3]="\"I'm here\"";
        lines [4]="\"Joe, somebody is infiltrating our email server. We're not sure who they are, but";
        lines [5]="\"by their hacking prowess I can bet it's 'Subscript Kid'\"";
        lines[6]="\"LMAO ᵘ ᵐᵃᵈ ᵇʳᵒ? ᵈᵒ ʸᵒᵘ ᵉᵛᵉⁿ ˢᶜʳⁱᵖᵗ?\"";
        lines[7]="\"OK. Leave it to me. And next time don't call me Joe, dad.\"";
        lines[8]="\"Call me-\"";
        lines[9]=string.Empty;
    }

    // Update is called once per frame
    void Update(){
        if (scene == 2 && !moved) {
            transform.position = new Vector3 (transform.position.x, transform.position.y - 348, transform.position.z);
            moved = true;
        }
        if (Input.GetKeyDown(KeyCode.Space)) {
            scene++;
            i = 0;
            text.text = string.Empty;
            if(scene == 9){
                SceneManager.LoadScene("TitleScreen");
            }
        }
        displayText (lines[scene]);
    }

    private void displayText(string line){
        // Each call appends the next character, so an 80-character line takes 80 frames; after
        // that, calls add nothing.
        if (i < line.Length) {
            text.text += line[i];
            i++;
        }
    }
}
