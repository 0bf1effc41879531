// Stands in for UniRx's AnonymousDisposable: a disposable made from its dispose action.
using System;

namespace UniRx
{
    internal class AnonymousDisposable : IDisposable
    {
        private readonly Action dispose;

        internal AnonymousDisposable(Action dispose)
        {
            this.dispose = dispose;
        }

        public void Dispose()
        {
            dispose();
        }
    }
}
