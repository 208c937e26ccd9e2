/*
 * Android bridge for sharing: InitSocial hands the settings to the activity's initShare, and each
 * OpenShare call opens the share UI with a content text and a title.
 */
using UnityEngine;

/// <summary>
/// 分享平台的控制器
/// </summary>
public class SocialSdkController {
    public static void InitSocial(string umengAppKey, string title, string content, string url
        , bool useQQ, bool useWeixin, bool useWeibo)
    {

        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("initShare", umengAppKey, title, content, url, useQQ, useWeixin, useWeibo);
    }

    public static void OpenShare(string shareContent, string shareTitle) {
        Debug.Log(shareTitle);
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // A string[] converts to the params object[] of Call, so Java receives two string
        // arguments rather than one array.
        jo.Call("openShare", new string[] {shareContent,shareTitle });
    }
    public static void OpenShare(string shareContent)
    {
        // The one-argument form sends an empty title.
        OpenShare(shareContent, string.Empty);
    }
}
