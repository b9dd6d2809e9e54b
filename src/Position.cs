using UnityEngine;

/// <summary>
/// Left disabled in a scene; once enabled, moves its object toward target at speed (units per
/// second) each frame and stops there. This is what brings the win panels in.
/// </summary>
public class Position : MonoBehaviour
{
    public Vector3 target;
    public float speed;

    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
    }
}
