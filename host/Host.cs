// The start: stands in for the Unity player on the phone. It builds the game's scene (or, given
// "demo", the SDK's demo scene), runs the player loop at 60 frames a second and reads typed
// commands from standard input, one a line, until the input ends or Application.Quit runs.
using System;
using System.Diagnostics;
using System.Threading;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
    // Frames keep to the clock when a user plays; tests run them as fast as they can.
    static bool realTime;

    public static void Main(string[] args)
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        realTime = true;
        Engine.Load(args.Contains("demo") ? (Action)Scene.Demo : Scene.Game);
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                Run(line);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
    }

    static GameObject Find(string name)
    {
        return Engine.Find(name) ?? throw new ArgumentException("no object named " + name);
    }

    // As in Unity, the front-most collider takes the tap: an active object with an enabled
    // BoxCollider in front of the named one (the Fade, during a fade) gets it instead.
    static GameObject Tapped(string name)
    {
        GameObject named = Find(name);
        BoxCollider front = Engine.Behaviours<BoxCollider>(true).Where(b => b.enabled).OrderBy(b => b.transform.position.z).FirstOrDefault();
        return front != null && front.transform.position.z < named.transform.position.z ? front.gameObject : named;
    }

    static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    public static void Run(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (w.FirstOrDefault())
        {
            case null:
                break;
            case "wait":
                Stopwatch clock = Stopwatch.StartNew();
                for (int i = 1; i <= (int)Math.Round(Number(w[1]) * 60) && !Engine.quit; i++)
                {
                    Engine.Frame();
                    if (realTime) Thread.Sleep(Math.Max(0, (int)(i * 1000 / 60 - clock.ElapsedMilliseconds)));
                }
                break;
            case "tap":
                GameObject tapped = Tapped(w[1]);
                tapped.SendMessage("OnMouseDown");
                tapped.SendMessage("OnMouseUp");
                break;
            case "down":
                Tapped(w[1]).SendMessage("OnMouseDown");
                break;
            case "up":
                Tapped(w[1]).SendMessage("OnMouseUp");
                break;
            case "key":
                Engine.Key(Enum.Parse<KeyCode>(w[1]));
                break;
            case "gui":
                Engine.Click(Number(w[1]), Number(w[2]));
                break;
            case "touch":
            case "leave":
                Engine.Contact(Find(w[1]), Find(w[2]), w[0] == "touch");
                break;
            case "move":
                Transform t = Find(w[1]).transform;
                t.position = new Vector3(Number(w[2]), Number(w[3]), t.position.z);
                break;
            case "pause":
            case "resume":
                Engine.Broadcast("OnApplicationPause", w[0] == "pause");
                break;
            case "config":
                EasySDK.Instance.SSWSdkConfig(w[1]);
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    // Each active object with what it shows, then the time scale and the last GUI pass.
    static void Show()
    {
        foreach (Transform t in Engine.Behaviours<Transform>(true))
        {
            GameObject g = t.gameObject;
            string line = g.name + " " + t.position + " rot " + t.rotation.eulerAngles.z.ToString("0.#");
            tk2dSprite sprite = g.GetComponent<tk2dSprite>();
            if (sprite != null) line += " sprite " + sprite.CurrentSpriteName;
            tk2dSpriteAnimator animator = g.GetComponent<tk2dSpriteAnimator>();
            if (animator != null && animator.CurrentClip != null) line += " clip " + animator.CurrentClip;
            AudioSource audio = g.GetComponent<AudioSource>();
            if (audio != null && audio.isPlaying) line += " audio " + audio.clip.name;
            ParticleSystem particles = g.GetComponent<ParticleSystem>();
            if (particles != null && particles.enableEmission) line += " emitting";
            Renderer renderer = g.GetComponent<Renderer>();
            if (renderer != null) line += " alpha " + renderer.material.color.a.ToString("0.##");
            BoxCollider box = g.GetComponent<BoxCollider>();
            if (box != null) line += " collider " + (box.enabled ? "on" : "off");
            Console.WriteLine(line);
        }
        Console.WriteLine("timeScale " + Time.timeScale);
        foreach (string drawn in GUI.drawn) Console.WriteLine(drawn);
    }
}
