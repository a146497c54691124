/*
 * Race controller that keeps the four finisher names and the gameOver flag, which Finish fills in.
 * It applies the win or defeat pose, animation and controller shutdown to each finisher, and the
 * winner also triggers the end panel and an interstitial ad. Every frame it ranks the four racers
 * by distanceTravalled, writes their names into InGame's a to d fields, and stores the 1 to 4
 * ranks back on their controllers. The players array must hold the PlayerController at index 0 and
 * AIControllers at indexes 1 to 3.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{

    public static GameManager instance;
    public GameObject[] players;
    public string firstWinner, secondWinner, thirdWinner, fourthWinner;
    public bool gameOver;
    private CanvasScript canvas;
    private InGame ig;
    void Awake()
    {
        // The canvas and InGame are found in Awake, so both exist before Finish can call the
        // Setting methods; the scene must contain one of each.
        canvas = FindObjectOfType<CanvasScript>();
        instance = this;
        ig = FindObjectOfType<InGame>();
    }

    
    void Update()
    {
        // The ranking runs every frame, including after gameOver, so the HUD order keeps updating
        // while finishers stand still.
        CalCulatingRank();
    }
    public void SettingWinnerPlayer(Collider other)
    {
        print("111111111111111111");
        // Finish assigns firstWinner just before calling this method, so the check passes for the
        // racer that has just taken first place.
        if (firstWinner == other.name)//如果第一名胜利的人等于当前这个人名
        {
            // The end panel is swapped in before the interstitial is requested.
            canvas.inGame.SetActive(false);
            canvas.levelCompFail.SetActive(true);
            AndroidTool.single.ShowInterstitialAd();
            if (other.tag.Contains("Player"))
            {
                // The winner is turned to a yaw of 180 degrees and its run effect is hidden.
                other.transform.eulerAngles = new Vector3(0, 180, 0);
                other.GetComponent<PlayerController>().runEffect.gameObject.SetActive(false);
                other.GetComponent<CharacterAnimations>().currentState = CharacterAnimations.AnimationState.Win;
                // Disabling the controller stops its Update callbacks, so the racer no longer
                // moves or gains distance.
                other.GetComponent<PlayerController>().enabled = false;
            }
            else if (other.tag.Contains("AIEnemy"))
            {
                other.transform.eulerAngles = new Vector3(0, 180, 0);
                other.GetComponent<AIController>().runEffect.gameObject.SetActive(false);
                other.GetComponent<CharacterAnimations>().currentState = CharacterAnimations.AnimationState.Win;
                other.GetComponent<AIController>().enabled = false;
            }
        }
    }

    /// <summary>
    /// Non-first finishers get the Defeated animation, with no rotation and no change to the
    /// panels.
    /// </summary>
    public void SettingRemainingPlayer(Collider other)//失败
    {
        if (other.tag.Contains("Player"))
        {
            other.GetComponent<PlayerController>().runEffect.gameObject.SetActive(false);
            other.GetComponent<CharacterAnimations>().currentState = CharacterAnimations.AnimationState.Defeated;
            other.GetComponent<PlayerController>().enabled = false;
        }
        else if (other.tag.Contains("AIEnemy"))
        {
            other.GetComponent<AIController>().runEffect.gameObject.SetActive(false);
            // The steps run in a different order than in the Player branch, but the same three
            // changes are made.
            other.GetComponent<AIController>().enabled = false;
            other.GetComponent<CharacterAnimations>().currentState = CharacterAnimations.AnimationState.Defeated;
        }
    }
    void CalCulatingRank()
    {
        // Indexes are fixed: slot 0 must have a PlayerController and slots 1 to 3 AIControllers,
        // or GetComponent returns null here.
        float a = players[0].GetComponent<PlayerController>().distanceTravalled;//四个玩家的终点距离
        float b = players[1].GetComponent<AIController>().distanceTravalled;
        float c = players[2].GetComponent<AIController>().distanceTravalled;
        float d = players[3].GetComponent<AIController>().distanceTravalled;
        // The smallest distance takes rank 4 and its name goes to ig.d. Each later level takes the
        // smallest of the remaining values for the next rank down, so the largest distance ends
        // with rank 1 in ig.a. The nesting covers all 24 orderings (4 × 3 × 2).
        float min = Mathf.Min(a, b, c, d);//获取最小的值
        // Ties go to the variable tested first. With a=10, b=10, c=20 and d=30, a takes rank 4 and
        // ig.d, then b takes rank 3, c rank 2 and d rank 1.
        if (min == a)//当一直这个最小值=A的时候
        {
            // Each chosen variable is overwritten with its rank right after it wins, and the next
            // Min leaves it out. As a result a to d end up holding ranks, not distances, when the
            // assignments at the end run.
            a = 4;
            ig.d = players[0].name;
            min = Mathf.Min(b, c, d);
            // Same rule one level down: of the three remaining racers, the smallest distance takes
            // rank 3 and ig.c.
            if (min == b)//如果拿到min等于b的时候
            {
                b = 3;
                ig.c = players[1].name;
                min = Mathf.Min(c, d);
                if (min == c)//当min的值为c的时候
                {
                    // With two left, the smaller distance takes rank 2 and ig.b, and the other
                    // takes rank 1 and ig.a.
                    c = 2; d = 1;
                    ig.b = players[2].name;
                    ig.a = players[3].name;
                }
                else//min为d的时候
                {
                    c = 1; d = 2;
                    ig.b = players[3].name;
                    ig.a = players[2].name;
                }



            }
            else if (min == c)
            {
                c = 3;
                ig.c = players[2].name;
                min = Mathf.Min(b, d);
                if (min == b)
                {
                    b = 2; d = 1;
                    ig.b = players[1].name;
                    ig.a = players[3].name;
                }
                else
                {
                    b = 1; d = 2;
                    ig.b = players[3].name;
                    ig.a = players[1].name;
                }


            }
            else if (min == d)
            {
                d = 3;
                ig.c = players[3].name;
                min = Mathf.Min(b, c);
                if (min == b)
                {
                    b = 2; c = 1;
                    ig.b = players[1].name;
                    ig.a = players[2].name;
                }
                else
                {
                    b = 1; c = 2;
                    ig.b = players[2].name;
                    ig.a = players[1].name;
                }
            }
        }

        else if (min == b)
        {
            b = 4;
            ig.d = players[1].name;
            min = Mathf.Min(a, c, d);
            if (min == a)
            {
                a = 3;
                ig.c = players[0].name;
                min = Mathf.Min(c, d);
                if (min == c)
                {
                    c = 2; d = 1;
                    ig.b = players[2].name;
                    ig.a = players[3].name;
                }
                else
                {
                    c = 1; d = 2;
                    ig.b = players[3].name;
                    ig.a = players[2].name;
                }
            }
            else if (min == c)
            {
                c = 3;
                ig.c = players[2].name;
                min = Mathf.Min(a, d);
                if (min == a)
                {
                    a = 2; d = 1;
                    ig.b = players[0].name;
                    ig.a = players[3].name;
                }
                else
                {
                    a = 1; d = 2;
                    ig.b = players[3].name;
                    ig.a = players[0].name;
                }
            }
            else if (min == d)
            {
                d = 3;
                ig.c = players[3].name;
                min = Mathf.Min(a, c);
                if (min == a)
                {
                    a = 2; c = 1;
                    ig.b = players[0].name;
                    ig.a = players[2].name;
                }
                else
                {
                    a = 1; c = 2;
                    ig.b = players[2].name;
                    ig.a = players[0].name;
                }
            }
        }

        else if (min == c)
        {
            c = 4;
            ig.d = players[2].name;
            min = Mathf.Min(a, b, d);
            if (min == a)
            {
                a = 3;
                ig.c = players[0].name;
                min = Mathf.Min(b, d);
                if (min == b)
                {
                    b = 2; d = 1;
                    ig.b = players[1].name;
                    ig.a = players[3].name;
                }
                else
                {
                    b = 1; d = 2;
                    ig.b = players[3].name;
                    ig.a = players[1].name;
                }
            }
            else if (min == b)
            {
                b = 3;
                ig.c = players[1].name;
                min = Mathf.Min(a, d);
                if (min == a)
                {
                    a = 2; d = 1;
                    ig.b = players[0].name;
                    ig.a = players[3].name;
                }
                else
                {
                    a = 1; d = 2;
                    ig.b = players[3].name;
                    ig.a = players[0].name;
                }
            }
            else if (min == d)
            {
                d = 3;
                ig.c = players[3].name;
                min = Mathf.Min(a, b);
                if (min == a)
                {
                    a = 2; b = 1;
                    ig.b = players[0].name;
                    ig.a = players[1].name;
                }
                else
                {
                    a = 1; b = 2;
                    ig.b = players[1].name;
                    ig.a = players[0].name;
                }
            }
        }

        else if (min == d)
        {
            d = 4;
            ig.d = players[3].name;
            min = Mathf.Min(a, b, c);
            if (min == a)
            {
                a = 3;
                ig.c = players[0].name;
                min = Mathf.Min(b, c);
                if (min == b)
                {
                    b = 2; c = 1;
                    ig.b = players[1].name;
                    ig.a = players[2].name;
                }
                else
                {
                    b = 1; c = 2;
                    ig.b = players[2].name;
                    ig.a = players[1].name;
                }
            }
            else if (min == b)
            {
                b = 3;
                ig.c = players[1].name;
                min = Mathf.Min(a, c);
                if (min == a)
                {
                    a = 2; c = 1;
                    ig.b = players[0].name;
                    ig.a = players[2].name;
                }
                else
                {
                    a = 1; c = 2;
                    ig.b = players[2].name;
                    ig.a = players[0].name;
                }
            }
            else if (min == c)
            {
                c = 3;
                ig.c = players[2].name;
                min = Mathf.Min(a, b);
                if (min == a)
                {
                    a = 2; b = 1;
                    ig.b = players[0].name;
                    ig.a = players[1].name;
                }
                else
                {
                    a = 1; b = 2;
                    ig.b = players[1].name;
                    ig.a = players[0].name;
                }
            }
        }
        // After any branch runs, a to d each hold a whole number from 1 to 4, so the int casts are
        // exact.
        players[0].GetComponent<PlayerController>().rank = (int)a;
        players[1].GetComponent<AIController>().rank = (int)b;
        players[2].GetComponent<AIController>().rank = (int)c;
        players[3].GetComponent<AIController>().rank = (int)d;
    }
}
