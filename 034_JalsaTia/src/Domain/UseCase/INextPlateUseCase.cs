/*
 * Holds an integer count that callers can set, read and observe for changes.
 */
using System;
using CAFU.Core.Domain.UseCase;

namespace Domain.UseCase
{
    public interface INextPlateUseCase : IUseCase
    {
        void Set(int n);

        int Get();

        IObservable<int> OnChangeCountAsObservable();
    }
}
