using System;
using CAFU.Core.Domain.UseCase;

namespace CAFU.Stopwatch.Domain.UseCase
{
    public interface IStopwatchUseCase : IUseCase
    {
        IObservable<float> TimeAsObservable { get; }

        void Start();
    }
}
