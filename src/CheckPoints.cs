/*
 * On each trigger entry by a collider tagged with "Player" or "AIEnemy", records this checkpoint
 * as that racer's reference point and increments its checkpoint count.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class CheckPoints : MonoBehaviour
{
    private void  OnTriggerEnter(Collider other)
    {
        if (other.tag.Contains("Player"))
        {
            other.GetComponent<PlayerController>().checkPointTransform = transform;
            other.GetComponent<PlayerController>().checkPoints++;
            
            

        }
        if (other.tag.Contains("AIEnemy"))
        {
            other.GetComponent<AIController>().checkPointTransform = transform;
            other.GetComponent<AIController>().checkPoints++;
            
        }
    }
}
