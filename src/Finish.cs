/*
 * Finish-line trigger that adds a lap to whichever racer enters, choosing PlayerController or
 * AIController by tag. Once the lap limit is met it marks GameManager's race as over and puts the
 * racer into the first empty winner slot. The first finisher goes to SettingWinnerPlayer and later
 * finishers go to SettingRemainingPlayer. It relies on GameManager having empty-string winner
 * slots at the start.
 */
using UnityEngine;

public class Finish : MonoBehaviour
{
    private GameManager gmScript;
    void Start()
    {
        // GameManager is looked up once at Start and reused on every trigger.
        gmScript = FindObjectOfType<GameManager>();
    }
    void OnTriggerEnter(Collider other)
    {
        CountingLaps(other);
    }
    void CountingLaps(Collider other)
    {
        // Tags are matched with Contains, so any tag that includes "Player" or "AIEnemy" counts as
        // that kind of racer.
        if (other.tag.Contains("Player"))
        {
            other.GetComponent<PlayerController>().lapsCount++;
            Checklaps(other.GetComponent<PlayerController>().lapsCount, other);
        }
        if (other.tag.Contains("AIEnemy"))
        {
            other.GetComponent<AIController>().lapsCount++;
            Checklaps(other.GetComponent<AIController>().lapsCount, other);
        }
    }
    void Checklaps(int laps, Collider other)
    {
        // The lap count alone is not enough; the inner check also requires SecondCheck's static
        // lapsCount, or this collider's AIController lapsCount, to equal exactly 3.
        if (laps >= 3)//当路程大于等于3的情况下
        {
            if (SecondCheck.lapsCount==3 || other.GetComponent<AIController>().lapsCount == 3)//当第二个检查点到达3次的时候 或者 AI的laps的值等于3
            {
                if (other.tag.Contains("Player") || other.tag.Contains("AIEnemy"))
                {
                

                    // gameOver is set by the first qualifying finisher and stays true for all
                    // later ones.
                    gmScript.gameOver = true;
                }
                // An empty string marks an open slot, and each call fills only the first open one.
                // For example, the third racer to qualify finds first and second filled and
                // becomes thirdWinner. After all four slots are filled, further crossings change
                // nothing.
                if (gmScript.firstWinner == "")
                {
                    gmScript.firstWinner = other.name;
                    gmScript.SettingWinnerPlayer(other);
                }
                else if (gmScript.secondWinner == "")
                {
                    gmScript.secondWinner = other.name;
                    gmScript.SettingRemainingPlayer(other);
                }
                else if (gmScript.thirdWinner == "")
                {
                    gmScript.thirdWinner = other.name;
                    gmScript.SettingRemainingPlayer(other);
                }
                else if (gmScript.fourthWinner == "")
                {
                    gmScript.fourthWinner = other.name;
                    gmScript.SettingRemainingPlayer(other);
                }
            }
        }
    }
   
}
