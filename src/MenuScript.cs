/*
 * Start menu that shows the stored level number plus one and loads build index 2 on Play.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class MenuScript : MonoBehaviour
{
    public Image fillImg1;
    public Text currentLevel;
    public Sprite filledImg1;
    void Start()
    {
        fillImg1.sprite = filledImg1;
        // The stored level is zero-based; a missing key reads as 0 and shows "1".
        currentLevel.text = (PlayerPrefs.GetInt("CurrentLevel", 0) + 1).ToString();
    }
    public void Play()
    {
        SceneManager.LoadScene(2);
    }
    public void Exit()
    {
        AndroidTool.single.ExitCallBack();
    }

}
