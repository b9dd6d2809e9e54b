using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingScene : MonoBehaviour
{
    int nextLevel;
    // Start is called before the first frame update
    void Start()
    {
        // Missing key gives 0, so the first build scene is loaded.
        nextLevel = PlayerPrefs.GetInt("gidilecekSahne");
            Debug.Log("yüklenecek sahne : "+nextLevel) ;

        // Keeps the loading screen visible for three seconds.
        Invoke("load",3);

    }
    void load()
    {
        SceneManager.LoadScene(nextLevel);
    }

}
