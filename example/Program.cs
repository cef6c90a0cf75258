// The start: does the engine's part for a scene (builds its objects, runs frames, feeds input)
// and reads command lines from standard input. See README.md for the scenes and the lines.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    /// <summary>Scene name → builder. Each scene is a static class named *Scene with a const
    /// `Name`, a `Build()` that sets up the start, and a `Screen(List&lt;string&gt;)` that says what is on screen.</summary>
    public static readonly Dictionary<string, Type> Scenes = typeof(Program).Assembly.GetTypes()
        .Where(t => t.Name.EndsWith("Scene") && t.GetField("Name") != null)
        .ToDictionary(t => (string)t.GetField("Name").GetValue(null));
    static Type scene;

    /// <summary>Resets the engine and builds the named scene (the tests start scenes through this too).</summary>
    public static void Start(string name)
    {
        Host.Reset();
        scene = Scenes[name];
        Host.BeginLoad();
        try { scene.GetMethod("Build").Invoke(null, null); }
        finally { Host.EndLoad(); }
    }

    public static int Main(string[] args)
    {
        if (args.Length == 0 || !Scenes.ContainsKey(args[0]))
        {
            Console.WriteLine("usage: dotnet run --project example -- <" + string.Join("|", Scenes.Keys) + ">");
            return 2;
        }
        Start(args[0]);
        Flush();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            if (line == "quit") break;
            Console.WriteLine("> " + line);
            try { Execute(line); }
            catch (Exception e) { Console.WriteLine("! " + e.Message); }
            Flush();
            if (Application.quitRequested) { Console.WriteLine("(the game quit)"); break; }
        }
        return 0;
    }

    static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>Runs one command line; the tests drive scenes through the same lines.</summary>
    public static void Execute(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (w[0])
        {
            case "run": Host.Run(w.Length > 1 ? F(w[1]) : Host.FrameTime); break;
            case "down": Input.BeginTouch(int.Parse(w[1]), new Vector2(F(w[2]), F(w[3]))); Host.Frame(); break;
            case "move": for (int i = 1; i + 2 < w.Length; i += 3) Input.MoveTouch(int.Parse(w[i]), new Vector2(F(w[i + 1]), F(w[i + 2]))); Host.Frame(); break;
            case "up": Input.EndTouch(int.Parse(w[1])); Host.Frame(); break;
            case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true)); Host.Frame(); break;
            case "net": Application.internetReachability = w[1] == "on" ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; break;
            case "pause": Host.Broadcast("OnApplicationPause", w[1] == "true"); break;
            case "call": Call(w[1], w[2], w.Length > 3 ? string.Join(" ", w.Skip(3)) : null); Host.Frame(); break;
            case "screen": PrintScreen(); break;
            default: throw new ArgumentException("unknown command: " + w[0]);
        }
    }

    /// <summary>Calls a public method on a named object, as a Button's OnClick would. NAME#N is the
    /// N-th active object of that name (from 0), for copies of one prefab.</summary>
    public static void Call(string objectName, string method, string arg)
    {
        int hash = objectName.LastIndexOf('#'), nth = hash > 0 ? int.Parse(objectName.Substring(hash + 1)) : 0;
        if (hash > 0) objectName = objectName.Substring(0, hash);
        GameObject go = Host.Roots().SelectMany(r => r.transform.SelfAndDescendants()).Select(t => t.gameObject)
            .Where(g => g.name == objectName && g.activeInHierarchy).Skip(nth).FirstOrDefault();
        if (go == null) throw new ArgumentException("no active object named " + objectName);
        object value = arg;
        if (arg != null && float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) value = arg.Contains(".") ? (object)f : (int)f;
        if (arg == "true" || arg == "false") value = arg == "true";
        if (!Host.Send(go, method, value)) throw new ArgumentException(objectName + " has no method " + method);
    }

    static void Flush()
    {
        string[] lines;
        lock (Debug.Lines) { lines = Debug.Lines.ToArray(); Debug.Lines.Clear(); }
        foreach (string l in lines) Console.WriteLine(l);
    }

    /// <summary>What is on screen now: the scene's own summary lines.</summary>
    public static List<string> ScreenLines()
    {
        var output = new List<string>();
        scene?.GetMethod("Screen")?.Invoke(null, new object[] { output });
        return output;
    }

    static void PrintScreen()
    {
        foreach (string l in ScreenLines()) Console.WriteLine("  " + l);
    }
}
