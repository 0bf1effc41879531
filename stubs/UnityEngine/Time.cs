// Stand-in for UnityEngine.Time: game time advanced by EngineHost.FrameTime each frame.
namespace UnityEngine
{
    public static class Time
    {
        /// <summary>Game time since EngineHost.Reset, kept in double so that waits end on the expected frame.</summary>
        internal static double now;

        public static float deltaTime => EngineHost.FrameTime;
        public static float time => (float)now;
        public static int frameCount { get; internal set; }
    }
}
