// Stand-in for Unity's engine (UnityEngine.dll): the player loop and its statics. Engine is what
// the Unity player does for the scripts: it loads a scene the host builds, runs frames (Start,
// the plain physics step, Update, coroutines, the OnGUI pass) and delivers the taps, keys, GUI
// clicks, contacts and application events that the host hands it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 60;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static bool loading;
        static int frame;
        static List<Routine> routines = new List<Routine>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public object wait;
            public double until;
            public int frame;
        }

        // True once Application.Quit has run: the host ends.
        public static bool quit { get; internal set; }

        public static GameObject Find(string name) { return objects.FirstOrDefault(g => g.name == name); }

        public static IEnumerable<T> Behaviours<T>(bool activeOnly) where T : class
        {
            return objects.ToList().Where(g => g.activeInHierarchy || !activeOnly).SelectMany(g => g.components.ToList()).OfType<T>();
        }

        // A new launch: nothing of the last run stays.
        public static void Reset()
        {
            foreach (GameObject g in objects.ToList()) Object.Destroy(g);
            routines.Clear();
            Input.down.Clear();
            GUI.click = null;
            Time.timeScale = 1;
            Time.clock = 0;
            quit = false;
            PlayerPrefs.values = null;
        }

        // Loads a scene: the objects of the last one go, but those kept by DontDestroyOnLoad; the
        // new ones get Awake once every field is set.
        public static void Load(Action build)
        {
            foreach (GameObject g in objects.Where(g => !g.kept).ToList()) Object.Destroy(g);
            loading = true;
            build();
            loading = false;
            Time.timeSinceLevelLoad = 0;
            foreach (MonoBehaviour b in Behaviours<MonoBehaviour>(false).Where(b => !b.awoken)) Awake(b);
        }

        internal static void Awake(MonoBehaviour b)
        {
            b.awoken = true;
            Call(b, "Awake", null);
        }

        public static void Frame()
        {
            frame++;
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.clock += Time.deltaTime;
            Time.timeSinceLevelLoad += Time.deltaTime;
            foreach (MonoBehaviour b in Behaviours<MonoBehaviour>(true).Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start", null);
            }
            // Kinematic bodies are held still; the others fall and move by their velocity.
            foreach (Rigidbody2D r in Behaviours<Rigidbody2D>(true))
            {
                if (r.isKinematic)
                {
                    r.velocity = new Vector2();
                    continue;
                }
                r.velocity.y -= 9.81f * r.gravityScale * Time.deltaTime;
                r.transform.position = r.transform.position + new Vector3(r.velocity.x, r.velocity.y) * Time.deltaTime;
            }
            Broadcast("Update", null);
            foreach (Routine r in routines.ToList())
            {
                if (r.owner.destroyed) routines.Remove(r);
                else if (r.owner.gameObject.activeInHierarchy && Ready(r) && !Step(r)) routines.Remove(r);
            }
            GUI.drawn.Clear();
            Broadcast("OnGUI", null);
            GUI.click = null;
            Input.up = Input.down;
            Input.down = new HashSet<KeyCode>();
        }

        // Sends a message to every behaviour of every active object.
        public static void Broadcast(string message, object value)
        {
            foreach (MonoBehaviour b in Behaviours<MonoBehaviour>(true))
                if (b.gameObject.activeInHierarchy) Call(b, message, value);
        }

        // A contact of a with b, as the physics engine would report it.
        public static void Contact(GameObject a, GameObject b, bool begin)
        {
            Collider2D ca = a.GetComponent<Collider2D>(), cb = b.GetComponent<Collider2D>();
            if (ca.isTrigger || cb.isTrigger)
            {
                a.SendMessage(begin ? "OnTriggerEnter2D" : "OnTriggerExit2D", cb);
                b.SendMessage(begin ? "OnTriggerEnter2D" : "OnTriggerExit2D", ca);
            }
            else if (begin)
            {
                a.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = b });
                b.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = a });
            }
        }

        public static void Key(KeyCode key) { Input.down.Add(key); }

        public static void Click(float x, float y) { GUI.click = new Vector2(x, y); }

        // Calls the named method of the behaviour, public or not, as Unity's messages do; an
        // IEnumerator it returns runs as a coroutine. An exception is printed and play goes on.
        internal static void Call(MonoBehaviour b, string name, object value)
        {
            if (b.destroyed) return;
            MethodInfo m = Method(b.GetType(), name);
            if (m == null) return;
            try
            {
                object result = m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value });
                if (result is IEnumerator steps) StartCoroutine(b, steps);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine("Exception: " + e.InnerException);
            }
        }

        static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo m))
            {
                for (Type t = type; t != null && m == null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                methods[(type, name)] = m;
            }
            return m;
        }

        internal static void StartCoroutine(MonoBehaviour b, IEnumerator steps)
        {
            if (b.destroyed || !b.gameObject.activeInHierarchy) return;
            Routine r = new Routine { owner = b, steps = steps };
            if (Step(r)) routines.Add(r);
        }

        // Runs the routine to its next yield; false once it has ended.
        static bool Step(Routine r)
        {
            try
            {
                if (!r.steps.MoveNext()) return false;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception: " + e);
                return false;
            }
            r.wait = r.steps.Current;
            r.frame = frame;
            if (r.wait is WaitForSeconds w) r.until = Time.clock + w.seconds;
            return true;
        }

        static bool Ready(Routine r)
        {
            if (r.frame == frame) return false;
            if (r.wait is WaitForSeconds) return Time.clock >= r.until - 1e-6;
            if (r.wait is WWW www) return www.isDone;
            return true;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
        internal static double clock;
    }

    public enum KeyCode { None = 0, Escape = 27, C = 99 }

    public static class Input
    {
        public static bool multiTouchEnabled;
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
    }

    public static class Screen
    {
        public static int width { get { return 960; } }
        public static int height { get { return 640; } }
    }

    public enum RuntimePlatform { Android = 11 }

    public static class Application
    {
        // The Assets folder: the game's src folder.
        public static string dataPath = FindAssets();
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

        static string FindAssets()
        {
            for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
                if (Directory.Exists(Path.Combine(d.FullName, "src", "Plugins"))) return Path.Combine(d.FullName, "src");
            return "Assets";
        }

        // The requests already made finish (answered or failed) before the app ends.
        public static void Quit()
        {
            WWW.queue.Wait();
            Engine.Broadcast("OnApplicationQuit", null);
            PlayerPrefs.Save();
            Engine.quit = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    // Draws nothing: each pass records what it drew so the host can print it, and a click at a
    // point makes the first button of the next pass that holds it return true.
    public static class GUI
    {
        public static GUISkin skin;
        public static List<string> drawn = new List<string>();
        internal static Vector2? click;

        public static bool Button(Rect position, string text)
        {
            drawn.Add("button " + position + " " + text);
            if (click == null || !position.Contains(click.Value)) return false;
            click = null;
            return true;
        }

        public static void Label(Rect position, string text) { drawn.Add("label " + position + " " + text); }

        public static void DrawTexture(Rect position, Texture image) { drawn.Add("texture " + position + " " + image.name); }
    }
}
