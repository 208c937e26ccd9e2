// Stand-in for Unity's engine (UnityEngine.dll): what the phone and the network give the scripts.
// PlayerPrefs are kept in a file; WWW is a real HTTP POST through HttpClient (so http_proxy
// applies); the Android bridge prints each call it is given, as no phone runs here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        // Where Save writes and the next start reads (the stand-in's own setting).
        public static string file = Environment.GetEnvironmentVariable("PLAYERPREFS") ??
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PlayBadminton", "PlayerPrefs.txt");
        internal static Dictionary<string, object> values;

        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, object>();
                    if (File.Exists(file))
                        foreach (string[] f in File.ReadAllLines(file).Select(l => l.Split('\t', 3)))
                            values[f[0]] = f[1] == "i" ? int.Parse(f[2]) : f[1] == "f" ? float.Parse(f[2], CultureInfo.InvariantCulture) : (object)f[2];
                }
                return values;
            }
        }

        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetFloat(string key, float value) { Values[key] = value; }
        public static void SetString(string key, string value) { Values[key] = value; }
        public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0) { return Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { Values.Remove(key); }
        public static void DeleteAll() { Values.Clear(); }

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
            File.WriteAllLines(file, Values.Select(p => p.Key + "\t" + (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" +
                Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
        }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get { return File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName; }
        }
    }

    public class WWWForm
    {
        internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
    }

    // Posts the form; a coroutine that yields it resumes once the answer is in. Requests go out
    // one at a time, in the order they are made, as over one connection.
    public class WWW
    {
        internal static Task queue = Task.CompletedTask;
        public string text { get; private set; }
        public string error { get; private set; }
        volatile bool done;
        internal bool isDone { get { return done; } }

        public WWW(string url, WWWForm form)
        {
            lock (typeof(WWW)) queue = queue.ContinueWith(last => Post(url, form)).Unwrap();
        }

        async Task Post(string url, WWWForm form)
        {
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    HttpResponseMessage answer = await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
                    text = await answer.Content.ReadAsStringAsync();
                    if (!answer.IsSuccessStatusCode) error = (int)answer.StatusCode + " " + answer.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                error = e.Message;
            }
            done = true;
        }
    }

    public class AndroidJavaObject : IDisposable
    {
        readonly string name;
        internal AndroidJavaObject(string name) { this.name = name; }

        public void Call(string methodName, params object[] args) { Print(methodName, args); }

        protected void Print(string methodName, object[] args)
        {
            Console.WriteLine("Android: " + name + "." + methodName + "(" + string.Join(", ", args) + ")");
        }

        public void Dispose() { }
        public override string ToString() { return name; }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
        /// <summary>
        /// Unlike Unity, this does not read the Java static field. It returns a new stub object
        /// named after the field, so later calls print as, for example,
        /// "currentActivity.openShare(...)".
        /// </summary>
        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject { return (T)new AndroidJavaObject(fieldName); }
        public void CallStatic(string methodName, params object[] args) { Print(methodName, args); }
    }
}
