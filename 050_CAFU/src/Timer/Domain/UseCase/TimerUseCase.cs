using System;
using CAFU.Core.Domain.UseCase;
using UniRx;
using UnityEngine;

namespace CAFU.Timer.Domain.UseCase
{
    public interface ITimerUseCase : IUseCase
    {
        float FinishTime { get; }

        IObservable<Unit> StartedAsObservable { get; }

        IObservable<float> RemainTimeAsObservable { get; }

        IObservable<Unit> FinishedAsObservable { get; }

        void Start(float seconds);
    }

    /// <summary>Counts down the given seconds of game time frame by frame, telling the time left, then finishes.</summary>
    public class TimerUseCase : ITimerUseCase
    {
        private readonly Subject<Unit> started = new Subject<Unit>();

        private readonly Subject<float> remainTime = new Subject<float>();

        private readonly Subject<Unit> finished = new Subject<Unit>();

        private IDisposable ticking;

        public float FinishTime { get; private set; }

        public IObservable<Unit> StartedAsObservable => started;

        public IObservable<float> RemainTimeAsObservable => remainTime;

        public IObservable<Unit> FinishedAsObservable => finished;

        public void Start(float seconds)
        {
            ticking?.Dispose();
            FinishTime = seconds;
            var startTime = Time.time;
            started.OnNext(Unit.Default);
            remainTime.OnNext(seconds);
            ticking = Observable.EveryUpdate().Subscribe(_ =>
            {
                var remain = Mathf.Max(0f, seconds - (Time.time - startTime));
                remainTime.OnNext(remain);
                if (remain > 0f)
                {
                    return;
                }

                ticking.Dispose();
                finished.OnNext(Unit.Default);
            });
        }

        public class Factory : DefaultUseCaseFactory<TimerUseCase>
        {
        }
    }
}
