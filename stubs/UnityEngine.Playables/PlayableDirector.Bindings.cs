// Stand-in for Unity's UnityEngine.Playables.PlayableDirector track bindings: kept by track.
using System.Collections.Generic;

namespace UnityEngine.Playables
{
    public partial class PlayableDirector
    {
        private readonly Dictionary<Object, Object> bindings = new Dictionary<Object, Object>();

        public void SetGenericBinding(Object key, Object value) => bindings[key] = value;
    }
}
