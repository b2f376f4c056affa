/*
 * Counts a game timer down in milliseconds once per frame. It reports the value as a fraction of
 * 90 seconds and fires one-shot events at 45 seconds and near the end. Start and Resume subscribe
 * the per-frame decrement, Pause disposes it, and the decrement pauses itself once the value is
 * below zero.
 */
using System;
using CAFU.Core.Domain.UseCase;
using JalsaTia.Elnotra.Domain.Model;
using UniRx;
using UnityEngine;

namespace JalsaTia.Elnotra.Domain.UseCase
{
    public class TimerUseCase : IUseCase
    {
        private TimerModel TimerModel { get; set; }

        private IDisposable TimerStream { get; set; }

        private bool PauseState { get; set; }

        public void Start()
        {
            SubscribeTimer();
        }

        public void Pause()
        {
            // The null-conditional lets Pause run before any stream exists.
            TimerStream?.Dispose();
            PauseState = true;
        }

        public void Resume()
        {
            PauseState = false;
            SubscribeTimer();
        }

        public bool GetPauseState()
        {
            return PauseState;
        }

        /// <summary>
        /// 最大値に対するタイマーの割合をフロートで返す
        /// </summary>
        /// <returns>The changed timer scale as observable.</returns>
        public IObservable<float> OnChangedTimerScaleAsObservable()
        {
            // The timer is in milliseconds, so 45000 gives 0.5. ObserveEveryValueChanged polls
            // each frame and emits only when the ratio changes.
            return TimerModel
                .Timer
                .ObserveEveryValueChanged(x => x.Value / (90f * 1000))
                .AsObservable();
        }

        public IObservable<Unit> OnEndHalfTimeLimitAsObservable()
        {
            // Fires once, on the first polled value below 45000 ms (45 s).
            return TimerModel
                .Timer
                .ObserveEveryValueChanged(x => x.Value)
                .Where(x => x < 45f * 1000)
                .Take(1)
                .AsUnitObservable();
        }

        public IObservable<Unit> OnEndTimeLimitAsObservable()
        {
            // 0.08 of 90000 ms is 7200 ms, so this fires once when under 7.2 s remain, before the
            // timer reaches zero.
            return TimerModel
                .Timer
                .ObserveEveryValueChanged(x => x.Value / (90f * 1000))
                .Where(x => x < 0.08f)
                .Take(1)
                .AsUnitObservable();
        }

        /// <summary>
        /// Updateごとにタイマーの時間を減らす処理
        /// </summary>
        private void SubscribeTimer()
        {
            TimerStream = Observable.EveryUpdate().Subscribe(_ =>
            {
                // The check runs before the decrement, so the value first drops one frame's step
                // below zero and the next frame pauses. A Resume after that pauses again on its
                // first frame.
                if (TimerModel.Timer.Value < 0)
                {
                    Pause();
                    return;
                }
                // deltaTime is in seconds; multiplying by 1000 keeps the timer in milliseconds.
                TimerModel.Timer.Value -= Time.deltaTime * 1000;
            });
        }

        public class Factory : DefaultUseCaseFactory<TimerUseCase>
        {
            protected override void Initialize(TimerUseCase instance)
            {
                base.Initialize(instance);
                instance.TimerModel = new TimerModel();
            }
        }
    }
}
