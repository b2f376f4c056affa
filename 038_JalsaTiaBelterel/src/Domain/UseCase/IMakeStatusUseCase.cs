/*
 * Declares a use case that records a finished MakeType and signals completion through a Unit
 * stream.
 */
using CAFU.Core.Domain.UseCase;
using System;
using UniRx;
using JalsaTia.Belterel.Application.Enumerate;

namespace JalsaTia.Belterel.Domain.UseCase
{
    public interface IMakeStatusUseCase : IUseCase
    {
        void Maked(MakeType makeType);
        IObservable<Unit> OnFinishedMakeAsObservable();
    }
}
