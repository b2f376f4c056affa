// Stand-in for Unity's UnityEngine.Timeline.ControlPlayableAsset: a clip asset naming the object it controls.
using UnityEngine.Playables;

namespace UnityEngine.Timeline
{
    public class ControlPlayableAsset : PlayableAsset
    {
        public ExposedReference<GameObject> sourceGameObject;
    }
}
