/*
 * Runs a timed ending: earthClick starts the alarm if it is not already playing, tints the earth
 * red, speeds up its spin and sets the shared "mute" flag. A chain of Invoke calls then reveals t1
 * through t7 one at a time before the Scenes component loads the next level.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level5 : MonoBehaviour
{
    public GameObject scenemanager;

    public AudioSource  alarm;

    public GameObject earth;

    public GameObject t1;
    public GameObject t2;
    public GameObject t3;
    public GameObject t4;
    public GameObject t5;
    public GameObject t6;
    public GameObject t7;

    float earthSpeed = 20f;
        bool rotateearth ;
  
    void Showt1(){
        t1.SetActive(true);
        // Reveal times after the click: t1 at 2 s, t2 at 4, t3 at 6, t4 at 8.2, t5 at 10.4, t6 at
        // 12.2, t7 at 14.0, and the scene change at 15.8 s.
        Invoke("Showt2",2f);
        
    }

    void Update()
    {
        // Spins around local Z at earthSpeed degrees per second regardless of frame rate: 20
        // before the click, 100 after.
        earth.transform.Rotate(Vector3.forward  * earthSpeed*Time.deltaTime,Space.Self);
    }

    void Showt2(){
        t2.SetActive(true);
        Invoke("Showt3",2f);

    }
   
    void Showt3(){
        t3.SetActive(true);
       Invoke("Showt4",2.2f);
    }


    void Showt4(){
        t4.SetActive(true);
       Invoke("Showt5",2.2f);
    }
    void Showt5(){
        t5.SetActive(true);
       Invoke("Showt6",1.8f);
    }
    void Showt6(){
        t6.SetActive(true);
       Invoke("Showt7",1.8f);
    }
    void Showt7(){
        t7.SetActive(true);
       Invoke("enofthescene",1.8f);
    }

    void enofthescene()  {
        scenemanager.GetComponent<Scenes>().LoadScene();
    }
    public void earthClick(){
        if(alarm.isPlaying == false)
            alarm.Play();
        earth.GetComponent<Image>().color = Color.red;
        earthSpeed = 100;
        Invoke("Showt1",2f);
        // DontDestroyAudio reads this flag every frame, so its carried-over AudioSource goes
        // silent.
        PlayerPrefs.SetInt("mute",1);
    }

}
