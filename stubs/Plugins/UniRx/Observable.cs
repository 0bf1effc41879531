using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Object = UnityEngine.Object;

namespace UniRx
{
    public static class Observable
    {
        public static IObservable<T> Where<T>(this IObservable<T> source, Func<T, bool> predicate) { throw new System.NotImplementedException(); }
        public static IObservable<long> EveryUpdate() { throw new System.NotImplementedException(); }
    }
}
