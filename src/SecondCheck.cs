using UnityEngine;

/// <summary>
/// Counts every trigger entry by a collider whose tag contains "Player".
/// </summary>
public class SecondCheck : MonoBehaviour
{
    /// <summary>
    /// This static count outlives scene loads, which is why LevelFinish resets it to zero.
    /// </summary>
    public static int lapsCount;
    public static int b;
    private void OnTriggerEnter(Collider other)
    {
        CountingLaps(other);
    }
    void CountingLaps(Collider other)
    {
        if (other.tag.Contains("Player"))
        {
            lapsCount++;
            print(lapsCount);
        }
    }

}
