// Stand-in for UnityEngine.MonoBehaviour: a script component with coroutines and Invoke timers.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : UnityEngine.Behaviour
    {
        /// <summary>Pending Invoke/InvokeRepeating calls, by game time.</summary>
        internal static readonly List<(MonoBehaviour owner, string method, double due, float rate)> Invokes = new List<(MonoBehaviour, string, double, float)>();

        [NonSerialized] internal bool awoken;
        [NonSerialized] internal bool started;
        [NonSerialized] internal bool enabledSent;

        /// <summary>Awake once, then OnEnable if enabled and still active.</summary>
        internal void Wake()
        {
            if (!awoken)
            {
                awoken = true;
                EngineHost.Send(this, "Awake");
            }
            if (enabled && !enabledSent && !destroyed && gameObject.activeInHierarchy)
            {
                enabledSent = true;
                EngineHost.Send(this, "OnEnable");
            }
        }

        internal void Sleep()
        {
            if (enabledSent)
            {
                enabledSent = false;
                EngineHost.Send(this, "OnDisable");
            }
        }

        /// <summary>Runs the routine's first step now and the rest in later frames; not on an inactive object.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            return new Coroutine(this, routine);
        }

        public void StopCoroutine(Coroutine routine) { routine?.Stop(); }

        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0f); }

        /// <summary>
        /// A repeatRate of 0 or less here means one call and no repeats, which is how Invoke uses
        /// it; Unity's InvokeRepeating throws an exception for such a rate.
        /// </summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Invokes.Add((this, methodName, Time.now + time, repeatRate));
        }

        public void CancelInvoke() { Invokes.RemoveAll(i => i.owner == this); }
        public void CancelInvoke(string methodName) { Invokes.RemoveAll(i => i.owner == this && i.method == methodName); }

        /// <summary>Calls the Invoke timers that are due, once each this frame.</summary>
        internal static void RunInvokes()
        {
            foreach (var invoke in Invokes.ToArray())
            {
                int i = Invokes.IndexOf(invoke);
                if (i < 0 || invoke.due > Time.now + 1e-6)
                {
                    continue;
                }
                if (invoke.rate > 0)
                {
                    Invokes[i] = (invoke.owner, invoke.method, invoke.due + invoke.rate, invoke.rate);
                }
                else
                {
                    Invokes.RemoveAt(i);
                }
                if (!EngineHost.Send(invoke.owner, invoke.method))
                {
                    Debug.LogError("Trying to Invoke method: " + invoke.owner.GetType().Name + "." + invoke.method + " couldn't be called.");
                }
            }
        }
    }
}
