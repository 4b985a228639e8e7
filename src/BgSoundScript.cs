using UnityEngine;

public class BgSoundScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Keeps this object, and the music playing on it, alive when a new scene loads.
        DontDestroyOnLoad(gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
