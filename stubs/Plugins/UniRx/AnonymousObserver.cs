// Stands in for UniRx's AnonymousObserver: an observer made from its onNext action.
using System;

namespace UniRx
{
    internal class AnonymousObserver<T> : IObserver<T>
    {
        private readonly Action<T> onNext;

        internal AnonymousObserver(Action<T> onNext)
        {
            this.onNext = onNext;
        }

        public void OnNext(T value)
        {
            onNext(value);
        }

        public void OnError(Exception error)
        {
            throw error;
        }

        public void OnCompleted()
        {
        }
    }
}
