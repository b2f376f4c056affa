// Stand-in for Unity's UnityEngine.Playables.PlayableDirector and PlayableAsset: Play runs for the
// asset's duration (0 without one) in stand-in time, then the director stops and raises stopped.
using System;

namespace UnityEngine.Playables
{
    public enum PlayState { Paused, Playing }

    public class PlayableAsset : ScriptableObject
    {
        public virtual double duration { get; set; }
    }

    public class PlayableDirector : Behaviour
    {
        private double startTime;
        private float startedAt;
        private int run;

        public PlayableAsset playableAsset { get; set; }
        public PlayState state { get; private set; }
        public double duration => playableAsset != null ? playableAsset.duration : 0d;
        public double time
        {
            get => state == PlayState.Playing ? startTime + (Time.time - startedAt) : startTime;
            set { startTime = value; startedAt = Time.time; if (state == PlayState.Playing) Schedule(); }
        }

        public event Action<PlayableDirector> played;
        public event Action<PlayableDirector> paused;
        public event Action<PlayableDirector> stopped;

        public void Play()
        {
            if (state == PlayState.Playing) return;
            startedAt = Time.time;
            state = PlayState.Playing;
            Schedule();
            played?.Invoke(this);
        }

        public void Pause()
        {
            if (state != PlayState.Playing) return;
            startTime = time;
            state = PlayState.Paused;
            run++;
            paused?.Invoke(this);
        }

        public void Resume() => Play();

        public void Stop()
        {
            startTime = 0d;
            state = PlayState.Paused;
            run++;
            stopped?.Invoke(this);
        }

        private void Schedule()
        {
            var current = ++run;
            StandIn.Engine.Schedule((float)Math.Max(0d, duration - time), () => { if (current == run) Stop(); });
        }
    }
}
