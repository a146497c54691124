using UnityEngine;

public class ZipLine : MonoBehaviour
{
    public Transform endPositionTransfrom;
    public GameObject mover;
    public bool startMoving;
    public float speed;

    private void Start()
    {
        startMoving = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Stops within 0.2 units because Lerp by a fraction only approaches the end point, and
        // gives the player its controls back.
        if (mover && startMoving && Vector3.Distance(mover.transform.position, endPositionTransfrom.position) <= 0.2f)
        {
            startMoving = false;
            mover.GetComponent<PlayerController>().enabled = true;
        }
        
        if(startMoving)
        {
            // Each frame covers speed*deltaTime of the remaining gap, so motion slows near the
            // end.
            mover.transform.position = Vector3.Lerp(mover.transform.position, endPositionTransfrom.position, speed* Time.deltaTime);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag.Contains("Player"))
        {
            startMoving = true;
            mover = other.gameObject;
            // Player controls stay disabled until arrival.
            mover.GetComponent<PlayerController>().enabled = false;
        }
    }
}
