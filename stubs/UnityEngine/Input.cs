// Stand-in for UnityEngine.Input: keys, mouse buttons, mouse position and axes as the host sets them.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }

        /// <summary>The value the host set for the axis, 0 for any other.</summary>
        public static float GetAxis(string axisName)
        {
            float value;
            // An axis the host never set reads 0 in this stub, unlike Unity, which throws an
            // ArgumentException for an axis not defined in its input settings.
            Axes.TryGetValue(axisName, out value);
            return value;
        }

        /// <summary>Records a press or release for the next frame.</summary>
        internal static void Press(KeyCode key, bool isDown) { (isDown ? pressed : released).Add(key); }

        /// <summary>The frame's edges: the presses and releases recorded since the last frame.</summary>
        internal static void NextFrame()
        {
            down.Clear();
            up.Clear();
            foreach (KeyCode k in pressed)
            {
                if (held.Add(k))
                {
                    down.Add(k);
                }
            }
            foreach (KeyCode k in released)
            {
                if (held.Remove(k))
                {
                    up.Add(k);
                }
            }
            pressed.Clear();
            released.Clear();
        }

        internal static void Clear()
        {
            foreach (HashSet<KeyCode> set in new[] { held, down, up, pressed, released })
            {
                set.Clear();
            }
            Axes.Clear();
            mousePosition = Vector3.zero;
        }
    }
}
