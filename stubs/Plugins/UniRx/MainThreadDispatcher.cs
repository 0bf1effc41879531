// Stands in for UniRx's MainThreadDispatcher: a hidden object whose Update feeds the every-frame subscribers.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UniRx
{
    internal class MainThreadDispatcher : MonoBehaviour
    {
        private static MainThreadDispatcher instance;
        private readonly List<IObserver<long>> observers = new List<IObserver<long>>();
        private long frameCount;

        internal static IDisposable Subscribe(IObserver<long> observer)
        {
            if (instance == null)
            {
                instance = new GameObject("MainThreadDispatcher").AddComponent<MainThreadDispatcher>();
            }
            List<IObserver<long>> observers = instance.observers;
            observers.Add(observer);
            return new AnonymousDisposable(() => observers.Remove(observer));
        }

        private void Update()
        {
            frameCount++;
            // A copy, because a subscriber may subscribe or dispose while it is fed.
            foreach (IObserver<long> observer in observers.ToArray())
            {
                observer.OnNext(frameCount);
            }
        }
    }
}
