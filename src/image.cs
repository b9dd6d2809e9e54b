using UnityEngine;

/// <summary>
/// Empty callbacks only; attaching this component changes no behaviour.
/// </summary>
public class image : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
