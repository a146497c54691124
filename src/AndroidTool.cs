/*
 * Bridges Unity to the Android activity by calling Java methods by name, each named by one of the
 * static strings. A single lazily created instance lives on a persistent GameObject, and Awake
 * fetches the current activity that every call goes through. Rewarded video works in two steps:
 * CallAdEvent stores a callback under the enum's integer value and sends that number as text.
 * AdSuccessCallBack takes the number back as a string and runs the stored callback. A version
 * string saved in PlayerPrefs decides which extra buttons UpdateVersion turns on.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class AndroidTool : MonoBehaviour
{
    /// <summary>
    /// 视频广告
    /// </summary>
    private static string videoAd = "GameVideo1";
    /// <summary>
    /// 插屏广告
    /// </summary>
    private static string interstitialAd = "ChaPing";
    /// <summary>
    /// 按钮插屏广告
    /// </summary>
    private static string buttonInterstitialAd = "BtnChaPing";
    /// <summary>
    /// 联系客服
    /// </summary>
    private static string customerService = "KeFu";
    /// <summary>
    /// 更多精彩
    /// </summary>
    private static string moreGames = "MoreGame";
    /// <summary>
    /// 关闭
    /// </summary>
    private static string exitGame = "U3DToAndroidExit";
    /// <summary>
    /// 计时广告
    /// </summary>
    private static string timerAd = "TimerAD";
    /// <summary>
    /// 删除广告
    /// </summary>
    private static string deleteAllAd = "DeleteAllAD";
    /// <summary>
    /// 版本
    /// </summary>
    private static string Version = "Version";
    /// <summary>
    /// 安卓对象
    /// </summary>
    private static string objName = "AndroidObj";

    private static AndroidTool _single;
    public static AndroidTool single
    {
        get
        {
            // Unity's bool conversion treats a destroyed component as missing, so a new object is
            // created after destruction too.
            if (!_single)
            {
                GameObject obj = new GameObject(objName);
                _single = obj.AddComponent<AndroidTool>();
                // Keeps the bridge and its registered callbacks alive across scene loads.
                DontDestroyOnLoad(obj);
            }
            return _single;
        }
    }
    //调用安卓代码
    private AndroidJavaClass jc;
    private AndroidJavaObject jo;

    private Dictionary<int, System.Delegate> actions;
    private void Awake()
    {
        actions = new Dictionary<int, System.Delegate>();
        // Pre-filling one key per enum value lets AdSuccessCallBack index any defined type without
        // a missing-key exception.
        foreach (int i in Enum.GetValues(typeof(AndroidToolEnum)))
        {
            actions.Add(i, null);
        }
        //初始化对象
        jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        // Every Call below is made on this activity object, so Awake must have run first.
        jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
    }
    /// <summary>
    /// 调用版本
    /// </summary>
    public void IniVersion()
    {
        Debug.Log("选择版本");
        jo.Call(Version);
    }
    public delegate void AdCallBack();
    public void CallAdEvent(AndroidToolEnum type, AdCallBack callBack)
    {
        // Assignment replaces any callback already stored for this type instead of combining with
        // it.
        actions[(int)type] = callBack;
        ShowVideoAd(type);
    }
    /// <summary>
    /// 视频广告
    /// </summary>
    private void ShowVideoAd(AndroidToolEnum type = AndroidToolEnum.None)
    {
        Debug.Log(string.Format("视频广告{0}", type));
        // The enum's integer goes out as text, so a value of 3 is sent as "3" and must come back
        // unchanged.
        jo.Call(videoAd, ((int)type).ToString());
    }
    /// <summary>
    /// 插屏广告
    /// </summary>
    public void ShowInterstitialAd()
    {
        Debug.Log("插屏广告");
        jo.Call(interstitialAd);
    }
    /// <summary>
    /// 按钮插屏广告
    /// </summary>
    public void ShowButtonInterstitialAd()
    {
        Debug.Log("按钮插屏广告");
        jo.Call(buttonInterstitialAd);
    }
    /// <summary>
    /// 客服
    /// </summary>
    public void KeFu()
    {
        Debug.Log("联系客服");
        jo.Call(customerService);
    }
    /// <summary>
    /// 更多精彩
    /// </summary>
    public void MoreGame()
    {
        Debug.Log("更多精彩");
        jo.Call(moreGames);
    }
    /// <summary>
    /// 退出广告
    /// </summary>
    public void ExitCallBack()
    {
        Debug.Log("退出广告");
        jo.Call(exitGame);
    }
    /// <summary>
    /// 计时广告
    /// </summary>
    public void TimerAD()
    {
        Debug.Log("计时广告");
        jo.Call(timerAd);
    }
    /// <summary>
    /// 删除所有广告
    /// </summary>
    public void DeleteAllAD()
    {
        Debug.Log("删除广告");
        jo.Call(deleteAllAd);
    }

    private void AdSuccessCallBack(string iStr = "0")
    {
        // A non-numeric string throws here, and a number outside the enum's values has no key in
        // actions.
        int i = int.Parse(iStr);
        // Null means no callback was registered for this type or it was removed, and the call
        // fails with an exception.
        if (actions[i] == null)
        {
            throw new Exception(string.Format("此委托没有数据{0}", (AndroidToolEnum)i));
        }
        ((AdCallBack)actions[i])();
    }
    /// <summary>
    /// 移除事件
    /// </summary>
    /// <param name="type"></param>
    /// <param name="callBack"></param>
    public void RemoveEvent(AndroidToolEnum type, AdCallBack callBack)
    {
        // Delegate subtraction removes this callback; if it was the only one the entry becomes
        // null.
        actions[(int)type] = ((AdCallBack)actions[(int)type]) - callBack;
    }
    //设置唯一版本号
    public void SetVersion(string version)
    {
        PlayerPrefs.SetString("VersionNum", version);
    }
    //获取版本号
    public string GetVersion()
    {
        // Returns an empty string when no version has been saved.
        return PlayerPrefs.GetString("VersionNum", "");
    }
    private string evaluating = "EVALUATING";
    //更新版本
    public void UpdateVersion(GameObject kefu, GameObject moregame)
    {
        Debug.Log("zzz更新版本配置");
        string version = GetVersion();
        // Only two version strings activate anything: the first turns on kefu, the second both
        // objects. Other values leave both as they were, since nothing is deactivated here.
        switch (version)
        {
            case "Vivo":
                kefu.SetActive(true);
                break;
            case "Oppo":
                moregame.SetActive(true);
                kefu.SetActive(true);
                break;
            case "Other":
                break;
        }
    }
}
