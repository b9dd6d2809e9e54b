/*
 * Keeps this audio object alive across scene loads and, each frame, mutes or unmutes its
 * AudioSource from the shared "mute" PlayerPrefs flag, which Start resets to 0.
 */
using UnityEngine;

public class DontDestroyAudio : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        PlayerPrefs.SetInt("mute",0);
    }

    void Awake()
    {
        DontDestroyOnLoad(transform.gameObject);
    }
    void Update()
    {
        if(PlayerPrefs.GetInt("mute") == 0)
        {
            transform.gameObject.GetComponent<AudioSource>().mute = false;
            return;
        }
        // Any stored value other than 0 or 1 leaves the mute state unchanged.
        if(PlayerPrefs.GetInt("mute") == 1)
        {
            transform.gameObject.GetComponent<AudioSource>().mute = true;
        }
    }
    
}
