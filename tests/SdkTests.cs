/*
 * Checks that the game's SDK wrappers turn calls into the printed lines that stand for phone-side
 * calls, with arguments and in order. Most tests either launch the game through Play or call a
 * wrapper directly inside Capture, then compare the filtered printed lines. One test instead runs
 * the host as its own dotnet process, giving it the same PlayerPrefs file path through an
 * environment variable and its commands on standard input. Other tests check the single EasySDK
 * object, the app-id-keyed prefs wrapper and the game start and over events.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using static Play;
using static UnityEngine.Engine;

public class SdkTests
{
    /// <summary>
    /// Keeps only lines starting with "Android: " or "UMGame", in printed order, so a test can
    /// compare call sequences and ignore all other output.
    /// </summary>
    static string[] Calls(string printed)
    {
        return printed.Split('\n').Where(l => l.StartsWith("Android: ") || l.StartsWith("UMGame")).ToArray();
    }

    [Fact]
    public void StartUpPauseResumeAndQuitReachThePhoneInOrder()
    {
        // Runs Host.dll from the test output folder as a separate process, so start-up, pause,
        // resume and quit come from a real launch and not from this process's statics.
        ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Host.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true
        };
        start.Environment["PLAYERPREFS"] = PlayerPrefs.file;
        Process host = Process.Start(start);
        // Closing standard input ends the command stream, and ReadToEnd then waits until the host
        // closes its output. The expected list ends with onKillProcess after the second Escape.
        host.StandardInput.Write("wait 0.1\npause\nresume\nkey Escape\nwait 0.1\nkey Escape\nwait 0.1\n");
        host.StandardInput.Close();
        string printed = host.StandardOutput.ReadToEnd();
        host.WaitForExit();
        string agent = "Android: com.umeng.analytics.game.UMGameAgent.";
        Assert.Equal(new[]
        {
            "UMGameAnalyticsTool.Init(com.umeng.analytics.game.UMGameAgent)",
            agent + "init(currentActivity)",
            agent + "startLevel(Game)",
            agent + "onResume(currentActivity, YOUR_UMENG_APP_KEY, androidmarket)",
            "Android: currentActivity.initShare(YOUR_UMENG_APP_KEY, 分享标题, 分享内容, http://www.brivitra.example, True, True, True)",
            "Android: currentActivity.initSSWAD(, 游戏大厅)",
            agent + "onPause(currentActivity)",
            agent + "onResume(currentActivity, YOUR_UMENG_APP_KEY, androidmarket)",
            agent + "onKillProcess(currentActivity)"
        }, Calls(printed));
    }

    [Fact]
    public void OneEasySDKOnlyAndInstanceFindsOrMakesIt()
    {
        Launch("wait 0.1");
        EasySDK first = EasySDK.Instance;
        // After a launch, Instance is the component on the object named EasySDK.
        Assert.Same(Find("EasySDK").GetComponent<EasySDK>(), first);
        // When a second EasySDK is added on a new object, that object can no longer be found, and
        // Instance stays the first one.
        new GameObject("Second").AddComponent<EasySDK>();
        Assert.Null(Find("Second"));
        Assert.Same(first, EasySDK.Instance);
        // Engine.Reset clears what a new process would start anew, so Instance then finds or makes
        // a different component on an EasySDK object.
        Engine.Reset();
        Assert.NotSame(first, EasySDK.Instance);
        Assert.Same(Find("EasySDK").GetComponent<EasySDK>(), EasySDK.Instance);
    }

    [Fact]
    public void TheDemoScenesButtonsShareAndOpenFeedbackAndBackExits()
    {
        // The true argument loads the demo scene. The gui points (210, 10) and (210, 100) fall
        // inside the Share rect (200, 0, 150, 80) and the Feedback rect (200, 90, 150, 80) printed
        // by show, because 10 lies in 0..80 and 100 lies in 90..170.
        string printed = Launch("wait 0.1\nshow\ngui 210 10\nwait 0.02\ngui 210 100\nwait 0.02\nkey Escape\nwait 0.05", true);
        Assert.Contains("button (200, 0, 150, 80) Share", printed);
        Assert.Contains("button (200, 90, 150, 80) Feedback", printed);
        // Only the last three calls are compared, which skips the start-up calls that come before
        // them.
        Assert.Equal(new[] { "Android: currentActivity.openShare(分享内容, 标题)", "Android: currentActivity.ShowFeedback()", "Android: currentActivity.exitSSW()" },
            Calls(printed).Skip(Calls(printed).Length - 3));
    }

    [Fact]
    public void PlatformCallsReachTheActivityWithTheirArguments()
    {
        // No Launch here, so Capture only redirects Console, and it fails the test if "Exception"
        // is printed.
        string printed = Capture(() =>
        {
            SSWPlatform.InitSSW("id", "secret");
            SSWPlatform.InitSSWADS("id");
            SSWPlatform.ExitSSWADS();
            SSWPlatform.ReportScore("12");
            SSWPlatform.ShowRank();
            SSWPlatform.ShowRank(true);
            SSWPlatform.ShowRank(false, "time");
        });
        Assert.Equal(new[]
        {
            "Android: currentActivity.SSWInit(id, secret)", "Android: currentActivity.initSSWAD(id, 游戏大厅)", "Android: currentActivity.exitSSW()",
            "Android: currentActivity.SSWUpdateScore(12)", "Android: currentActivity.SSWShowRank()", "Android: currentActivity.SSWShowRank(True)",
            "Android: currentActivity.SSWShowRank(False, time)"
        }, Calls(printed));
    }

    [Fact]
    public void SSWPrefsKeepValuesUnderTheAppIdOnlyAfterInit()
    {
        Launch("");
        // Before SSWPrefs.Init, each of these three calls prints one error line. The getters
        // return the given default, and SetInt stores nothing.
        string printed = Capture(() =>
        {
            SSWPrefs.SetInt("a", 1);
            Assert.Equal(5, SSWPrefs.GetInt("a", 5));
            Assert.Equal("x", SSWPrefs.GetString("s", "x"));
        });
        Assert.Equal(3, printed.Split('\n').Count(l => l.StartsWith("Error: 请先初始化随身玩id")));
        Assert.False(PlayerPrefs.HasKey("10000_a"));

        // After Init, keys are stored in PlayerPrefs with the id and an underscore in front, so
        // "a" becomes "14632_a".
        SSWPrefs.Init("14632");
        SSWPrefs.SetInt("a", 1);
        SSWPrefs.SetFloat("f", 2.5f);
        SSWPrefs.SetString("s", "text");
        Assert.Equal(1, PlayerPrefs.GetInt("14632_a"));
        Assert.Equal(1, SSWPrefs.GetInt("a"));
        Assert.Equal(2.5f, SSWPrefs.GetFloat("f"));
        Assert.Equal("text", SSWPrefs.getString("s"));
        Assert.Equal(7, SSWPrefs.GetInt("missing", 7));
        Assert.Equal(0.5f, SSWPrefs.GetFloat("missing", 0.5f));
        Assert.Equal("x", SSWPrefs.GetString("missing", "x"));
        SSWPrefs.DeleteKey("a");
        Assert.Equal(0, SSWPrefs.GetInt("a"));
        SSWPrefs.Save();
        // Save writes the prefixed key, a tab, s, a tab and then the value as one line of the
        // file.
        Assert.Contains("14632_s\ts\ttext", File.ReadAllLines(PlayerPrefs.file));
        SSWPrefs.DeleteAll();
        Assert.False(PlayerPrefs.HasKey("14632_s"));
    }

    [Fact]
    public void AnalyticsCallsReachTheAgentOrTheActivity()
    {
        string printed = Capture(() =>
        {
            UmengController.InitUmeng("key");
            UmengController.UmengFeedBack();
            UmengController.onResume();
            UmengController.onResume("key", "channel");
            UmengController.onPause();
            UmengController.onKillProcess();
        });
        string agent = "Android: com.umeng.analytics.game.UMGameAgent.";
        // Lines starting with UMGame are dropped here. onResume with no arguments prints only the
        // activity.
        Assert.Equal(new[]
        {
            agent + "init(currentActivity)", agent + "startLevel(Game)", "Android: currentActivity.ShowFeedback()", agent + "onResume(currentActivity)",
            agent + "onResume(currentActivity, key, channel)", agent + "onPause(currentActivity)", agent + "onKillProcess(currentActivity)"
        }, Calls(printed).Where(l => !l.StartsWith("UMGame")));
        Assert.Equal("androidmarket", UmengController.channel);
    }

    [Fact]
    public void SocialCallsReachTheActivity()
    {
        string printed = Capture(() =>
        {
            SocialSdkController.InitSocial("key", "title", "content", "url", true, false, true);
            SocialSdkController.OpenShare("content", "title");
            // OpenShare given only content prints an empty second argument.
            SocialSdkController.OpenShare("content");
        });
        Assert.Equal(new[]
        {
            "Android: currentActivity.initShare(key, title, content, url, True, False, True)",
            "Android: currentActivity.openShare(content, title)", "Android: currentActivity.openShare(content, )"
        }, Calls(printed));
    }

    [Fact]
    public void GameEventsReachEverySubscriberAndNoneIsFine()
    {
        // The private static event fields are set to null by reflection, which drops subscribers
        // left by other tests and checks that triggering with no subscriber does not throw.
        foreach (string name in new[] { "GameStart", "GameOver" })
            typeof(GameEventManager).GetField(name, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        GameEventManager.TriggerGameStart();
        GameEventManager.TriggerGameOver();
        int starts = 0, overs = 0;
        GameEventManager.GameStart += () => starts++;
        GameEventManager.GameStart += () => starts++;
        GameEventManager.GameOver += () => overs++;
        GameEventManager.TriggerGameStart();
        GameEventManager.TriggerGameOver();
        Assert.Equal(2, starts);
        Assert.Equal(1, overs);
        // Launching the game triggers GameStart once more, and both subscribers run, so starts
        // goes from 2 to 4.
        Launch("wait 0.1");
        Assert.Equal(4, starts);
    }
}
