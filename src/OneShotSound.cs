/*
 * play fires the clip at 0.7 volume and destroys this component, not its GameObject, one second
 * later.
 */
using UnityEngine;

public class OneShotSound : MonoBehaviour
{

    public AudioSource  source;
    public AudioClip clip;

    public void play()
    {
        source.PlayOneShot(clip,0.7f);
        Invoke("close",1);
    }
    void close()
    {
      Destroy(this) ;

    }
}
