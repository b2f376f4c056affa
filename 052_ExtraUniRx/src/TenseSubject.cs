using System;
using UniRx;

namespace ExtraUniRx
{
    /// <summary>
    /// A subject told of a change twice: Will just before it happens and Did just after; each side
    /// is watched on its own.
    /// </summary>
    public class TenseSubject<T>
    {
        readonly Subject<T> will = new Subject<T>();
        readonly Subject<T> did = new Subject<T>();

        public void Will(T value) => will.OnNext(value);

        public void Did(T value) => did.OnNext(value);

        public IObservable<T> WhenWill() => will;

        public IObservable<T> WhenDid() => did;
    }
}
