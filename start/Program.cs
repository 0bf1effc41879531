// The start: does Unity's part for the program (its scene and player loop) and takes the user's side from standard input.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Points Application.dataPath at the Assets folder (src/), builds the scene, and runs the player loop in real
/// time, one command of standard input a line between frames; with --server the server stand-in runs in-process.
/// </summary>
public static class Program
{
    static readonly Stopwatch clock = Stopwatch.StartNew();
    static double next;

    /// <summary>Arguments: [ASSETS_FOLDER] [--server].</summary>
    public static void Main(string[] args)
    {
        string assets = args.FirstOrDefault(a => !a.StartsWith("--")) ?? FindAssets();
        EngineHost.Reset(Path.GetFullPath(assets), null);
        StandInServer server = null;
        if (args.Contains("--server"))
        {
            int port = new Uri(File.ReadAllText(Application.streamingAssetsPath + "/server.txt").Trim()).Port;
            server = new StandInServer();
            server.Start(port);
            Console.WriteLine("server stand-in on port " + port);
        }
        SceneBuilder.Build();
        BlockingCollection<string> lines = new BlockingCollection<string>();
        new Thread(() =>
        {
            for (string line; (line = Console.ReadLine()) != null; )
            {
                lines.Add(line);
            }
            lines.CompleteAdding();
        }) { IsBackground = true }.Start();
        while (!EngineHost.HasQuit && !lines.IsCompleted)
        {
            string line;
            if (lines.TryTake(out line) && line.Trim().Length > 0)
            {
                try
                {
                    Console.WriteLine(Run(line.Trim()));
                }
                catch (Exception e) when (e is FormatException || e is ArgumentException)
                {
                    Console.WriteLine("? " + line + ": " + e.Message);
                }
                catch (Exception e)
                {
                    // As Unity's event system does with a handler that throws: log it and go on.
                    UnityEngine.Debug.LogException(e);
                }
            }
            Tick();
        }
        // Mono aborts the threads still at work when Main returns, and a thread-pool thread aborted in the middle of
        // a web request's work ends the runtime with an assertion (exit status 134 and a mono_crash file). So the
        // requests under way finish first, then the server stops and its connections' work ends.
        WaitQuiet();
        if (server != null)
        {
            server.Stop();
            WaitQuiet();
        }
    }

    /// <summary>Waits until no thread-pool thread has been at work for a quarter second, five seconds at most.</summary>
    static void WaitQuiet()
    {
        int max, maxIo, free, freeIo;
        ThreadPool.GetMaxThreads(out max, out maxIo);
        Stopwatch waited = Stopwatch.StartNew();
        Stopwatch quiet = Stopwatch.StartNew();
        while (quiet.ElapsedMilliseconds < 250 && waited.ElapsedMilliseconds < 5000)
        {
            ThreadPool.GetAvailableThreads(out free, out freeIo);
            if (free < max || freeIo < maxIo)
            {
                quiet.Restart();
            }
            Thread.Sleep(10);
        }
    }

    /// <summary>The src folder (the Assets folder) above the current directory or the executable.</summary>
    static string FindAssets()
    {
        foreach (string from in new[] { Directory.GetCurrentDirectory(), AppDomain.CurrentDomain.BaseDirectory })
        {
            for (DirectoryInfo d = new DirectoryInfo(from); d != null; d = d.Parent)
            {
                if (Directory.Exists(Path.Combine(d.FullName, "src", "StreamingAssets")))
                {
                    return Path.Combine(d.FullName, "src");
                }
            }
        }
        throw new DirectoryNotFoundException("no src/StreamingAssets above the current directory; give the Assets folder as an argument");
    }

    /// <summary>One frame, then a sleep to the frame's time on the clock.</summary>
    static void Tick()
    {
        EngineHost.Frame();
        next += EngineHost.FrameTime;
        int ms = (int)((next - clock.Elapsed.TotalSeconds) * 1000);
        if (ms > 0)
        {
            Thread.Sleep(ms);
        }
    }

    /// <summary>Runs one command and tells its result.</summary>
    static string Run(string line)
    {
        string command = line.Split(' ')[0];
        // show and click take the rest of the line as the path (scene names have spaces); the others a word.
        string[] part = line.Split(new[] { ' ' }, command == "show" || command == "click" ? 2 : 3);
        if (command == "quit")
        {
            Application.Quit();
            Tick();
            return EngineHost.HasQuit ? "quit" : "quit cancelled";
        }
        if (part.Length < 2)
        {
            return "? " + line;
        }
        if (command == "wait")
        {
            double end = Time.time + double.Parse(part[1], CultureInfo.InvariantCulture);
            while (Time.time < end && !EngineHost.HasQuit)
            {
                Tick();
            }
            return "waited " + part[1];
        }
        if (command == "key")
        {
            KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), part[1], true);
            EngineHost.KeyDown(key);
            Tick();
            EngineHost.KeyUp(key);
            return "key " + key;
        }
        GameObject go = Resolve(part[1]);
        if (!new[] { "click", "type", "toggle", "show" }.Contains(command))
        {
            return "? " + line;
        }
        if (go == null)
        {
            return "no object " + part[1];
        }
        if (command == "show")
        {
            return part[1] + ": " + Describe(go);
        }
        Selectable target = go.GetComponent<Selectable>();
        if (!go.activeInHierarchy || (target && !target.interactable))
        {
            return part[1] + " cannot be used: " + Describe(go);
        }
        InputField field = go.GetComponent<InputField>();
        Text text = go.GetComponent<Text>();
        if (command == "type" && (field || text))
        {
            if (field)
            {
                field.ActivateInputField();
                field.text = part.Length > 2 ? part[2] : "";
            }
            else
            {
                text.text = part.Length > 2 ? part[2] : "";
            }
            return part[1] + ": " + Describe(go);
        }
        Toggle toggle = go.GetComponent<Toggle>();
        if (command == "click" && go.GetComponent<Button>())
        {
            go.GetComponent<Button>().onClick.Invoke();
            return "clicked " + part[1];
        }
        if ((command == "click" || command == "toggle") && toggle)
        {
            toggle.isOn = command == "click" ? !toggle.isOn : part.Length > 2 && part[2] == "on";
            return part[1] + ": " + Describe(go);
        }
        return "? " + line;
    }

    /// <summary>The object at a scene path (as GameObject.Find takes it), inactive objects included.</summary>
    static GameObject Resolve(string path)
    {
        string[] names = path.Trim('/').Split(new[] { '/' }, 2);
        GameObject root = SceneBuilder.roots.Find(r => r && r.name == names[0]) ?? GameObject.Find("/" + names[0]);
        Transform t = root == null || names.Length == 1 ? root?.transform : root.transform.Find(names[1]);
        return t == null ? null : t.gameObject;
    }

    /// <summary>Shown or hidden, and the object's text or value.</summary>
    static string Describe(GameObject go)
    {
        string state = go.activeInHierarchy ? "shown" : "hidden";
        InputField field = go.GetComponent<InputField>();
        Text text = go.GetComponent<Text>();
        Toggle toggle = go.GetComponent<Toggle>();
        Slider slider = go.GetComponent<Slider>();
        Scrollbar bar = go.GetComponent<Scrollbar>();
        Image image = go.GetComponent<Image>();
        Selectable selectable = go.GetComponent<Selectable>();
        string value = field ? "text \"" + field.text + "\""
            : text ? "text \"" + text.text + "\""
            : toggle ? "isOn " + toggle.isOn
            : slider ? "value " + slider.value
            : bar ? "value " + bar.value + ", size " + bar.size
            : image ? "sprite " + (image.sprite ? image.sprite.name : "none")
            : null;
        return state + (value == null ? "" : ", " + value) + (selectable && !selectable.interactable ? ", not interactable" : "");
    }
}
