/*
 * A per-type singleton message channel: the lazily created instance lets any caller push a T
 * through NotifyObservers and attach a callback through Subscribe.
 */
using System;

namespace Tellevex.Kali.Common.Service
{
    public sealed class MessagingService<T> : Subject<T>
    {
        /// <summary>
        /// Static fields belong to each closed generic type, so MessagingService&lt;int&gt; and
        /// MessagingService&lt;string&gt; hold separate instances.
        /// </summary>
        private static MessagingService<T> _inst;

        private MessagingService() {}

        public static MessagingService<T> Instance
        {
            get
            {
                if ( _inst == null )
                {
                    _inst = new MessagingService<T>();
                }
                return _inst;
            }
        }

        public IDisposable Subscribe(Action<T> s)
        {
            return this.AsObservable().Subscribe(s);
        }

        public void NotifyObservers(T s)
        {
            OnNext(s);
        }
    }
}
