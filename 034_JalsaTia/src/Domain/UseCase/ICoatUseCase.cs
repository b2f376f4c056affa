/*
 * Keeps a finished-skewer count that callers can observe and increase, and stores the SkewerType
 * currently being moved.
 */
using CAFU.Core.Domain.UseCase;
using System;
using JalsaTia.Dalrevel.Application.Enumerate;

namespace Domain.UseCase
{
    public interface ICoatUseCase : IUseCase
    {
        IObservable<int> OnFinishCountAsObservable();    // 串の調理完了を監視

        void IncrementFinishCount();                     // 串の調理完了数を増やす

        void SetMovingSkewerType(SkewerType type);
        SkewerType GetMovingSkewerType();
    }
}
