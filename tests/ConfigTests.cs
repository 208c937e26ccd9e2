/*
 * Runs the "config" command on a throwaway copy of the Plugins folder, so the tracked plugin files
 * are never rewritten. The tests then check the Android manifest, the iOS header and the share
 * image the command writes. Config points Application.dataPath at the copy only for the length of
 * one Run and puts it back afterwards, so the next test sees the real assets again.
 */
using System.IO;
using UnityEngine;
using Xunit;
using static Play;

public class ConfigTests
{
    static readonly string assets = Application.dataPath;

    // The config on a copy of the tracked plugin files; gives the manifest, the header, the copy
    // and what was printed.
    static string[] Config(string orientation)
    {
        // The Guid gives each call its own folder, so the three Config calls in one test do not
        // copy over each other.
        string copy = Path.Combine(Path.GetTempPath(), "badminton-assets-" + System.Guid.NewGuid());
        foreach (string file in Directory.GetFiles(Path.Combine(assets, "Plugins"), "*", SearchOption.AllDirectories))
        {
            // The path relative to the assets folder is kept, so the copy holds the same
            // Plugins/... layout the command expects under dataPath.
            string to = Path.Combine(copy, Path.GetRelativePath(assets, file));
            Directory.CreateDirectory(Path.GetDirectoryName(to));
            File.Copy(file, to);
        }
        // Dispose releases nothing here. In Unity it frees the Java-side reference, but this stub
        // holds no Java object.
        Application.dataPath = copy;
        string printed;
        try
        {
            printed = Run("config " + orientation);
        }
        finally
        {
            // This sits in finally so the path is restored even when Run throws, keeping later
            // tests off a stale copy.
            Application.dataPath = assets;
        }
        // The tests index this array: 0 is the manifest, 1 the header, 2 the copy's root and 3 the
        // printed text.
        return new[] { File.ReadAllText(copy + "/Plugins/Android/AndroidManifest.xml"), File.ReadAllText(copy + "/Plugins/iOS/MyParameters.h"), copy, printed };
    }

    [Fact]
    public void ConfigRewritesTheManifestTheShareImageAndTheHeader()
    {
        Launch("wait 0.1");
        EasySDK sdk = EasySDK.Instance;
        sdk.weixinAppId = "wx1";
        sdk.qqAppSecret = "qs1";
        // The header check below expects this empty title to be written as the placeholder text
        // 分享标题.
        sdk.shareTitle = "";
        string[] files = Config("LandscapeLeft");
        Assert.Contains("<meta-data android:name=\"UMENG_APPKEY\" android:value=\"YOUR_UMENG_APP_KEY\"/>", files[0]);
        Assert.Contains("<meta-data android:name=\"weixinAppID\" android:value=\"wx1\"/>", files[0]);
        Assert.Contains("<meta-data android:name=\"qqAppSecret\" android:value=\"qs1\"/>", files[0]);
        Assert.Contains("\nandroid:screenOrientation=\"landscape\"\n", files[0]);
        Assert.Contains("NSString *weixinAppId = @\"wx1\";", files[1]);
        Assert.Contains("NSString *shareTitle = @\"分享标题\";", files[1]);
        Assert.Contains("NSString *adsMogokey = @\"YOUR_ADSMOGO_APP_KEY\";", files[1]);
        BigGustave.Png png = BigGustave.Png.Open(files[2] + "/Plugins/Android/res/drawable-ldpi/shareimg.jpg");
        Assert.Equal(64, png.Width);

        Assert.Contains("\nandroid:screenOrientation=\"portrait\"\n", Config("Portrait")[0]);
        // An orientation the command does not map is written into the manifest exactly as given.
        Assert.Contains("\nandroid:screenOrientation=\"Unknown\"\n", Config("Unknown")[0]);
    }

    [Fact]
    public void WithoutAShareImageConfigLogsTheErrorAndStillRewritesTheManifest()
    {
        Launch("wait 0.1");
        EasySDK sdk = EasySDK.Instance;
        sdk.shareimg = null;
        sdk.umengAppKey = "key2";
        // AutoRotation is expected to come out as "landscape" in the manifest.
        string[] files = Config("AutoRotation");
        Assert.Contains("Error: 请先把要分享的图片设置成readable", files[3]);
        Assert.Contains("<meta-data android:name=\"UMENG_APPKEY\" android:value=\"key2\"/>", files[0]);
        Assert.Contains("\nandroid:screenOrientation=\"landscape\"\n", files[0]);
    }
}
