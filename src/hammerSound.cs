/*
 * When a 2D collider with the configured tag enters the trigger, sets flag a and plays the clip at
 * 0.7 volume.
 */
using UnityEngine;

public class hammerSound : MonoBehaviour
{
    public AudioSource source;
    public AudioClip clip;
    public string Tag;
    public bool a;

    private void OnTriggerEnter2D(Collider2D other) {
        
        if(other.tag == Tag)
        {
            a =true;
            source.PlayOneShot(clip,0.7f);
            
        }
    }
}
