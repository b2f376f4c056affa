using System;
using UniRx;

namespace CAFU.LazyEventHook.Presentation.Presenter
{
    /// <summary>
    /// A behaviour subject with no initial value: late subscribers get the last value, if any.
    /// </summary>
    public class EmptyBehaviorSubject<T> : ISubject<T>
    {
        private readonly ReplaySubject<T> subject = new ReplaySubject<T>(1);

        public void OnNext(T value) => subject.OnNext(value);

        public void OnError(Exception error) => subject.OnError(error);

        public void OnCompleted() => subject.OnCompleted();

        public IDisposable Subscribe(IObserver<T> observer) => subject.Subscribe(observer);
    }
}
