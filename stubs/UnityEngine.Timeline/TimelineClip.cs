// Stand-in for Unity's UnityEngine.Timeline.TimelineClip: a named clip of a track and its asset.
namespace UnityEngine.Timeline
{
    public class TimelineClip
    {
        public string displayName { get; set; }
        public Object asset { get; set; }
    }
}
