/*
 * QueueOnMainThread adds to a shared list under a lock, and the first call creates the Loom
 * GameObject that drains that list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 把其他线程的工作放到主线程的下一次 Update 执行
/// </summary>
public class Loom : MonoBehaviour
{
    private static Loom instance;
    private static readonly List<Action> actions = new List<Action>();

    public static void QueueOnMainThread(Action action)
    {
        lock (actions)
        {
            actions.Add(action);
        }
        if (instance == null)
        {
            instance = new GameObject("Loom").AddComponent<Loom>();
        }
    }

    private void Update()
    {
        Action[] current;
        lock (actions)
        {
            // The list is copied and cleared under the lock, and the actions run outside it. This
            // way an action can queue further work without deadlocking, and that new work runs in
            // the following frame.
            current = actions.ToArray();
            actions.Clear();
        }
        foreach (Action action in current)
        {
            action();
        }
    }
}
