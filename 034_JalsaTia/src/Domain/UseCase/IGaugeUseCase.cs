/*
 * Holds a float gauge value that callers can read, reset, set, add to and observe.
 */
using CAFU.Core.Domain.UseCase;
using System;

namespace Domain.UseCase
{
    public interface IGaugeUseCase : IUseCase
    {
        float Get();

        void Reset();

        void Set(float n);

        void Add(float n);

        IObservable<float> OnChangeBarAsObservable();
    }
}
