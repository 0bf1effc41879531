// Host side of the Unity engine stand-in, not a Unity API: the start and the tests run the player loop, set the paths and the screen, and give the user's input through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class EngineHost
    {
        /// <summary>Game time that one frame advances (Time.deltaTime).</summary>
        public static float FrameTime = 0.02f;

        /// <summary>Exceptions thrown by callbacks and coroutines (each is also printed, as Unity's console would).</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();

        /// <summary>The last URL given to Application.OpenURL.</summary>
        public static string LastOpenedUrl;

        /// <summary>The scene: its root transforms, and every live component in the order they were added.</summary>
        internal static readonly List<Transform> Roots = new List<Transform>();
        internal static readonly List<Component> Components = new List<Component>();
        internal static readonly List<KeyValuePair<Object, double>> PendingDestroys = new List<KeyValuePair<Object, double>>();

        static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> messages = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();

        /// <summary>Destroys every object, clears input, time and quit state, and sets the paths.</summary>
        public static void Reset(string dataPath, string persistentDataPath)
        {
            foreach (Component c in Components)
            {
                c.destroyed = c.gameObject.destroyed = true;
            }
            Components.Clear();
            Roots.Clear();
            PendingDestroys.Clear();
            Coroutine.Running.Clear();
            MonoBehaviour.Invokes.Clear();
            Exceptions.Clear();
            Input.Clear();
            Time.now = 0;
            Time.frameCount = 0;
            Application.quitRequested = false;
            HasQuit = false;
            LastOpenedUrl = null;
            EventSystem.current = null;
            Screen.SetResolution(1920, 1080, true);
            Application.dataPath = dataPath ?? Directory.GetCurrentDirectory();
            Application.persistentDataPath = persistentDataPath ?? Application.DefaultPersistentDataPath;
        }

        /// <summary>
        /// Runs one player-loop frame: input edges, pending Starts, FixedUpdate, Update, coroutines, Invoke timers,
        /// LateUpdate, OnPostRender, end-of-frame coroutines, deferred destroys, then a requested quit.
        /// </summary>
        public static void Frame()
        {
            Time.frameCount++;
            Time.now += FrameTime;
            Input.NextFrame();
            foreach (MonoBehaviour mb in Behaviours())
            {
                if (!mb.started && !mb.destroyed && mb.awoken && mb.isActiveAndEnabled)
                {
                    mb.started = true;
                    Send(mb, "Start");
                }
            }
            SendToStarted("FixedUpdate");
            SendToStarted("Update");
            foreach (Coroutine c in Coroutine.Running.ToArray())
            {
                if (c.Ready)
                {
                    c.Step();
                }
            }
            MonoBehaviour.RunInvokes();
            SendToStarted("LateUpdate");
            foreach (MonoBehaviour mb in Behaviours())
            {
                Camera cam = mb.GetComponent<Camera>();
                if (!mb.destroyed && mb.isActiveAndEnabled && cam != null && cam.enabled)
                {
                    Send(mb, "OnPostRender");
                }
            }
            foreach (Coroutine c in Coroutine.Running.ToArray())
            {
                if (c.endOfFrame && !c.done)
                {
                    c.Step();
                }
            }
            KeyValuePair<Object, double>[] due = PendingDestroys.Where(p => p.Value <= Time.now + 1e-6).ToArray();
            PendingDestroys.RemoveAll(p => p.Value <= Time.now + 1e-6);
            foreach (KeyValuePair<Object, double> p in due)
            {
                Object.DestroyNow(p.Key);
            }
            if (Application.quitRequested)
            {
                Quit();
            }
        }

        /// <summary>
        /// OnApplicationQuit to every behaviour; a CancelQuit in that pass stops the quit unless Quit was asked again
        /// in the pass. When it goes through, every object is destroyed.
        /// </summary>
        static void Quit()
        {
            Application.quitRequested = Application.quitCancelled = Application.quitInPass = false;
            Application.inQuitPass = true;
            foreach (MonoBehaviour mb in Behaviours())
            {
                if (mb.awoken && !mb.destroyed)
                {
                    Send(mb, "OnApplicationQuit");
                }
            }
            Application.inQuitPass = false;
            if (!Application.quitCancelled || Application.quitInPass)
            {
                HasQuit = true;
                foreach (Transform t in Roots.ToArray())
                {
                    Object.DestroyNow(t.gameObject);
                }
            }
        }

        static MonoBehaviour[] Behaviours() { return Components.OfType<MonoBehaviour>().ToArray(); }

        static void SendToStarted(string message)
        {
            foreach (MonoBehaviour mb in Behaviours())
            {
                if (mb.started && !mb.destroyed && mb.isActiveAndEnabled)
                {
                    Send(mb, message);
                }
            }
        }

        /// <summary>
        /// Calls the behaviour's method of that name (private or public, also from a base class) if it has one, as Unity
        /// sends its messages; an IEnumerator result runs as a coroutine; an exception is reported. Tells whether there was one.
        /// </summary>
        internal static bool Send(MonoBehaviour target, string message, params object[] args)
        {
            KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(target.GetType(), message);
            MethodInfo method;
            if (!messages.TryGetValue(key, out method))
            {
                for (Type t = key.Key; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
                }
                messages[key] = method;
            }
            if (method == null)
            {
                return false;
            }
            try
            {
                IEnumerator routine = method.Invoke(target, args) as IEnumerator;
                if (routine != null)
                {
                    target.StartCoroutine(routine);
                }
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
            }
            return true;
        }

        /// <summary>Prints an exception with its stack, as Unity's console would, and keeps it in Exceptions.</summary>
        internal static void Report(Exception e)
        {
            Console.WriteLine(e);
            Exceptions.Add(e);
        }

        /// <summary>A component leaves the scene: its coroutines and Invoke timers end.</summary>
        internal static void Forget(Component c)
        {
            Components.Remove(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
            {
                Coroutine.StopAll(mb);
                mb.CancelInvoke();
            }
        }

        /// <summary>Runs frames for a span of game time.</summary>
        public static void Run(float seconds)
        {
            double end = Time.now + seconds - 1e-6;
            while (Time.now < end)
            {
                Frame();
            }
        }

        /// <summary>Runs frames, sleeping a little between them, until done() holds or realSeconds pass; tells which.</summary>
        public static bool RunUntil(Func<bool> done, float realSeconds = 10f)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (!done())
            {
                if (clock.Elapsed.TotalSeconds >= realSeconds)
                {
                    return false;
                }
                Frame();
                Thread.Sleep(5);
            }
            return true;
        }

        public static void KeyDown(KeyCode key) { Input.Press(key, true); }
        public static void KeyUp(KeyCode key) { Input.Press(key, false); }
        public static void MouseDown(int button) { Input.Press(KeyCode.Mouse0 + button, true); }
        public static void MouseUp(int button) { Input.Press(KeyCode.Mouse0 + button, false); }
        public static void SetMousePosition(Vector3 position) { Input.mousePosition = position; }
        /// <summary>Sets Input.GetAxis(name) until changed ("Mouse X", "Mouse Y", "Mouse ScrollWheel").</summary>
        public static void SetAxis(string name, float value) { Input.Axes[name] = value; }

        /// <summary>True once Application.Quit went through without CancelQuit.</summary>
        public static bool HasQuit { get; private set; }
    }
}
