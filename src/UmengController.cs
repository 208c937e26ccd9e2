/*
 * Android bridge to the game analytics agent class. The nested SingletonHolder loads that Java
 * class and the current activity on first use, and each method calls a static Java method on that
 * class, passing the activity as context. InitUmeng must run first, because it calls init and sets
 * channel, which EasySDK reads for onResume.
 */
using System;
using UnityEngine;


public class UmengController
{
    /// <summary>
    /// 初始化umeng帐号
    /// </summary>
    /// <param name="appkey"></param>
    public static String channel = null;
    public static void InitUmeng(String appkey)
    {

        // Fixed channel label; channel stays null until this line runs.
        channel = "androidmarket";
        UMGameAgentInit();
        Agent.CallStatic("startLevel", "Game");
    }


    /// <summary>
    /// 启动意见反馈（意见反馈）
    /// </summary>
    public static void UmengFeedBack()
    {

        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("ShowFeedback");

    }


    /// <summary>
    /// The first access to either property runs SingletonHolder's static constructor, so the Java
    /// lookups happen once and stay cached for the life of the process.
    /// </summary>
    protected static AndroidJavaClass Agent { get { return SingletonHolder.instance_mobclick; } }
    protected static AndroidJavaObject Context { get { return SingletonHolder.instance_context; } }

    static class SingletonHolder
    {
        public static AndroidJavaClass instance_mobclick;
        public static AndroidJavaObject instance_context;
        static SingletonHolder()
        {
            instance_mobclick = new AndroidJavaClass("com.umeng.analytics.game.UMGameAgent");
     
            // The helper is initialised with the agent class before the activity is fetched.
            UMGameAnalyticsLibForAndroid.UMGameAnalyticsTool.Init(instance_mobclick);
            // The using block disposes only the UnityPlayer class handle; the activity reference
            // is kept.
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                instance_context = jc.GetStatic<AndroidJavaObject>("currentActivity");
            }  
        }
     
    }

    //初始化
    public static void UMGameAgentInit()
    {
        Agent.CallStatic("init", Context);
        
    }

    /**
   * 统计应用启动数据
   *
   * 不加端口参数调用该接口，SDK默认发送数据到www.umeng.com/game
   * 如果则需要策略模式，强制发送到国内或国外的服务器，请调用带server参数的接口
   *
   * @param Context
   * 当前宿主进程的ApplicationContext上下文
   */

    public static void onResume()
    {
        Agent.CallStatic("onResume", Context);
    }
    /**
     * 统计应用启动数据，
     * <p/>
     * 不加端口参数调用该접口，SDK默认发送数据到api.umeng.com
     * 如果则需要策略模式，强制发送到国内或国外的服务器，请调用带server参数的接口
     *
     * @param context
     *           宿主上下文
     * @param appkey
     *           友盟账号Appkey
     * @param channelId
     *           渠道名称
     */
    public static void onResume(string appkey, String channelId)
    {
        // Overload with app key and channel, which EasySDK uses both on start and on resume.
        Agent.CallStatic("onResume", Context, appkey, channelId);
    }

    /**
   * 友盟游戏统计的暂停接口
   *
   * 当应用场景不继续时（Home预留），调用该函数，保存当前场景内统计时长
   * 如果Activity场景不继续，请在onPause中调用，具体参考下面的例子
   * 如果是Activity场景继续(按back回退键，或通过startactivityforresult打开另外一个新的Activity)，请不要在onPause中调用该接口,避免影响统计时间的准确性.
   *
   * @param context
   *          当前宿主进程的ApplicationContext上下文
   *          
   *          
   *     示例:
   *	  public class MainActivity extends Activity
   *
   *	  @Override
   *	public void onPause() {
   *		super.onPause();
   *		if(!"Activity无继续Activity")
   *			MobclickAgent.onPause(this);
   *		}
   */
    public static void onPause()
    {
        Agent.CallStatic("onPause", Context);
    }


    /**
     *  一个新的接口 onKillProcess 这个接口可以在退出程序时调用 会将游戏统计时长存储起来。
     *  <p/>
     * @param context
     */
    public static void onKillProcess()
    {
        Agent.CallStatic("onKillProcess", Context);
    }

    
}
