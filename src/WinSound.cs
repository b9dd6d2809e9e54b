/*
 * winPlay plays winClip once through winSource at full volume.
 */
using UnityEngine;

public class WinSound : MonoBehaviour
{
    public AudioSource winSource;
    public AudioClip winClip;
    void winPlay()
    {
        winSource.PlayOneShot(winClip);
    }
}
