// Stands in for UniRx's ObservableDestroyTrigger: disposes what was added to its object when the object is destroyed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UniRx
{
    internal class ObservableDestroyTrigger : MonoBehaviour
    {
        internal readonly List<IDisposable> disposables = new List<IDisposable>();

        private void OnDestroy()
        {
            foreach (IDisposable disposable in disposables)
            {
                disposable.Dispose();
            }
        }
    }
}
