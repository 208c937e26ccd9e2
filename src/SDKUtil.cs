/*
 * Patches plugin config files in place. Each config method reads a file line by line, replaces any
 * line that carries a known key with a newly built line holding the new value, and writes the
 * whole text back through saveFile. The Android path also writes the share image into the plugin's
 * drawable folder. Lines are matched by substring rather than parsed, so each setting must sit on
 * a line of its own.
 */
using UnityEngine;
using System.IO;

public class SDKUtil
{
    /// <summary>
    /// 配置Android平台的参数
    /// </summary>
    /// <param name="shareimg"></param>
    /// <param name="umengAppKey"></param>
    /// <param name="weixinAppId"></param>
    /// <param name="weixinAppSecret"></param>
    /// <param name="qqAppId"></param>
    /// <param name="qqAppSecret"></param>
    /// <param name="orientationStr"></param>
    public static void AndriodConfig(Texture2D shareimg, string umengAppKey, string weixinAppId
        , string weixinAppSecret, string qqAppId, string qqAppSecret, string orientationStr)
    {

        //配置AndriodMainifest.xml
        string path = Application.dataPath + "/Plugins/Android/AndroidManifest.xml";
        // Application.dataPath is the project's Assets folder in the editor; the manifest must
        // already exist there, because readAndriodFile opens it for reading.
        string content = readAndriodFile(path, umengAppKey, weixinAppId
            , weixinAppSecret, qqAppId, qqAppSecret, orientationStr);
        saveFile(path, content);
        if (shareimg != null)
        {
            string imgPath = Application.dataPath + "/Plugins/Android/res/drawable-ldpi/shareimg.jpg";
            // EncodeToPNG needs a readable texture, as the error below says. It runs before the
            // file is opened, so a failure leaves any earlier image whole. FileMode.Create
            // replaces any earlier image.
            byte[] png = shareimg.EncodeToPNG();
            BinaryWriter writer = new BinaryWriter(new FileStream(imgPath, FileMode.Create));
            writer.Write(png);
            writer.Flush();
            writer.Close();
            Debug.Log("commit succuss");
        }
        else
        {
            // Reached only when shareimg is null; a texture that is not readable fails in
            // EncodeToPNG above instead.
            Debug.LogError("请先把要分享的图片设置成readable，然后拖到EasySDK的shareimg");
        }

    }

    /// <summary>
    /// 配置ios信息
    /// </summary>
    /// <param name="umengAppKey"></param>
    /// <param name="weixinAppId"></param>
    /// <param name="weixinAppSecret"></param>
    /// <param name="qqAppId"></param>
    /// <param name="qqAppSecret"></param>
    /// <param name="shareTitle"></param>
    /// <param name="shareUrl"></param>
    public static void IOSConfig(string umengAppKey, string weixinAppId, string weixinAppSecret
       , string qqAppId, string qqAppSecret, string shareTitle, string shareUrl, string adsMogoKey)
    {

        // Same read, rewrite and save cycle as on Android, applied to a header of string
        // constants.
        string path = Application.dataPath + "/Plugins/iOS/MyParameters.h";
        string content = readIOSFile(path, umengAppKey, weixinAppId, weixinAppSecret, qqAppId, qqAppSecret
            , shareTitle, shareUrl,adsMogoKey);
        saveFile(path, content);
    }

    /// <summary>
    /// 读取配置android的AndroidMainifest文件，配置信息
    /// </summary>
    /// <param name="path"></param>
    /// <param name="umengAppKey"></param>
    /// <param name="weixinAppId"></param>
    /// <param name="weixinAppSecret"></param>
    /// <param name="qqAppId"></param>
    /// <param name="qqAppSecret"></param>
    /// <param name="orientationStr"></param>
    /// <returns></returns>
    public static string readAndriodFile(string path, string umengAppKey, string weixinAppId
        , string weixinAppSecret, string qqAppId, string qqAppSecret, string orientationStr)
    {
        // ReadLine drops line endings and each line is written back with "\n", so CRLF files
        // become LF and the output always ends with a newline. Replaced lines also lose their
        // indentation.
        StreamReader reader = File.OpenText(path);
        string content = string.Empty;
        string tmp;
        while ((tmp = reader.ReadLine()) != null)
        {
            // A matching line is replaced whole, so any other attribute on it is dropped. The
            // value is not checked: a null value becomes an empty string when concatenated.
            if (tmp.Contains("UMENG_APPKEY") && tmp.Contains("meta-data"))
            {
                tmp = "<meta-data android:name=\"UMENG_APPKEY\" android:value=\"" + umengAppKey + "\"/>";

            }
            if (tmp.Contains("weixinAppID") && tmp.Contains("meta-data"))
            {
                tmp = "<meta-data android:name=\"weixinAppID\" android:value=\"" + weixinAppId + "\"/>";
            }
            if (tmp.Contains("weixinAppSecret") && tmp.Contains("meta-data"))
            {
                tmp = "<meta-data android:name=\"weixinAppSecret\" android:value=\"" + weixinAppSecret + "\"/>";
            }

            // The qq entries change only when the value is not null; an empty string still
            // overwrites them.
            if (tmp.Contains("qqAppID") && tmp.Contains("meta-data") && qqAppId != null)
            {
                tmp = "<meta-data android:name=\"qqAppID\" android:value=\"" + qqAppId + "\"/>";
            }

            if (tmp.Contains("qqAppSecret") && tmp.Contains("meta-data") && qqAppSecret != null)
            {
                tmp = "<meta-data android:name=\"qqAppSecret\" android:value=\"" + qqAppSecret + "\"/>";
            }

            // Any line holding this attribute becomes the attribute alone. The mapping is:
            // "LandscapeLeft" or "AutoRotation" to "landscape", and "Portrait" or
            // "PortraitUpsideDown" to "portrait"; any other text is written as given.
            // orientationStr is reassigned, so later matching lines reuse the mapped value, and a
            // null orientationStr throws here.
            if (tmp.Contains("android:screenOrientation"))
            {
                if (orientationStr.Contains("Landscape") || orientationStr.Contains("AutoRotation"))
                {
                    orientationStr = "landscape";
                }
                if (orientationStr.Contains("Portrait"))
                {
                    orientationStr = "portrait";

                }
                tmp = "android:screenOrientation=\"" + orientationStr + "\"";
            }
            content += (tmp + "\n");
        }
        reader.Close();
        reader.Dispose();
        return content;
    }

    /// <summary>
    /// 读取ios的配置信息
    /// </summary>
    /// <param name="path"></param>
    /// <param name="umengAppKey"></param>
    /// <param name="weixinAppId"></param>
    /// <param name="weixinAppSecret"></param>
    /// <param name="qqAppId"></param>
    /// <param name="qqAppSecret"></param>
    /// <param name="shareTitle"></param>
    /// <param name="shareUrl"></param>
    /// <returns></returns>
    public static string readIOSFile(string path, string umengAppKey, string weixinAppId, string weixinAppSecret
        , string qqAppId, string qqAppSecret, string shareTitle, string shareUrl,string adsMogoKey)
    {
        string content = string.Empty;
        StreamReader reader = File.OpenText(path);
        string tmp;
        while ((tmp = reader.ReadLine()) != null)
        {
            // Each "*name" marker matches the line whose pointer declaration has that name, and
            // the match is case-sensitive, so the ads key needs "*adsMogokey" with a lowercase k.
            // A null or empty value leaves the header line as it was, unlike the Android path.
            if (tmp.Contains("*umengAppKey") && umengAppKey != null && umengAppKey != string.Empty)
            {
                tmp = "NSString *umengAppKey = @\"" + umengAppKey + "\";";
            }
            if (tmp.Contains("*weixinAppId") && weixinAppId != null && weixinAppId != string.Empty)
            {
                tmp = "NSString *weixinAppId = @\"" + weixinAppId + "\";";
            }
            if (tmp.Contains("*weixinAppSecret") && weixinAppSecret != null && weixinAppSecret != string.Empty)
            {
                tmp = "NSString *weixinAppSecret = @\"" + weixinAppSecret + "\";";
            }
            if (tmp.Contains("*qqAppId") && qqAppId != null && qqAppId != string.Empty)
            {
                tmp = "NSString *qqAppId = @\"" + qqAppId + "\";";
            }
            if (tmp.Contains("*qqAppSecret") && qqAppSecret != null && qqAppSecret != string.Empty)
            {
                tmp = "NSString *qqAppSecret = @\"" + qqAppSecret + "\";";
            }
            if (tmp.Contains("*shareTitle") && shareTitle != null && shareTitle != string.Empty)
            {
                tmp = "NSString *shareTitle = @\"" + shareTitle + "\";";
            }
            if (tmp.Contains("*shareUrl") && shareUrl != null && shareUrl != string.Empty)
            {
                tmp = "NSString *shareUrl = @\"" + shareUrl + "\";";
            }

            if (tmp.Contains("*adsMogokey") && adsMogoKey != null && adsMogoKey != string.Empty)
            {
                tmp = "NSString *adsMogokey = @\"" + adsMogoKey + "\";";
            }

            content += (tmp + "\n");
        }
        reader.Close();
        reader.Dispose();
        return content;
    }

    public static void saveFile(string path, string text)
    {
        // FileMode.Create creates or truncates the file, so the new text replaces the old
        // completely; a StreamWriter built on a stream writes UTF-8 with no byte order mark.
        StreamWriter file = new StreamWriter(new FileStream(path, FileMode.Create, FileAccess.Write));
        file.Write(text);
        file.Flush();
        file.Close();
    }
}
