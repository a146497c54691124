using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// This behaviour has no logic yet.
/// </summary>
public class PeopleController : MonoBehaviour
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
