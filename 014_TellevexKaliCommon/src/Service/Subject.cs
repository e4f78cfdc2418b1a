using System;
using System.Collections.Generic;

namespace Tellevex.Kali.Common.Service
{
    /// <summary>
    /// A publish/subscribe channel: every value given to OnNext goes to the observers subscribed
    /// at that moment.
    /// </summary>
    public class Subject<T> : IObservable<T>, IObserver<T>
    {
        private readonly List<IObserver<T>> m_observers = new List<IObserver<T>>();

        public IDisposable Subscribe(IObserver<T> observer)
        {
            lock (m_observers)
            {
                m_observers.Add(observer);
            }
            return new Subscription(() => { lock (m_observers) { m_observers.Remove(observer); } });
        }

        public void OnNext(T value)
        {
            foreach (IObserver<T> observer in Observers())
                observer.OnNext(value);
        }

        public void OnError(Exception error)
        {
            foreach (IObserver<T> observer in Observers())
                observer.OnError(error);
        }

        public void OnCompleted()
        {
            foreach (IObserver<T> observer in Observers())
                observer.OnCompleted();
        }

        private IObserver<T>[] Observers()
        {
            lock (m_observers)
            {
                return m_observers.ToArray();
            }
        }

        private class Subscription : IDisposable
        {
            private Action m_dispose;

            public Subscription(Action dispose) { m_dispose = dispose; }

            public void Dispose()
            {
                Action dispose = m_dispose;
                m_dispose = null;
                if (dispose != null)
                    dispose();
            }
        }
    }

    public static class ObservableExtensions
    {
        /// <summary>
        /// Hides the source behind a plain IObservable, so its holder cannot push values.
        /// </summary>
        public static IObservable<T> AsObservable<T>(this IObservable<T> source)
        {
            return new Observable<T>(source);
        }

        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext)
        {
            return source.Subscribe(new ActionObserver<T>(onNext));
        }

        private class Observable<T> : IObservable<T>
        {
            private readonly IObservable<T> m_source;

            public Observable(IObservable<T> source) { m_source = source; }

            public IDisposable Subscribe(IObserver<T> observer) { return m_source.Subscribe(observer); }
        }

        private class ActionObserver<T> : IObserver<T>
        {
            private readonly Action<T> m_onNext;

            public ActionObserver(Action<T> onNext) { m_onNext = onNext; }

            public void OnNext(T value) { m_onNext(value); }

            public void OnError(Exception error) { }

            public void OnCompleted() { }
        }
    }
}
