// Stand-in for Unity's UnityEngine.Playables.PlayableBinding: an output of a playable asset.
namespace UnityEngine.Playables
{
    public struct PlayableBinding
    {
        public string streamName { get; set; }
        public Object sourceObject { get; set; }
    }
}
