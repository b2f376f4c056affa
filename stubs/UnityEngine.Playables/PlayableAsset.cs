// Stand-in for Unity's UnityEngine.Playables.PlayableAsset: an asset with a duration in seconds.
namespace UnityEngine.Playables
{
    public abstract class PlayableAsset : ScriptableObject
    {
        public virtual double duration => 0d;
    }
}
