using System;
using System.Collections.Generic;
using CAFU.Core.Domain.Model;
using UniRx;

namespace CAFU.Generics.Domain.Model
{
    public interface IGenericStateModel<T> : IModel
    {
        void Reset();

        void Change(T value, bool force = false);

        T GetCurrent();

        IObservable<T> OnChangeAsObservable();

        IObservable<Unit> OnChangeAsObservable(T value);
    }

    /// <summary>A current value that reports each change (a change to the same value only when forced).</summary>
    public class GenericStateModel<T> : IGenericStateModel<T>
    {
        private readonly Subject<T> changeSubject = new Subject<T>();

        private readonly T initial;

        private T current;

        public GenericStateModel()
        {
        }

        public GenericStateModel(T initial)
        {
            current = this.initial = initial;
        }

        /// <summary>Back to the value it was made with.</summary>
        public void Reset()
        {
            Change(initial);
        }

        public void Change(T value, bool force = false)
        {
            if (!force && EqualityComparer<T>.Default.Equals(current, value))
            {
                return;
            }

            current = value;
            changeSubject.OnNext(value);
        }

        public T GetCurrent()
        {
            return current;
        }

        public IObservable<T> OnChangeAsObservable()
        {
            return changeSubject;
        }

        /// <summary>Fires each time the state is changed to value.</summary>
        public IObservable<Unit> OnChangeAsObservable(T value)
        {
            return changeSubject.Where(x => EqualityComparer<T>.Default.Equals(x, value)).AsUnitObservable();
        }
    }
}
