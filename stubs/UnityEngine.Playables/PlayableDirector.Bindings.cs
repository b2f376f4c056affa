// Stand-in for Unity's UnityEngine.Playables.PlayableDirector bindings (kept per output) and Evaluate.
using System.Collections.Generic;

namespace UnityEngine.Playables
{
    public partial class PlayableDirector
    {
        private readonly Dictionary<Object, Object> bindings = new Dictionary<Object, Object>();

        public void SetGenericBinding(Object key, Object value) { if (key != null) bindings[key] = value; }

        public Object GetGenericBinding(Object key) => key != null && bindings.TryGetValue(key, out var value) ? value : null;

        /// <summary>
        /// Empty here; Unity evaluates the graph at the current time.
        /// </summary>
        public void Evaluate() { }
    }
}
