using CAFU.Spawner.Utility;
using UnityEngine;

namespace CAFU.Spawner.Presentation.View
{
    /// <summary>A pool of Prefab copies: its inactive children are the pooled ones.</summary>
    public class DefaultObjectPoolContainer : MonoBehaviour
    {
        public SpawnObject Prefab;

        public virtual string ObjectPoolKey => name;
    }
}
