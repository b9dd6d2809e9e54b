/*
 * Counts reports: each Report call greys out the passed Text as "Reported", and the third report
 * enables the win panel's Position and plays the win sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level3Report : MonoBehaviour
{
    public int reportCount;
    public GameObject winPAnel;
    public GameObject winSound;
    public void Report(Text repText)
    {
        repText.text = "Reported";
        repText.GetComponent<Text>().color = Color.gray;
        repText.GetComponent<Text>().fontSize = 18;
        reportCount++;
        // The Button must sit on the Text's direct parent; disabling it stops the same entry being
        // counted again.
        repText.gameObject.transform.parent.gameObject.GetComponent<Button>().interactable = false;
        Debug.Log("sdsdsdssdsd");
        if(reportCount == 3)
        {
        FinishLevel3();

        }
    }
    void FinishLevel3()
    {
        winPAnel.GetComponent<Position>().enabled = true;
        Invoke("playWinSound",0.2f);
    }

    void playWinSound()
    {
        winSound.SetActive(true);
    }
}
