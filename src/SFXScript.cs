using UnityEngine;

public class SFXScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        //Pick a random pitch and start destroy timer
        this.GetComponent<AudioSource>().pitch = 1 + Random.Range(-0.5f, 0.6f);
        // Each sound object removes itself after two seconds so one-shot effects do not pile up.
        Destroy(this.gameObject, 2);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
