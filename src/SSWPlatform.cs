/*
 * Static wrappers for the ad, score and leaderboard features. Each one looks up the current Unity
 * activity on Android and calls a Java method on it by name. Nothing is cached, so every call
 * creates a new class handle and a new activity handle. The activity must define each named method
 * with matching parameter types, and these calls work only in an Android player.
 */
using UnityEngine;

public class SSWPlatform  {

    ///// <summary>
    ///// 初始化单机无限sdk
    ///// </summary>
    ///// <param name="appid"></param>
    ///// <param name="secret"></param>
    public static void InitSSW(string appid, string secret)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("SSWInit", appid, secret);
    }

    /// <summary>
    /// 初始化社区广告厂商
    /// </summary>
    /// <param name="appid"></param>
    public static void InitSSWADS(string appid) {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // Sends the app id together with a fixed string label.
        jo.Call("initSSWAD", appid, "游戏大厅");
    }

    public static void ExitSSWADS() {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("exitSSW");
    }

    /// <summary>
    /// 提交积分
    /// </summary>
    /// <param name="score"></param>
    public static void ReportScore(string score)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // The score is sent as a string, so the caller converts it first.
        jo.Call("SSWUpdateScore", score);
    }
    /// <summary>
    /// 一般格式排行榜
    /// </summary>
    public static void ShowRank()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
         // All three ShowRank overloads call the same Java name; the Java overload is chosen by
         // the argument types: none, a boolean, or a boolean and a string.
         jo.Call("SSWShowRank");
    }

    /// <summary>
    /// 传入排序方式
    /// </summary>
    /// <param name="order"> "true" 升序，"false" 降序</param>
    public static void ShowRank(bool order)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("SSWShowRank",order);
    }

    /// <summary>
    /// 时间格式排行榜
    /// </summary>
    /// <param name="mode">排序方式</param>
    public static void ShowRank(bool order,string mode)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("SSWShowRank", order, mode);
    }

}
