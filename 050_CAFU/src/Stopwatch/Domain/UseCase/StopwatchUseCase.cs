using System;
using CAFU.Core.Domain.UseCase;
using UniRx;
using UnityEngine;

namespace CAFU.Stopwatch.Domain.UseCase
{
    /// <summary>Counts the seconds of game time since Start, telling the time each frame (0 first).</summary>
    public class StopwatchUseCase : IStopwatchUseCase
    {
        private readonly Subject<float> time = new Subject<float>();

        private IDisposable ticker;

        public IObservable<float> TimeAsObservable => time;

        public void Start()
        {
            ticker?.Dispose();
            var elapsed = 0f;
            time.OnNext(elapsed);
            ticker = Observable.EveryUpdate().Subscribe(_ => time.OnNext(elapsed += Time.deltaTime));
        }

        public class Factory : DefaultUseCaseFactory<StopwatchUseCase>
        {
        }
    }
}
