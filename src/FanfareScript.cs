/*
 * Keeps its game object alive across scene loads; Update does nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FanfareScript : MonoBehaviour{
    void Start() {
        DontDestroyOnLoad(this.gameObject);
    }
    void Update(){
        
    }
}
