// Stand-in for Unity's UnityEngine.Playables.PlayableDirector exposed references: kept by name.
using System.Collections.Generic;

namespace UnityEngine.Playables
{
    public partial class PlayableDirector
    {
        private readonly Dictionary<PropertyName, Object> references = new Dictionary<PropertyName, Object>();

        public void SetReferenceValue(PropertyName id, Object value) => references[id] = value;
    }
}
