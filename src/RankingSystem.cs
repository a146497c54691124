/*
 * Finds all Rank-tagged objects at Start, measures each one's distance to the next in a closed
 * loop, and sums them.
 */
using UnityEngine;

public class RankingSystem : MonoBehaviour
{
    public GameObject[] rankObjects;
    public float[] distance;
    public float totalDistance;

    private void Start()
    {
        rankObjects = GameObject.FindGameObjectsWithTag("Rank");
        // Sized before the distance pass, which fills one entry per object.
        distance = new float[rankObjects.Length];
        DistanceCalculationBetweenRankObjects();
        TotalDistanceBtw();
    }

    public void DistanceCalculationBetweenRankObjects()
    {
        for (int i = 0; i < rankObjects.Length; i++)
        {
            if (i < rankObjects.Length - 1)
            {
                distance[i] = Vector3.Distance(rankObjects[i].transform.position, rankObjects[i + 1].transform.position);
            }

            if (i == rankObjects.Length - 1)
            {
                // The last entry wraps back to the first object: with three objects, entries are
                // 0→1, 1→2, 2→0.
                distance[i] = Vector3.Distance(rankObjects[i].transform.position, rankObjects[0].transform.position);
            }
        }
    }
    
    private void TotalDistanceBtw()
    {
        for (int i = 0; i < distance.Length; i++)
        {
            totalDistance += distance[i];
        }
    }
}
