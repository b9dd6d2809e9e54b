/*
 * Get turns on the Position component of the assigned panels object.
 */
using UnityEngine;

public class GetWinScene : MonoBehaviour
{
    public GameObject panels;
    
    public void Get()
    {
        panels.GetComponent<Position>().enabled = true;

    }
}
