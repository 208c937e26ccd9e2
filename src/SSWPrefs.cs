/*
 * Wraps PlayerPrefs so that each key is stored as sswAppid + "_" + key, which keeps the values of
 * one app id apart from those of others. Init must be called first. Until then every method logs
 * an error and does nothing: setters skip the write, and getters return the given default, 0 or an
 * empty string. For example, after Init("42"), SetInt("best", 5) writes the key "42_best".
 */
using UnityEngine;

public class SSWPrefs : MonoBehaviour{
    public static string sswAppid="10000";
    /// <summary>
    /// No method resets this flag, so a single Init call is enough for all later calls.
    /// </summary>
    private static bool hasInited = false;
    public static void Init(string sswAppid){

        SSWPrefs.sswAppid = sswAppid;
        hasInited = true;

    }
    
    private static bool checkInit(){
        if( !hasInited ){
           Debug.LogError("请先初始化随身玩id,在使用SSWPrefs之前先调用SSWPrefs.Init(\"sswappid\")");
           return false;
        }
        return true;
    }
    
    public static void SetInt(string key, int value) {  
        if( !checkInit() ){
           return;
        }
        PlayerPrefs.SetInt(sswAppid + "_" + key, value);
	}

	public static void SetFloat(string key, float value)
    {
        if( !checkInit() ){
           return;
        }
        PlayerPrefs.SetFloat(sswAppid + "_" + key, value);  
	}
	
	public static void SetString(string key, string value) {
	   if( !checkInit() ){
           return;
        }
        PlayerPrefs.SetString(sswAppid + "_" + key, value);
	}

    public static int GetInt(string key, int defaultValue){ 
        if( !checkInit() ){
           return defaultValue;
        }
        return PlayerPrefs.GetInt(sswAppid + "_" + key, defaultValue);        
    }
    
    /// <summary>
    /// When the stored key is missing, PlayerPrefs returns 0.
    /// </summary>
    public static int GetInt(string key){ 
        if( !checkInit() ){
           return 0;
        }
        return PlayerPrefs.GetInt(sswAppid + "_" + key);        
    }
    
    public static float GetFloat(string key, float defaultValue){ 
        if( !checkInit() ){
           return defaultValue;
        }
        return PlayerPrefs.GetFloat(sswAppid + "_" + key, defaultValue);       
    }
    
    public static float GetFloat(string key){ 
        if( !checkInit() ){
           return 0;
        }
        return PlayerPrefs.GetFloat(sswAppid + "_" + key);
    }
    
    public static string GetString(string key, string defaultValue){  
        if( !checkInit() ){
           return defaultValue;
        }
        return PlayerPrefs.GetString(sswAppid + "_" + key,defaultValue);
    }
    
    /// <summary>
    /// This one is lowercase and, before Init, returns string.Empty instead of a caller-supplied
    /// default.
    /// </summary>
    public static string getString(string key){  
        if( !checkInit() ){
           return string.Empty;
        }
        return PlayerPrefs.GetString(sswAppid + "_" + key);
    }
    
    public static void DeleteKey(string key)
    {
        if( !checkInit() ){
           return;
        }
        PlayerPrefs.DeleteKey(sswAppid+"_"+key);
    }

	 /// <summary>
	 /// This removes every PlayerPrefs key, including those stored under other prefixes.
	 /// </summary>
	 public static void DeleteAll()
    {
        if( !checkInit() ){
           return;
        }
        PlayerPrefs.DeleteAll();
    }
    
    /// <summary>
    /// Save flushes PlayerPrefs to disk. If it is not called, Unity saves on a normal quit.
    /// </summary>
    public static void Save(){
        if( !checkInit() ){
           return;
        }
        PlayerPrefs.Save();
    }
}
