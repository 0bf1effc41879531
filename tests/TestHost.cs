using System;
using System.IO;
using MVCS;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Puts the engine stand-in into a new empty scene with its own temporary Assets and persistent folders,
/// and starts the server stand-in in-process on a free loopback port, pointed at by StreamingAssets/server.txt;
/// finds, types into and clicks the scene's objects by path, captures what is printed, and logs in.
/// </summary>
public static class TestHost
{
    public static string DataPath;
    public static string PersistentPath;
    /// <summary>The last server started, stopped by the next Reset so that the old scene's late requests print nothing.</summary>
    static StandInServer server;

    /// <summary>A new empty scene, its folders, and the program's static state as a newly started program has it.</summary>
    public static void Reset()
    {
        if (server != null)
        {
            server.Stop();
        }
        string root = Path.Combine(Path.GetTempPath(), "program-tests", Guid.NewGuid().ToString("N"));
        DataPath = Path.Combine(root, "Assets");
        PersistentPath = Path.Combine(root, "persistent");
        Directory.CreateDirectory(Path.Combine(DataPath, "StreamingAssets"));
        Directory.CreateDirectory(PersistentPath);
        EngineHost.Reset(DataPath, PersistentPath);
        Constant.NETWORK_TOKEN = null;
        Constant.USER_BEAN = null;
        Constant.USER_NAME = null;
        Constant.Coupons = null;
        PersonalCenter.num = 0;
        PublicAttribute.IsDredgeVip = false;
        PublicAttribute.mOperatingType = EnumController.OperatingType.Item;
    }

    /// <summary>
    /// A fresh scene as the start builds it (the scene talks to the server at start, so the server stand-in runs),
    /// with its first frame run.
    /// </summary>
    public static StandInServer StartScene()
    {
        Reset();
        StartServer();
        SceneBuilder.Build();
        EngineHost.Frame();
        return server;
    }

    public static StandInServer StartServer()
    {
        server = new StandInServer();
        server.Start(0);
        File.WriteAllText(Path.Combine(DataPath, "StreamingAssets", "server.txt"), server.BaseUrl);
        return server;
    }

    /// <summary>The object at a scene path, hidden ones too.</summary>
    public static GameObject Find(string path)
    {
        string[] names = path.Split(new[] { '/' }, 2);
        return GameObject.Find(names[0]).transform.Find(names[1]).gameObject;
    }

    public static T Ui<T>(string path)
    {
        return Find(path).GetComponent<T>();
    }

    public static void Type(string path, string text)
    {
        InputField field = Ui<InputField>(path);
        field.ActivateInputField();
        field.text = text;
    }

    public static void Until(Func<bool> done)
    {
        Assert.True(EngineHost.RunUntil(done));
    }

    /// <summary>Clicks a button the user can reach (shown and interactable).</summary>
    public static void Click(string path)
    {
        Button button = Ui<Button>(path);
        Assert.True(button.gameObject.activeInHierarchy && button.interactable, path);
        button.onClick.Invoke();
    }

    /// <summary>
    /// What the program and the server print while action runs and then, unless until is null, while frames run
    /// until the printed text holds until so many times.
    /// </summary>
    public static string Output(Action action, string until = null, int times = 1)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        TextWriter synced = TextWriter.Synchronized(log);
        Func<string> text = () => { lock (synced) return log.ToString(); };
        Console.SetOut(synced);
        try
        {
            action();
            Assert.True(until == null || EngineHost.RunUntil(() => text().Split(new[] { until }, StringSplitOptions.None).Length > times), until + text());
        }
        finally
        {
            Console.SetOut(console);
        }
        return text();
    }

    /// <summary>
    /// Logs in with the server stand-in's first account on the start's login panel as the user does; runs frames
    /// until the user and the start id are back.
    /// </summary>
    public static void LogIn()
    {
        const string panel = "loginMvcs/View/loginCanvas/LoginPanel/";
        Type(panel + "InputUserName", "13800000001");
        Type(panel + "InputPassword", "test1234");
        Click(panel + "BtnLogin");
        Until(() => Constant.USER_BEAN != null && Constant.USER_BEAN.Status == 1 && ControllerManager.Instance.login.startid > 0);
    }
}
