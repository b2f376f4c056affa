using System;
using UniRx;

namespace ExtraUniRx
{
    /// <summary>
    /// An observable that keeps the last value it passed on.
    /// </summary>
    public interface ICachedObservable<T> : IObservable<T>
    {
        T Value { get; }
    }

    /// <summary>
    /// Subscribes to the source at once and replays the last value (and the end) to every
    /// subscriber, so the source runs only once however many subscribe.
    /// </summary>
    public class CachedObservable<T> : ICachedObservable<T>
    {
        readonly ReplaySubject<T> subject = new ReplaySubject<T>(1);

        public CachedObservable(IObservable<T> source)
        {
            source.Subscribe(x => { Value = x; subject.OnNext(x); }, subject.OnError, subject.OnCompleted);
        }

        public T Value { get; private set; }

        public IDisposable Subscribe(IObserver<T> observer) => subject.Subscribe(observer);
    }
}
