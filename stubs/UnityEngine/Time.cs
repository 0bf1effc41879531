// Stand-in for UnityEngine.Time: game time advanced by EngineHost.FrameTime each frame.
using System.Diagnostics;

namespace UnityEngine
{
    public static class Time
    {
        static readonly Stopwatch clock = Stopwatch.StartNew();

        /// <summary>Game time since EngineHost.Reset, kept in double so that waits end on the expected frame.</summary>
        internal static double now;

        public static float deltaTime => EngineHost.FrameTime;
        public static float fixedDeltaTime => EngineHost.FrameTime;
        public static float unscaledDeltaTime => EngineHost.FrameTime;
        public static float time => (float)now;
        public static float unscaledTime => (float)now;
        public static int frameCount { get; internal set; }
        public static float realtimeSinceStartup => (float)clock.Elapsed.TotalSeconds;
    }
}
