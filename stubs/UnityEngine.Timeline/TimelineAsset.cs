// Stand-in for Unity's UnityEngine.Timeline.TimelineAsset: a playable asset lasting fixedDuration seconds (no tracks).
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Playables;

namespace UnityEngine.Timeline
{
    public class TimelineAsset : PlayableAsset
    {
        public double fixedDuration { get; set; }
        /// <summary>
        /// Always fixedDuration; Unity uses it only in FixedLength duration mode.
        /// </summary>
        public override double duration => fixedDuration;
        private readonly List<TrackAsset> tracks = new List<TrackAsset>();
        public IEnumerable<TrackAsset> GetOutputTracks() => tracks;
        public override IEnumerable<PlayableBinding> outputs => tracks.Select(t => new PlayableBinding { sourceObject = t });
    }
}
