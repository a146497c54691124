/*
 * Drives the end-of-level screen. On start it shows the stored level number plus one, then copies
 * the four winner names from the GameManager every frame. Its buttons reset the shared lap counter
 * before leaving the scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;



public class LevelFinish : MonoBehaviour
{
    public Text nameTxt1, nameTxt2, nameTxt3, nameTxt4;

    public Text currentLvl, nextLvl;

    public Image currentLvlImg, nextLvlImg, fillImg;
    public Sprite currentLvlFilledImg, nextLvlFilledImg, filledImg;

    GameManager gmScript;

    void Start()
    {
        // Found once here, so any later GivingRanks call depends on Start having run first.
        gmScript = FindObjectOfType<GameManager>();
        currentLvl.text = (PlayerPrefs.GetInt("CurrentLevel") + 1).ToString();
        currentLvlImg.sprite = currentLvlFilledImg;
    }

    void Update()
    {
        GivingRanks();
    }
    public void exit()
    {
        SecondCheck.lapsCount = 0;
        SceneManager.LoadScene("StartScene");
    }
    public void Next()
    {
        SecondCheck.lapsCount = 0;
        // Build indices above 6 wrap back to 2; for example, finishing scene 6 gives 7, which
        // becomes 2.
        int nextSceneIndex = SceneManager.GetActiveScene().buildIndex + 1;
        if (nextSceneIndex > 6)
        {
            nextSceneIndex = 2;
            
        }
        SceneManager.LoadScene(nextSceneIndex);
        // The counter goes up even when the scene index wraps, so the displayed level keeps
        // growing.
        PlayerPrefs.SetInt("CurrentLevel", PlayerPrefs.GetInt("CurrentLevel") + 1);
    }

    public void GivingRanks()
    {
        nameTxt1.text = gmScript.firstWinner;
        nameTxt2.text = gmScript.secondWinner;
        nameTxt3.text = gmScript.thirdWinner;
        nameTxt4.text = gmScript.fourthWinner;
    }

}
