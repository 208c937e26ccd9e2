// Stand-in for the iTween library: each tween is a component on the object it moves, runs over
// its "time" in scaled time and ends on its target value, then sends "oncomplete" (and first
// "onstart") with SendMessage to its target object. Keys are read without regard to case. A new
// tween of a kind already running on the object is dropped when its arguments are the same, and
// replaces the running one when they differ. Easing is not modelled: tweens run linearly.
using System;
using System.Collections;
using UnityEngine;
using Random = UnityEngine.Random;

public class iTween : MonoBehaviour
{
    string type;
    Hashtable args;
    Vector3 from, to;
    float time, elapsed;
    bool begun;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Vector3 p = target.transform.position;
        Launch(target, "move", args, p, Axes(args, p, false));
    }

    public static void MoveFrom(GameObject target, Hashtable args)
    {
        Vector3 p = target.transform.position;
        Launch(target, "move", args, Axes(args, p, false), p);
    }

    public static void MoveAdd(GameObject target, Hashtable args)
    {
        Vector3 p = target.transform.position;
        Launch(target, "move", args, p, Axes(args, p, true));
    }

    public static void ScaleFrom(GameObject target, Hashtable args)
    {
        Vector3 s = target.transform.localScale;
        Launch(target, "scale", args, Axes(args, s, false), s);
    }

    // Turns the short way to the "rotation" given in Euler angles.
    public static void RotateTo(GameObject target, Hashtable args)
    {
        Vector3 r = target.transform.rotation.eulerAngles;
        Vector3 goal = args.Contains("rotation") ? (Vector3)args["rotation"] : Axes(args, r, false);
        Launch(target, "rotate", args, r, r + new Vector3(Mathf.DeltaAngle(r.x, goal.x), Mathf.DeltaAngle(r.y, goal.y), Mathf.DeltaAngle(r.z, goal.z)));
    }

    // Turns by the given amounts of whole revolutions.
    public static void RotateBy(GameObject target, Hashtable args)
    {
        Vector3 r = target.transform.rotation.eulerAngles;
        Launch(target, "rotate", args, r, r + Axes(args, new Vector3(), true) * 360);
    }

    public static void ShakePosition(GameObject target, Vector3 amount, float time)
    {
        Vector3 p = target.transform.position;
        Launch(target, "shake", Hash("amount", amount, "time", time), p, p);
    }

    static Vector3 Axes(Hashtable args, Vector3 v, bool add)
    {
        if (args.Contains("x")) v.x = (add ? v.x : 0) + Convert.ToSingle(args["x"]);
        if (args.Contains("y")) v.y = (add ? v.y : 0) + Convert.ToSingle(args["y"]);
        if (args.Contains("z")) v.z = (add ? v.z : 0) + Convert.ToSingle(args["z"]);
        return v;
    }

    static void Launch(GameObject target, string type, Hashtable args, Vector3 from, Vector3 to)
    {
        foreach (iTween running in target.GetComponents<iTween>())
        {
            if (running.type != type) continue;
            if (Same(running.args, args)) return;
            Destroy(running);
        }
        iTween tween = target.AddComponent<iTween>();
        tween.type = type;
        tween.args = args;
        tween.from = from;
        tween.to = to;
        tween.time = args.Contains("time") ? Convert.ToSingle(args["time"]) : 1;
        tween.Apply(0);
    }

    static bool Same(Hashtable a, Hashtable b)
    {
        if (a.Count != b.Count) return false;
        foreach (DictionaryEntry e in a)
            if (!b.Contains(e.Key) || !Equals(e.Value, b[e.Key])) return false;
        return true;
    }

    void Apply(float t)
    {
        Vector3 v = from + (to - from) * t;
        if (type == "move") transform.position = v;
        else if (type == "scale") transform.localScale = v;
        else if (type == "rotate") transform.rotation = Quaternion.Euler(v.x, v.y, v.z);
        else
        {
            Vector3 amount = (Vector3)args["amount"] * (1 - t);
            transform.position = v + new Vector3(Random.Range(-amount.x, amount.x), Random.Range(-amount.y, amount.y), Random.Range(-amount.z, amount.z));
        }
    }

    void Update()
    {
        if (!begun)
        {
            begun = true;
            Send("onstart");
        }
        elapsed += Time.deltaTime;
        float t = time > 0 ? Math.Min(1, elapsed / time) : 1;
        Apply(t);
        if (t < 1) return;
        Destroy(this);
        Send("oncomplete");
    }

    void Send(string key)
    {
        if (!args.Contains(key)) return;
        GameObject target = args[key + "target"] as GameObject ?? gameObject;
        target.SendMessage((string)args[key]);
    }
}
