using System;
using UniRx;
using UnityEngine;

namespace UnityModule
{
    /// <summary>
    /// Counts the seconds played: Start begins at 0 and the time is sent every frame while playing;
    /// Pause holds it, Resume goes on, Stop ends the count.
    /// </summary>
    public class StopWatch
    {
        readonly Subject<bool> isPlayingSubject = new Subject<bool>();
        readonly Subject<float> timeSubject = new Subject<float>();
        IDisposable ticking;
        float time;

        public bool IsPlaying { get; private set; }

        public IObservable<bool> IsPlayingAsObservable => isPlayingSubject;

        public IObservable<float> TimeAsObservable => timeSubject;

        public void Start()
        {
            time = 0f;
            ticking?.Dispose();
            ticking = Observable.EveryUpdate().Where(_ => IsPlaying).Subscribe(_ => timeSubject.OnNext(time += Time.deltaTime));
            SetPlaying(true);
        }

        public void Stop()
        {
            ticking?.Dispose();
            SetPlaying(false);
        }

        public void Pause() => SetPlaying(false);

        public void Resume() => SetPlaying(true);

        void SetPlaying(bool playing)
        {
            IsPlaying = playing;
            isPlayingSubject.OnNext(playing);
        }
    }
}
