using System;
using UniRx;

namespace ExtraUniRx
{
    /// <summary>
    /// A subject that remembers the last value it was given. New subscribers get only later
    /// values; completion of a source it is subscribed to is ignored, so it can be fed again.
    /// </summary>
    public class SubjectProperty<T> : ISubject<T>
    {
        readonly Subject<T> subject = new Subject<T>();
        T value;

        public T Value
        {
            get => value;
            set => OnNext(value);
        }

        public void OnNext(T next)
        {
            value = next;
            subject.OnNext(next);
        }

        public void OnError(Exception error) => subject.OnError(error);

        public void OnCompleted() { }

        public IDisposable Subscribe(IObserver<T> observer) => subject.Subscribe(observer);
    }
}
