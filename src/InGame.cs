/*
 * Copies the four ranked name strings, which GameManager rewrites every frame, into namesTxt so
 * that namesTxt[0] shows rank 1. Pause freezes game time, opens the pause panel and asks ADManage
 * for an ad.
 */
using UnityEngine;
using UnityEngine.UI;
public class InGame : MonoBehaviour
{
    public Text[] namesTxt;//名字
 
    public string a, b, c, d;
    public GameObject PauseBtn, PausePanel;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // namesTxt needs at least four entries.
        namesTxt[0].text = a;
        namesTxt[1].text = b;
        namesTxt[2].text = c;
        namesTxt[3].text = d;
    }
    public void ReRankingThePlayers()
    {
    }

    public void Pause()
    {
        // A timeScale of 0 halts time-scaled updates while the panel is open.
        Time.timeScale = 0;
        PausePanel.SetActive(true);
        ADManage.Instance.ShowPauseAD();
    }
}
