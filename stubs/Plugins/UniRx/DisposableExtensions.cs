// Stands in for UniRx's AddTo: ties a subscription to the life of a component's object.
using System;
using UnityEngine;

namespace UniRx
{
    public static class DisposableExtensions
    {
        /// <summary>
        /// The disposable is disposed when the component's object is destroyed.
        /// </summary>
        public static T AddTo<T>(this T disposable, Component gameObjectComponent) where T : IDisposable
        {
            GameObject gameObject = gameObjectComponent.gameObject;
            ObservableDestroyTrigger trigger = gameObject.GetComponent<ObservableDestroyTrigger>();
            if (trigger == null)
            {
                trigger = gameObject.AddComponent<ObservableDestroyTrigger>();
            }
            trigger.disposables.Add(disposable);
            return disposable;
        }
    }
}
