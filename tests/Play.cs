// Starts the game (or the demo scene) as the host does, in this process, with a PlayerPrefs file
// of its own, and plays typed commands through the host; returns what was printed.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
    // From the title to the first rally of a match against opponent 1.
    public const string ToMatch = "wait 1.2\ntap BeginButton\nwait 0.6\ntap BeginButton\nwait 0.3\ntap BeginButton\nwait 1\n";

    static Play()
    {
        PlayerPrefs.file = Path.Combine(Path.GetTempPath(), "badminton-tests-" + Environment.ProcessId, "PlayerPrefs.txt");
    }

    // A new launch (the one static that a new process would start anew is reset); prefs are the lines of the PlayerPrefs file it starts with ("key\ti\tvalue").
    public static string Launch(string commands, bool demo = false, params string[] prefs)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(PlayerPrefs.file));
        File.WriteAllLines(PlayerPrefs.file, prefs);
        Engine.Reset();
        MusicControl.SoundOn = false;
        return Capture(() =>
        {
            Engine.Load(demo ? Scene.Demo : Scene.Game);
            Commands(commands);
        });
    }

    public static string Run(string commands)
    {
        return Capture(() => Commands(commands));
    }

    static void Commands(string commands)
    {
        foreach (string line in commands.Split('\n')) Host.Run(line);
    }

    public static string Capture(Action play)
    {
        TextWriter was = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            play();
        }
        finally
        {
            Console.SetOut(was);
        }
        Assert.DoesNotContain("Exception", printed.ToString());
        return printed.ToString();
    }

    // The last line `show` printed for the object, or null when it was not shown (not active).
    public static string Shown(string printed, string name)
    {
        return printed.Split('\n').LastOrDefault(l => l.StartsWith(name + " ("));
    }
}
