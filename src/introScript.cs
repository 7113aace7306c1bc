using UnityEngine;

public class introScript : MonoBehaviour
{
    Animator anim;
    int scene;
    // Start is called before the first frame update
    void Start(){
        anim = GetComponent<Animator>();
        scene = 0;
    }

    // Update is called once per frame
    void Update(){
        if (Input.GetKeyDown(KeyCode.Space)) {
            scene++;
            // The Animator reads sceneNum to choose the intro panel, so this counter must stay in
            // step with textScript's counter.
            anim.SetInteger ("sceneNum", scene);
        }
    }
}
