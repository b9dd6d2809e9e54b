/*
 * knockknock plays the knock clip at 0.7 volume, and one second later GetKey activates the key
 * pickup object.
 */
using UnityEngine;

public class Level4 : MonoBehaviour
{
    public int knockCount;
    public GameObject key_collect;
    public GameObject knife_collect;
    public GameObject key_inventory;
    public GameObject knife_inventory;
    public GameObject Bear_inventory;

    public AudioSource audioSource;
    public AudioClip audioClip;

    
    public void knockknock()
    {
       audioSource.PlayOneShot(audioClip,0.7f); //sesin oynatılma yönetimi burada 
       // GetKey is found by name at call time, so renaming that method silently breaks this
       // delayed call.
       Invoke("GetKey",1f);
    }
    void GetKey()
    {
            Debug.Log("Anahtargelecek...");

        key_collect.SetActive(true);
    }
    void Win()
    {

    }
}
