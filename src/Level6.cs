/*
 * Start resets the shared mute flag to 0 so carried-over music plays again. Chair enables a
 * chair's Position component, and KapiAc swaps KapaliDolap for AcikDolap.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Level6 : MonoBehaviour
{
    public GameObject AcikDolap;
    public GameObject KapaliDolap;
    private void Start() 
    {
        PlayerPrefs.SetInt("mute",0);
    }
    public void Chair(GameObject chair)
    {
        chair.GetComponent<Position>().enabled = true;
    }
    public void KapiAc()
    {
        KapaliDolap.SetActive(false);
        AcikDolap.SetActive(true);
    }
}
