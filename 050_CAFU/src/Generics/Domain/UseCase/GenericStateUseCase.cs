using System;
using CAFU.Core.Domain.UseCase;
using CAFU.Generics.Domain.Model;

namespace CAFU.Generics.Domain.UseCase
{
    public interface IGenericStateUseCase<T> : IUseCase
    {
        void Change(T targetStatus, bool force = false);

        T GetCurrent();

        IObservable<T> OnChangeAsObservable();
    }

    public class GenericStateUseCase<T> : IGenericStateUseCase<T>
    {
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

        public class Factory : DefaultUseCaseFactory<GenericStateUseCase<T>>
        {
        }
    }
}
