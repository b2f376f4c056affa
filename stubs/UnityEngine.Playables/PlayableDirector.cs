// Stand-in for Unity's UnityEngine.Playables.PlayableDirector: plays for its asset's duration in stand-in
// time (0 without one), then stops and raises stopped; Stop raises it only on a director that was playing.
using System;

namespace UnityEngine.Playables
{
    public enum PlayState { Paused, Playing }

    public partial class PlayableDirector : Behaviour
    {
        private int playCount;

        private double offset;

        private float startedAt;

        public PlayableAsset playableAsset { get; set; }

        public double duration => playableAsset == null ? 0d : playableAsset.duration;

        public double time
        {
            get => state == PlayState.Playing ? offset + Time.time - startedAt : offset;
            set { offset = value; startedAt = Time.time; }
        }

        public PlayState state { get; private set; } = PlayState.Paused;

        public event Action<PlayableDirector> played;

        public event Action<PlayableDirector> paused;

        public event Action<PlayableDirector> stopped;

        /// <summary>
        /// Only an explicit call starts playback here; Unity's director also plays on its own when
        /// playOnAwake is set, as it is by default.
        /// </summary>
        public void Play()
        {
            startedAt = Time.time;
            state = PlayState.Playing;
            played?.Invoke(this);
            var count = ++playCount;
            StandIn.Engine.Schedule((float)(duration - offset), () =>
            {
                if (count == playCount && state == PlayState.Playing) Stop();
            });
        }

        public void Pause()
        {
            playCount++;
            offset = time;
            state = PlayState.Paused;
            paused?.Invoke(this);
        }

        public void Resume() => Play();

        public void Stop()
        {
            var wasPlaying = state == PlayState.Playing;
            playCount++;
            state = PlayState.Paused;
            offset = 0d;
            if (wasPlaying) stopped?.Invoke(this);
        }
    }
}
