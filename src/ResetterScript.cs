using UnityEngine;

public class ResetterScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // The resetter lives half a second, long enough for stopped viruses to touch it and resume
        // moving.
        Destroy(this.gameObject, .5f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
