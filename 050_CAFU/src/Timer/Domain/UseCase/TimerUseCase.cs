/*
 * Counts down, in game time, from the seconds given to Start. A per-frame ticker lowers a
 * remaining value held in Start's closure and emits it; on reaching zero the ticker stops itself
 * and emits finished. Pause and Resume gate the ticker through isPlaying, and Stop disposes it
 * without emitting finished.
 */
using System;
using CAFU.Core.Domain.UseCase;
using UniRx;
using UnityEngine;

namespace CAFU.Timer.Domain.UseCase
{
    public interface ITimerUseCase : IUseCase
    {
        bool IsPlaying { get; }

        IObservable<bool> IsPlayingAsObservable { get; }

        IObservable<Unit> StartedAsObservable { get; }

        IObservable<Unit> FinishedAsObservable { get; }

        IObservable<float> RemainTimeAsObservable { get; }

        float FinishTime { get; }

        void Start(float seconds);

        void Stop();

        void Pause();

        void Resume();
    }

    /// <summary>Counts down FinishTime seconds of game time while playing, then tells it has finished.</summary>
    public class TimerUseCase : ITimerUseCase
    {
        private readonly ReactiveProperty<bool> isPlaying = new ReactiveProperty<bool>();

        private readonly Subject<Unit> started = new Subject<Unit>();

        private readonly Subject<Unit> finished = new Subject<Unit>();

        private readonly Subject<float> remainTime = new Subject<float>();

        private IDisposable ticker;

        public bool IsPlaying => isPlaying.Value;

        public IObservable<bool> IsPlayingAsObservable => isPlaying;

        public IObservable<Unit> StartedAsObservable => started;

        public IObservable<Unit> FinishedAsObservable => finished;

        public IObservable<float> RemainTimeAsObservable => remainTime;

        public float FinishTime { get; private set; }

        public void Start(float seconds)
        {
            // Calling Stop first drops any running countdown, so a second Start restarts the count
            // instead of leaving two tickers running.
            Stop();
            FinishTime = seconds;
            var remain = seconds;
            isPlaying.Value = true;
            started.OnNext(Unit.Default);
            remainTime.OnNext(remain);
            ticker = Observable.EveryUpdate().Where(_ => IsPlaying).Subscribe(_ =>
            {
                // Clamped at zero so the last value emitted is exactly 0: Start(1) with 0.4 s
                // frames emits 1, 0.6, 0.2, then 0, and finishes.
                remain = Mathf.Max(0f, remain - Time.deltaTime);
                remainTime.OnNext(remain);
                if (remain <= 0f)
                {
                    // Stop runs before finished is emitted, so subscribers to finished already see
                    // IsPlaying as false.
                    Stop();
                    finished.OnNext(Unit.Default);
                }
            });
        }

        public void Stop()
        {
            ticker?.Dispose();
            ticker = null;
            isPlaying.Value = false;
        }

        public void Pause()
        {
            isPlaying.Value = false;
        }

        public void Resume()
        {
            // Resume after Stop or after finishing does nothing, since the ticker is gone.
            isPlaying.Value = ticker != null;
        }

        public class Factory : DefaultUseCaseFactory<TimerUseCase>
        {
        }
    }
}
