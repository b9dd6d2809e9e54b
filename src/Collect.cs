/*
 * Clicking this object shows its inventory counterpart and hides the clicked object itself.
 */
using UnityEngine;

public class Collect : MonoBehaviour
{
    public GameObject inventoryObject;
    private void OnMouseDown() {
        inventoryObject.SetActive(true);
        this.gameObject.SetActive(false);
    }
}
