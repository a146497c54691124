/*
 * Persistent singleton that starts a rewarded video through AndroidTool and, when AndroidTool
 * calls back, adds two charges to the "qiang" PlayerPrefs count; it also forwards interstitial ad
 * requests. Start sets the count back to zero.
 */
using UnityEngine;

public class ADManage : MonoBehaviour
{
    public static ADManage Instance;
    public bool isCan;
    private void Awake()
    {
        // The first instance is kept across scene loads, and any later copy destroys its own
        // GameObject, so Instance keeps pointing at the first one.
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }
    public void Start()
    {
        PlayerPrefs.SetInt("qiang", 0);
    }
    public void BuyTheGun()
    {
        // The grant is passed as a callback, so the count changes only when AndroidTool invokes
        // BuyTheGunCallBack, not when this call returns.
        AndroidTool.single.CallAdEvent(AndroidToolEnum.VideoClick,BuyTheGunCallBack);
    }
    public void BuyTheGunCallBack()
    {
        // Each completed video adds two charges, so a count of 1 becomes 3.
        PlayerPrefs.SetInt("qiang", PlayerPrefs.GetInt("qiang") + 2);
        print("买完之后="+PlayerPrefs.GetInt("qiang"));
    }
    public void ShowAD()
    {
        AndroidTool.single.ShowInterstitialAd();
    }
    public void ShowPauseAD()
    {
        AndroidTool.single.ShowInterstitialAd();
    }
}
