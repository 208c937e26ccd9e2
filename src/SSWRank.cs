/*
 * Talks to a rank server through WWWForm POST requests. ReportScore sends a score, and
 * GetRankAndMyIndex runs a coroutine on the caller's MonoBehaviour that fetches the ranking and
 * passes the parsed integers to a callback. Every request carries the bundle identifier, a score
 * type ("score1" when none is given) and the device unique identifier as the player id.
 */
using UnityEngine;
using System;
using System.Collections;

public class SSWRank {
    public const string hostaddress = "http://rank.example:8080/sswrank/";
    public const string bundleIdentifer = "com.example.PlayBadminton";    
    public delegate void CallBackHandler(int[] ranks, int myRankIndex);    


    public static void ReportScore(int score)    
    {
        ReportScore(score,"score1");
    }

    public static void GetRankAndMyIndex(MonoBehaviour gameobject, CallBackHandler callBack){
        GetRankAndMyIndex(gameobject,callBack,"score1");
    }
    
    public static void ReportScore(int score, string scoreType)
    {
        string url = hostaddress + "reportScore";
        WWWForm form = new WWWForm();        
        form.AddField("bundle", bundleIdentifer);
        form.AddField("scoreType", scoreType);
        form.AddField("pid", SystemInfo.deviceUniqueIdentifier);
        form.AddField("score", score + string.Empty);
        // The request starts here, and no code waits for it or reads its result.
        WWW www = new WWW(url, form);
    }

    /// <summary>
    /// The coroutine belongs to the given MonoBehaviour, so it stops if that object is disabled or
    /// destroyed.
    /// </summary>
    public static void GetRankAndMyIndex(MonoBehaviour gameobject, CallBackHandler callBack, string scoreType){
        gameobject.StartCoroutine(POST(scoreType, callBack));
    }

    public static IEnumerator POST(string scoreType, CallBackHandler callBack)
    {
        string url = hostaddress + "getRankAndMyIndex";
        WWWForm form = new WWWForm();
        form.AddField("bundle", bundleIdentifer);
        form.AddField("scoreType", scoreType);
        form.AddField("pid", SystemInfo.deviceUniqueIdentifier);
        WWW www = new WWW(url, form);
        yield return www;
        
        // On a network error the message is only logged and the callback is never called.
        if (www.error != null)
        {
            Debug.Log("error is :" + www.error);            
        }
        else
        {
            // The first and last characters are dropped, the rest is split on commas, the first
            // number becomes my index and the others become the ranks. For example, "[3,90,80]"
            // gives index 3 and ranks {90, 80}. A field that is not a number makes int.Parse
            // throw.
            string[] rankString = www.text.Substring(1, www.text.Length -2).Split(',');
            int MyRankIndex = int.Parse(rankString[0]);
            int[] ranks = new int[rankString.Length-1];
            for (int i = 1; i < rankString.Length; i++)
            {
                ranks[i-1] = int.Parse(rankString[i]);
            }            
            callBack(ranks, MyRankIndex);
        }

    }

  
}
