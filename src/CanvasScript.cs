/*
 * Drives the race HUD. It shows the in-game panel and hides the level-end panel at start. Every
 * frame it shows the speed button only while the "qiang" PlayerPrefs count is positive. Each click
 * spends one charge and sets isCanAddSpeed on the PlayerController singleton.
 */
using UnityEngine;
using UnityEngine.UI;
public class CanvasScript : MonoBehaviour
{
    public static CanvasScript instance;
    public GameObject inGame, levelCompFail;
    public Button btnSpeed;
    bool isCan = true;
    private int number;
    public Text speedNumber;
    void Awake()
    {
        print("编译时次数为=="+PlayerPrefs.GetInt("qiang"));
        // Each Awake overwrites instance, so the most recently woken canvas wins.
        instance = this;
    }

    void Start()
    {
        btnSpeed.onClick.AddListener(addSpeed);
        inGame.SetActive(true);
        levelCompFail.SetActive(false);

    }

    void Update()
    {
        // The count is polled every frame, so charges added by ADManage's ad callback appear
        // without any event. When it reaches 0 the button is hidden and the label keeps its last
        // text.
        if (PlayerPrefs.GetInt("qiang")>0)
        {
            speedNumber.text = PlayerPrefs.GetInt("qiang").ToString();
            btnSpeed.gameObject.SetActive(true);
        }
        else
        {
            btnSpeed.gameObject.SetActive(false);
        }

    }
    void addSpeed()
    {
        number = PlayerPrefs.GetInt("qiang");
        print("num= "+number);
        // The guard stops the count going below zero. For example, a count of 2 becomes 1 and the
        // speed flag is set, while a count of 0 changes nothing.
        if (number >= 1)
        {
            number -= 1;
            PlayerPrefs.SetInt("qiang", number);
            SingletonMono<PlayerController>.Instance.isCanAddSpeed = true;
        }
    }
}
