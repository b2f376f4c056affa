/*
 * Wraps a generic state model as a use case, forwarding changes, reads and change notifications to
 * it.
 */
using System;
using System.Collections.Generic;
using CAFU.Core.Domain.UseCase;
using CAFU.Generics.Domain.Model;
using UniRx;

namespace CAFU.Generics.Domain.UseCase
{
    public interface IGenericStateUseCase<T> : IUseCase
    {
        void Change(T targetStatus, bool force = false);

        T GetCurrent();

        IObservable<T> OnChangeAsObservable();

        IObservable<Unit> OnChangeAsObservable(T value);
    }

    public class GenericStateUseCase<T> : IGenericStateUseCase<T>
    {
        /// <summary>
        /// Built with the parameterless constructor, so the state starts at default(T), and a
        /// change to default is ignored unless forced. For an enum, a Change to its zero value
        /// emits nothing at first.
        /// </summary>
        private IGenericStateModel<T> StateModel { get; } = new GenericStateModel<T>();

        public void Change(T targetStatus, bool force = false)
        {
            StateModel.Change(targetStatus, force);
        }

        public T GetCurrent()
        {
            return StateModel.GetCurrent();
        }

        public IObservable<T> OnChangeAsObservable()
        {
            return StateModel.OnChangeAsObservable();
        }

        /// <summary>Fires each time the state is changed to value.</summary>
        public IObservable<Unit> OnChangeAsObservable(T value)
        {
            // Filters the same change stream, so forced changes to value fire too.
            return OnChangeAsObservable().Where(x => EqualityComparer<T>.Default.Equals(x, value)).AsUnitObservable();
        }

        public class Factory : DefaultUseCaseFactory<GenericStateUseCase<T>>
        {
        }
    }
}
