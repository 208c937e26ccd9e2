/*
 * Keeps a single, persistent MonoBehaviour that holds the inspector settings for sharing,
 * analytics and ads, and passes calls on to the Android bridges UmengController,
 * SocialSdkController and SSWPlatform. Awake keeps the first instance across scene loads and
 * destroys later ones. Start then sets up analytics, sharing and the ad platform, in that order.
 * The static Call methods go through the stored instance, and SSWSdkConfig writes the same
 * settings into the Android manifest and the iOS header through SDKUtil.
 */
using UnityEngine;
using System.Runtime.InteropServices;

/// <summary>
/// 单机无限SDK接口类
/// </summary>
public class EasySDK : MonoBehaviour
{

    #region IOS Share

    /// <summary>
    /// The "__Internal" library name binds these to native functions linked into the iOS app
    /// binary.
    /// </summary>
    [DllImport("__Internal")]
    extern static public void _umengShare(string shareContent);
    
    [DllImport("__Internal")]
    extern static public void _umengFeedBack();

    [DllImport("__Internal")]
    extern static public void _initAds(int adsPoint);

    [DllImport("__Internal")]
    extern static public void _showAds();
    [DllImport("__Internal")]
    extern static public void _hideAds();
    
    [DllImport("__Internal")]
    extern static public void _purchases(string productID);
    #endregion


    private static EasySDK instance;

    #region
    /// <summary>
    /// 友盟app key
    /// </summary>
    public string umengAppKey = "YOUR_UMENG_APP_KEY";
    /// <summary>
    /// 分享是否使用qq分享
    /// </summary>
    public bool shareUseQQ = true;

    /// <summary>
    /// 分享是否使用微信分享
    /// </summary>
    public bool shareUseWeixin = true;

    /// <summary>
    /// 分享是否使用微博分享
    /// </summary>
    public bool shareUseWeibo = true;

    /// <summary>
    /// 图片
    /// </summary>
    public Texture2D shareimg;

    /// <summary>
    /// 微信开发者appid
    /// </summary>
    public string weixinAppId = "YOUR_WEIXIN_APP_ID";

    /// <summary>
    /// 微信开发者appsecret
    /// </summary>
    public string weixinAppSecret = "YOUR_WEIXIN_APP_SECRET";

    /// <summary>
    /// 腾讯开发者appid
    /// </summary>
    public string qqAppId = "YOUR_QQ_APP_ID";

    /// <summary>
    /// 腾讯开发者appsecret
    /// </summary>
    public string qqAppSecret = "YOUR_QQ_APP_SECRET";

    /// <summary>
    /// 分享的标题
    /// </summary>
    public string shareTitle = "分享标题";
      /// <summary>
      /// Default share text passed to InitSocial in Start; it is private, so the inspector does not
      /// set it.
      /// </summary>
      string shareContent="分享内容";  
    /// <summary>
    /// 分享的url
    /// </summary>
    public string shareUrl = "http://www.brivitra.example";

    /// <summary>
    /// ios芒果广告 appkey
    /// </summary>
    private string adsMogoKey = "YOUR_ADSMOGO_APP_KEY";

    /// <summary>
    /// Mirrors the last pause flag received in OnApplicationPause.
    /// </summary>
    private bool isPause = true;

    /// <summary>
    /// Passed to SSWPlatform.InitSSWADS in Start; stays empty unless set in the inspector.
    /// </summary>
    public string sswAppId = string.Empty;
    public string sswAppkey = string.Empty;
    #endregion

    /// <summary>
    /// 初始化EasySDK对象
    /// </summary>
    public static EasySDK Instance
    {

        get
        {
            if (instance == null)
            {
                // Lazy lookup: reuses an EasySDK already in the scene, or else creates a new
                // GameObject for one, so this property does not return null.
                instance = FindObjectOfType(typeof(EasySDK)) as EasySDK;

                if (instance == null)
                {
                    instance = new GameObject("EasySDK").AddComponent<EasySDK>();
                }
            }
            return instance;
        }
    }

    void Awake()
    {

        Debug.Log("awake+++++++EasySDK");

        // The first instance wins and survives scene loads; a copy in a later scene destroys its
        // own GameObject, and the return skips the rest of Awake.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (instance != this)
        {
            Destroy(gameObject);
            return;
        }


    }

    void Start()
    {

        // InitUmeng sets UmengController.channel, which the onResume call reads next, so this
        // order matters. Every call in Start goes through Android Java classes.
        UmengController.InitUmeng(umengAppKey);
        UmengController.onResume(umengAppKey, UmengController.channel);

        // Passes the share title, text and link, together with the three platform toggles, to the
        // activity's share setup.
        SocialSdkController.InitSocial(umengAppKey, shareTitle
            , shareContent, shareUrl, shareUseQQ, shareUseWeixin, shareUseWeibo);
        //初始化社区
        SSWPlatform.InitSSWADS(sswAppId);

     
    }

    /// <summary>
    /// 程序暂停调用
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        // Unity calls this on both pause and resume, with the pause flag.
        isPause = pauseStatus;
        // On pause, session time is stored with onPause; on resume, the session reopens with the
        // same key and channel used in Start.
        if (isPause) {
            UmengController.onPause();
        } else {
            UmengController.onResume(umengAppKey, UmengController.channel);
        }
    }

    /// <summary>
    /// 退出程序时调用
    /// </summary>
    void OnApplicationQuit()
    {
        // Lets the analytics agent store session time before the process ends.
        UmengController.onKillProcess();
    }


    void UmengShare(string shareContent)
    {
        SocialSdkController.OpenShare(shareContent);
    }

    void UmengShare(string shareContent, string shareTitle)
    {
        SocialSdkController.OpenShare(shareContent, shareTitle);
    }

    void UmengFeedBack()
    {
        UmengController.UmengFeedBack();
    }

    void ExitSSW()
    {
        SSWPlatform.ExitSSWADS();
    }

    /// <summary>
    /// These static entry points use the instance field directly rather than Instance, so they need
    /// an EasySDK that has already run Awake.
    /// </summary>
    public static void CallShare(string shareContent)
    {
        instance.UmengShare(shareContent);
    }

    public static void CallShare(string shareContent, string shareTitle)
    {
        instance.UmengShare(shareContent, shareTitle);
    }

    public static void CallFeedBack()
    {
        instance.UmengFeedBack();
    }

    public static void CallInitAds(int adsPoint)
    {

    }

    public static void CallShowAds()
    {

    }

    public static void CallHideAds()
    {
    }

    public static void CallPurchases(string productID)
    {
    }
    /// <summary>
    /// 配置单机无限sdk
    /// </summary>
    /// <param name="orientationStr"></param>
    public void SSWSdkConfig(string orientationStr) {

        // Rewrites the Android manifest and copies the share image, then rewrites the iOS header;
        // orientationStr affects only the Android side.
        SDKUtil.AndriodConfig(shareimg, umengAppKey, weixinAppId
            , weixinAppSecret, qqAppId, qqAppSecret, orientationStr);
        
        SDKUtil.IOSConfig(umengAppKey, weixinAppId
            , weixinAppSecret, qqAppId, qqAppSecret, shareTitle, shareUrl, adsMogoKey);
    }

    #region 分享回调
    /// <summary>
    /// 分享成功的回调
    /// </summary>
    public void ShareCallBack()
    {
        // These callbacks only log; a share or payment result changes no state here.
        Debug.Log("UnityShareCallBack");
    }

    /// <summary>
    /// 分享失败的回调
    /// </summary>
    public void ShareCallBackFailed() {
        Debug.Log("UnityShareCallBackFailed");
    }

    /// <summary>
    /// 支付成功
    /// </summary>
    /// <param name="productID"></param>
    public void PaySuccess(string productID) {

        Debug.Log("PaySuccess-" + productID);
    }

    /// <summary>
    /// 支付失败
    /// </summary>
    /// <param name="productID"></param>
    public void PayFailed(string productID) {

        Debug.Log("PayFailed-"+productID);
    }

    #endregion

    public static void CallExit() {
        // Passes the exit on to SSWPlatform.ExitSSWADS, which calls exitSSW on the Android
        // activity.
        instance.ExitSSW();
            
    }
}
