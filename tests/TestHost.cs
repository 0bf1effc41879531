using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Puts the engine stand-in into a new empty scene with its own temporary Assets and persistent folders,
/// and starts the server stand-in in-process on a free loopback port, pointed at by StreamingAssets/server.txt.
/// </summary>
public static class TestHost
{
    public static string DataPath;
    public static string PersistentPath;

    public static void Reset()
    {
        string root = Path.Combine(Path.GetTempPath(), "program-tests", Guid.NewGuid().ToString("N"));
        DataPath = Path.Combine(root, "Assets");
        PersistentPath = Path.Combine(root, "persistent");
        Directory.CreateDirectory(Path.Combine(DataPath, "StreamingAssets"));
        Directory.CreateDirectory(PersistentPath);
        EngineHost.Reset(DataPath, PersistentPath);
    }

    /// <summary>
    /// A fresh scene as the start builds it (the scene talks to the server at start, so the server stand-in runs),
    /// with its first frame run.
    /// </summary>
    public static StandInServer StartScene()
    {
        Reset();
        StandInServer server = StartServer();
        SceneBuilder.Build();
        EngineHost.Frame();
        return server;
    }

    public static StandInServer StartServer()
    {
        StandInServer server = new StandInServer();
        server.Start(0);
        File.WriteAllText(Path.Combine(DataPath, "StreamingAssets", "server.txt"), server.BaseUrl);
        return server;
    }
}
