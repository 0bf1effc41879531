// Stands in for UniRx's Observable: the every-frame source and the Where filter.
using System;

namespace UniRx
{
    public static class Observable
    {
        public static IObservable<T> Where<T>(this IObservable<T> source, Func<T, bool> predicate)
        {
            return new AnonymousObservable<T>(observer => source.Subscribe(new AnonymousObserver<T>(value =>
            {
                if (predicate(value))
                {
                    observer.OnNext(value);
                }
            })));
        }

        /// <summary>
        /// Fires once a frame, in the engine's Update, with the frame count.
        /// </summary>
        public static IObservable<long> EveryUpdate()
        {
            return new AnonymousObservable<long>(MainThreadDispatcher.Subscribe);
        }
    }
}
