/*
 * click activates interactableObject and starts a Lerp from "from" to "to". The blend factor grows
 * by speed per second, so with speed 0.5 the turn finishes after 2 seconds.
 */
using UnityEngine;

public class Rotation : MonoBehaviour
{

public Transform from,to;
public float speed;
public AudioSource source;
public AudioClip clip;
public GameObject interactableObject;
bool attack;
float startTime;

void Update() {

  if(attack)
  this.transform.rotation = Quaternion.Lerp(from.rotation,to.rotation,(Time.time-startTime)*speed);
    
}

public void click()
{
  attack = true;
  startTime = Time.time;
  interactableObject.SetActive(true);
  
}

void dropSound() {
    
}
}
