// Stand-in for UnityEngine.Application: the paths the host sets, Quit/CancelQuit and OpenURL.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        internal static readonly string DefaultPersistentDataPath = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + "/.config/unity3d/Program";

        /// <summary>Quit state that EngineHost handles at the end of the frame.</summary>
        internal static bool quitRequested, quitCancelled, inQuitPass, quitInPass;

        public static string dataPath { get; internal set; } = Directory.GetCurrentDirectory();
        public static string persistentDataPath { get; internal set; } = DefaultPersistentDataPath;
        public static string streamingAssetsPath => dataPath + "/StreamingAssets";

        /// <summary>Asks to quit at the end of the frame; during the OnApplicationQuit pass it makes the quit go through.</summary>
        public static void Quit()
        {
            if (inQuitPass)
            {
                quitInPass = true;
            }
            else
            {
                quitRequested = true;
            }
        }

        public static void CancelQuit() { quitCancelled = true; }

        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL: " + url);
            EngineHost.LastOpenedUrl = url;
        }
    }
}
