// Stand-in for UnityEngine.Coroutine: a running routine of a MonoBehaviour, stepped by the player loop.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Coroutine : UnityEngine.YieldInstruction
    {
        internal static readonly List<Coroutine> Running = new List<Coroutine>();

        internal readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        internal bool endOfFrame;
        int waitFrame;
        double waitUntil;
        Coroutine waitFor;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
            Running.Add(this);
            Step();
        }

        /// <summary>Whether it may go on in this frame's coroutine pass: a later frame, the time waited, the awaited coroutine done.</summary>
        internal bool Ready => !done && !endOfFrame && (waitFor != null ? waitFor.done : Time.frameCount > waitFrame && Time.now >= waitUntil - 1e-6);

        /// <summary>
        /// Runs the routine to its next wait. A nested IEnumerator (a CustomYieldInstruction too) runs to its end first;
        /// an exception is reported and ends the coroutine.
        /// </summary>
        internal void Step()
        {
            endOfFrame = false;
            waitFor = null;
            try
            {
                while (stack.Count > 0)
                {
                    IEnumerator top = stack.Peek();
                    bool more = top.MoveNext();
                    if (done)
                    {
                        return;
                    }
                    if (!more)
                    {
                        stack.Pop();
                        continue;
                    }
                    object current = top.Current;
                    if (current is IEnumerator)
                    {
                        stack.Push((IEnumerator)current);
                        continue;
                    }
                    waitFor = current as Coroutine;
                    if (waitFor != null && waitFor.done)
                    {
                        continue;
                    }
                    endOfFrame = current is WaitForEndOfFrame;
                    waitFrame = Time.frameCount;
                    waitUntil = current is WaitForSeconds ? Time.now + ((WaitForSeconds)current).seconds : 0;
                    return;
                }
            }
            catch (Exception e)
            {
                EngineHost.Report(e);
            }
            Stop();
            foreach (Coroutine waiting in Running.FindAll(c => c.waitFor == this))
            {
                waiting.Step();
            }
        }

        internal void Stop()
        {
            done = true;
            stack.Clear();
            Running.Remove(this);
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (Coroutine c in Running.FindAll(c => c.owner == owner))
            {
                c.Stop();
            }
        }
    }
}
