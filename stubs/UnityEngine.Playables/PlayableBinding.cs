// Stand-in for Unity's UnityEngine.Playables.PlayableBinding: an output of a playable asset and the object it comes from.
namespace UnityEngine.Playables
{
    public struct PlayableBinding
    {
        public Object sourceObject { get; set; }
    }
}
