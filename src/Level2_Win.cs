using UnityEngine;

/// <summary>
/// Empty component with no fields or logic; attaching it changes no behaviour.
/// </summary>
public class Level2_Win : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }
    void Update()
    {
      
    }
}
