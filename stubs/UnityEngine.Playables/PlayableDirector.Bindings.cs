// Stand-in for Unity's UnityEngine.Playables.PlayableDirector generic bindings: kept by output key.
using System.Collections.Generic;

namespace UnityEngine.Playables
{
    public partial class PlayableDirector
    {
        private readonly Dictionary<Object, Object> bindings = new Dictionary<Object, Object>();

        public void SetGenericBinding(Object key, Object value) => bindings[key] = value;

        public Object GetGenericBinding(Object key) => bindings.TryGetValue(key, out var value) ? value : null;
    }
}
