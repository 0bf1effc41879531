using System;

namespace UnityEngine
{
    // Host side of the engine stand-in, not a Unity API: the start and the tests run the player loop,
    // set the paths and the screen, and give the user's input through it.
    public static class EngineHost
    {
        /// <summary>Game time that one frame advances (Time.deltaTime).</summary>
        public static float FrameTime = 0.02f;

        /// <summary>Destroys every object, clears input, time, PlayerPrefs cache and quit state, and sets the paths.</summary>
        public static void Reset(string dataPath, string persistentDataPath) { throw new NotImplementedException(); }

        /// <summary>Runs one player-loop frame.</summary>
        public static void Frame() { throw new NotImplementedException(); }

        /// <summary>Runs frames for a span of game time.</summary>
        public static void Run(float seconds) { throw new NotImplementedException(); }

        /// <summary>Runs frames, sleeping a little between them, until done() holds or realSeconds pass; tells which.</summary>
        public static bool RunUntil(Func<bool> done, float realSeconds = 10f) { throw new NotImplementedException(); }

        public static void KeyDown(KeyCode key) { throw new NotImplementedException(); }
        public static void KeyUp(KeyCode key) { throw new NotImplementedException(); }
        public static void MouseDown(int button) { throw new NotImplementedException(); }
        public static void MouseUp(int button) { throw new NotImplementedException(); }
        public static void SetMousePosition(Vector3 position) { throw new NotImplementedException(); }
        /// <summary>Sets Input.GetAxis(name) until changed ("Mouse X", "Mouse Y", "Mouse ScrollWheel").</summary>
        public static void SetAxis(string name, float value) { throw new NotImplementedException(); }
        /// <summary>What EventSystem.current.IsPointerOverGameObject() answers.</summary>
        public static void SetPointerOverUI(bool over) { throw new NotImplementedException(); }
        public static void SetScreenSize(int width, int height) { throw new NotImplementedException(); }

        /// <summary>True once Application.Quit went through without CancelQuit.</summary>
        public static bool HasQuit { get { throw new NotImplementedException(); } }
    }
}
