/*
 * Interaction component shared by inventory items and clickable scene objects. UseInventoryObject
 * selects an item by setting selected_inventory and swapping the cursor to that item's texture. A
 * clickable object then calls Clickable with the item: if the item is selected, the level-specific
 * method named by fonkName is invoked and the item's cursor is reset. The level methods show or
 * hide the interactiveObject fields or enable their Position component. They also play audioClip1
 * or the OneShotSound, and several schedule playWinSound.
 */
using UnityEngine;

public class Object : MonoBehaviour
{

    public bool inventoryObject;
    public bool collectableObject;
    public bool clickableObject;
    
    /// <summary>
    /// Selection flag read by Click, BearSound and Clickable, and cleared by ResetCursor.
    /// </summary>
    public bool selected_inventory = false;

    public Texture2D cursorDefault;
    public CursorMode cursorMode = CursorMode.Auto;

    public GameObject winSound;

    public GameObject interactiveObject;
    public GameObject interactiveObject2;
    public GameObject interactiveObject3;
    public string fonkName;
    public AudioClip audioClip1;
    public AudioSource audioSource;

    public GameObject inventoryObject2;
    public GameObject inventoryObject3;

    public OneShotSound oo;



    

    public void Collect(GameObject openObject)
    {
        openObject.SetActive(true);
        this.gameObject.SetActive(false);
    }

    public void UseInventoryObject(Texture2D cursorObject)
    {
         // Using an already selected item deselects it, so the call works as a toggle.
         if(selected_inventory == true)
         {
            ResetCursor();
            return;
         }
        selected_inventory = true;
        CursorMode mod = CursorMode.ForceSoftware;
        // The hotspot sits at the texture centre: a 64x48 texture gives (32, 24), and integer
        // division drops the half for odd sizes.
        float hotspotX = cursorObject.width/2;
        float hotspotY = cursorObject.height/2;

       Vector2 hotspot = new Vector2(hotspotX,hotspotY);

       Cursor.SetCursor(cursorObject,hotspot,mod);
    }

    public void ResetCursor()
    {
        selected_inventory = false;
        // Also clears selection on the linked items, so their flags do not outlive the cursor
        // reset.
        if(inventoryObject2 != null)
        {
            inventoryObject2.GetComponent<Object>().selected_inventory = false;

        }
         if(inventoryObject3 != null)
        {
            inventoryObject3.GetComponent<Object>().selected_inventory = false;

        }
    Cursor.SetCursor(cursorDefault,Vector2.zero,cursorMode);
    }




    public void Clickable(GameObject inventory)
    {
        
        if(inventory.GetComponent<Object>().selected_inventory == true)
        {
            // fonkName must name a method of this class; it is looked up by name and runs 0.1
            // seconds later.
            Invoke(fonkName,0.1f);
            inventory.GetComponent<Object>().ResetCursor();
        }
    }

    void playWinSound()
    {
        winSound.SetActive(true);
    }


    void Level2_GetFood()
    {
    interactiveObject.SetActive(true);
    audioSource.PlayOneShot(audioClip1,0.7f);

    }

    void Level2_PaintMenu()
    {
    interactiveObject.SetActive(true);
    audioSource.PlayOneShot(audioClip1,0.7f);  //sound
 
   }

   void Level4_CarWheel()
   {
        Debug.Log("Tekerlekler patladısisisisi");
       interactiveObject2.GetComponent<Position>().enabled = true;
       audioSource.PlayOneShot(audioClip1);
       Invoke("playWinSound",0.6f);
   }

   void Level1_CrackVase()
   {
       interactiveObject.SetActive(true);

       Invoke("sawposition",0.5f);
       oo.play();
   }
   void sawposition()
   {
       interactiveObject2.SetActive(true);

   }

   void Level4_bagaj()
   {
       interactiveObject.SetActive(true);
       audioSource.PlayOneShot(audioClip1,0.7f);
   }

   void Level6_Dolap()
   {
       interactiveObject.SetActive(true);
       interactiveObject2.SetActive(false);
       oo.play();
   }

   void Level6_Mirror()
   {
       interactiveObject.SetActive(true);
       interactiveObject2.GetComponent<Position>().enabled = true;
       oo.play();
       Invoke("playWinSound",0.7f);
   }

   void Level1_Cable()
   {
       interactiveObject.SetActive(false);
       interactiveObject2.SetActive(true);
       interactiveObject3.GetComponent<Position>().enabled = true;
       Invoke("playWinSound",0.2f);
   }

    
}
