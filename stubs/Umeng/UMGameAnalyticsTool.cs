// Stand-in for the Umeng game analytics plug-in's C# side: it is handed the Java agent class once,
// and says so, as no phone runs here.
using UnityEngine;

namespace UMGameAnalyticsLibForAndroid
{
    public static class UMGameAnalyticsTool
    {
        static AndroidJavaClass agent;

        public static void Init(AndroidJavaClass agentClass)
        {
            agent = agentClass;
            Debug.Log("UMGameAnalyticsTool.Init(" + agent + ")");
        }
    }
}
