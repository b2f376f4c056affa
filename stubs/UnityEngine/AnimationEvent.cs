// Stand-in for Unity's UnityEngine.AnimationEvent, AnimatorClipInfo and AnimationClip: an event
// carries the clip it was fired from.
namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public float length { get; set; }
    }

    public struct AnimatorClipInfo
    {
        public AnimationClip clip { get; set; }
        public float weight { get; set; }
    }

    public sealed class AnimationEvent
    {
        public AnimatorClipInfo animatorClipInfo { get; set; }
    }
}
