/*
 * Polls every frame until both ketchup line objects are active, then enables the win panel's
 * Position component and schedules the win sound 0.2 seconds later.
 */
using UnityEngine;

public class Level1_Win : MonoBehaviour
{
    public GameObject ketchupLine1;
    public GameObject ketchupLine2;
    public GameObject winPAnel;
    public GameObject winSound;

    void Update()
    {
        if(ketchupLine1.active == true && ketchupLine2.active == true)
        {
            winPAnel.GetComponent<Position>().enabled = true;
            Invoke("playWinSound",0.2f);
        }
    }
    void playWinSound()
    {
        winSound.SetActive(true);
    }

}
