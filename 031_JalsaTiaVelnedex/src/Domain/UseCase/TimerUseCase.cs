/*
 * Counts time up frame by frame on a TimerModel and reports start and finish. Initialize must run
 * first, since every member reads Model. Start resets the model's time and adds each frame's delta
 * while IsPlaying; Pause and Resume only toggle that flag, keeping the per-frame subscription
 * alive.
 */
using System;
using JalsaTia.Velnedex.Domain.Model;
using UniRx;
using UnityEngine;

namespace JalsaTia.Velnedex.Domain.UseCase
{
    /// <summary>Counts elapsed seconds up to the finish time, frame by frame, while playing.</summary>
    public class TimerUseCase : ITimerUseCase
    {
        protected TimerModel Model { get; private set; }

        private readonly Subject<Unit> started = new Subject<Unit>();

        private readonly Subject<Unit> finished = new Subject<Unit>();

        private IDisposable ticking;

        public IObservable<Unit> StartedAsObservable => started;

        public IObservable<Unit> FinishedAsObservable => finished;

        /// <summary>
        /// FinishTime is read at each emission: with FinishTime 30, an elapsed 12.5 reads as 17.5
        /// remaining.
        /// </summary>
        public IObservable<float> RemainTimeAsObservable => Model.TimerAsObservable.Select(x => Model.FinishTime - x);

        public IObservable<float> ElapsedTimeAsObservable => Model.TimerAsObservable;

        public void Initialize()
        {
            Model = new TimerModel();
        }

        public void Start(float timeSeconds)
        {
            Stop();
            Model.FinishTime = timeSeconds;
            Model.ResetTime();
            Model.IsPlaying = true;
            ticking = Observable.EveryUpdate().Where(_ => Model.IsPlaying).Subscribe(_ =>
            {
                // Clamped so the last frame lands on FinishTime exactly: 29.98 plus a 0.05 frame
                // gives 30, not 30.03.
                Model.Time = Mathf.Min(Model.Time + Time.deltaTime, Model.FinishTime);
                if (Model.Time < Model.FinishTime) return;
                // Stops before emitting, so a finished handler that calls Start keeps its new
                // subscription.
                Stop();
                finished.OnNext(Unit.Default);
            });
            started.OnNext(Unit.Default);
        }

        public void Stop()
        {
            Model.IsPlaying = false;
            ticking?.Dispose();
            ticking = null;
        }

        public void Pause()
        {
            Model.IsPlaying = false;
        }

        public void Resume()
        {
            // After Stop or a finish no subscription exists, so Resume leaves the timer stopped.
            Model.IsPlaying = ticking != null;
        }
    }
}
