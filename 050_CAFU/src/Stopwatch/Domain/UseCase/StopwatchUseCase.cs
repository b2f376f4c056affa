/*
 * Only one per-frame ticker runs at a time. Start disposes any previous ticker, zeroes elapsed and
 * subscribes anew; Pause and Resume flip isPlaying, which the ticker checks every frame; Stop
 * disposes the ticker and reports elapsed. Late subscribers to the time, started and stopped
 * subjects miss earlier values, while IsPlayingAsObservable, a ReactiveProperty, gives its current
 * value on subscribe.
 */
using System;
using CAFU.Core.Domain.UseCase;
using UniRx;
using UnityEngine;

namespace CAFU.Stopwatch.Domain.UseCase
{
    /// <summary>Counts the seconds of game time since Start, telling the time each frame (0 first) while not paused; Stop tells the time reached.</summary>
    public class StopwatchUseCase : IStopwatchUseCase
    {
        private readonly Subject<float> time = new Subject<float>();

        private readonly Subject<Unit> started = new Subject<Unit>();

        private readonly Subject<float> stopped = new Subject<float>();

        private readonly ReactiveProperty<bool> isPlaying = new ReactiveProperty<bool>();

        private IDisposable ticker;

        private float elapsed;

        public IObservable<float> TimeAsObservable => time;

        public IObservable<Unit> StartedAsObservable => started;

        public IObservable<float> StoppedTimeAsObservable => stopped;

        public bool IsPlaying => isPlaying.Value;

        public IObservable<bool> IsPlayingAsObservable => isPlaying;

        public void Start()
        {
            ticker?.Dispose();
            elapsed = 0f;
            isPlaying.Value = true;
            started.OnNext(Unit.Default);
            time.OnNext(elapsed);
            // Paused frames are skipped and their deltaTime is not added: with 0.02 s frames, two
            // running frames emit 0.02 and 0.04, and after Pause and Resume the count goes on from
            // 0.04.
            ticker = Observable.EveryUpdate().Where(_ => isPlaying.Value).Subscribe(_ => time.OnNext(elapsed += Time.deltaTime));
        }

        public void Pause() => isPlaying.Value = false;

        /// <summary>
        /// After Stop the ticker is null, so Resume keeps the stopwatch stopped until the next
        /// Start.
        /// </summary>
        public void Resume() => isPlaying.Value = ticker != null;

        public void Stop()
        {
            if (ticker == null) return;
            ticker.Dispose();
            ticker = null;
            isPlaying.Value = false;
            stopped.OnNext(elapsed);
        }

        public class Factory : DefaultUseCaseFactory<StopwatchUseCase>
        {
        }
    }
}
