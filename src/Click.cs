/*
 * When clicked while the linked Object has an inventory item selected, runs the method named by
 * functionName one second later and restores the default cursor.
 */
using UnityEngine;

public class Click : MonoBehaviour
{
    public Object cursorInfo;
    public string functionName;

    public GameObject interactiveObject;


    private void OnMouseDown() {
       if(cursorInfo.selected_inventory)
        {
          Invoke(functionName,1f);
          cursorInfo.ResetCursor();
        }
    }

    void Food() {
        GameObject food = GameObject.FindGameObjectWithTag("Food");
        interactiveObject.SetActive(true);

    }
}
