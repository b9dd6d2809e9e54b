using UnityEngine;

public class BearSound : MonoBehaviour
{
    public GameObject bear;
    public AudioSource toySound;
    public AudioClip toyClip;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Plays on any left click anywhere while the bear is selected, not only clicks on a
        // target.
        if(Input.GetMouseButtonDown(0) && bear.GetComponent<Object>().selected_inventory == true)
        {
            toySound.PlayOneShot(toyClip,0.7f);
        }
    }
}
