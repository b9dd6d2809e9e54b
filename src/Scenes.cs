/*
 * LoadScene switches to build index 8 and saves thisLevel+1 under "gidilecekSahne", the key
 * LoadingScene reads. ExitGame quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Scenes : MonoBehaviour
{
    public int thisLevel;

    public void LoadScene()
    {
        SceneManager.LoadScene(8);
        PlayerPrefs.SetInt("gidilecekSahne",thisLevel+1);
    }


    public void ExitGame()
    {
        Debug.Log("çıkışşşşş");
        Application.Quit();
    }


}
