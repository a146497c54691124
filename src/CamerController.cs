using UnityEngine;

/// <summary>
/// Follows the player with a speed limit of 50 units per second rather than snapping straight to
/// it.
/// </summary>
public class CamerController : MonoBehaviour
{
    public Transform player;
    public Vector3 offSet;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, player.position + offSet, 50 * Time.deltaTime);
        
    }
}
