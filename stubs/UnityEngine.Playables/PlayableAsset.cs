// Stand-in for Unity's UnityEngine.Playables.PlayableAsset: an asset with a duration in seconds and its outputs.
using System.Collections.Generic;

namespace UnityEngine.Playables
{
    public abstract class PlayableAsset : ScriptableObject
    {
        public virtual double duration => 0d;

        public virtual IEnumerable<PlayableBinding> outputs => new PlayableBinding[0];

        public virtual Playable CreatePlayable(PlayableGraph graph, GameObject owner) => Playable.Create(graph);
    }
}
