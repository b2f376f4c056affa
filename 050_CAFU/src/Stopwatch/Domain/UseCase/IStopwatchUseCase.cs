/*
 * Contract for a stopwatch: Start, Pause, Resume and Stop control it, while observables report the
 * running time, each start, the time reached at Stop and the play state.
 */
using System;
using CAFU.Core.Domain.UseCase;
using UniRx;

namespace CAFU.Stopwatch.Domain.UseCase
{
    public interface IStopwatchUseCase : IUseCase
    {
        IObservable<float> TimeAsObservable { get; }

        IObservable<Unit> StartedAsObservable { get; }

        IObservable<float> StoppedTimeAsObservable { get; }

        bool IsPlaying { get; }

        IObservable<bool> IsPlayingAsObservable { get; }

        void Start();

        void Pause();

        void Resume();

        void Stop();
    }
}
