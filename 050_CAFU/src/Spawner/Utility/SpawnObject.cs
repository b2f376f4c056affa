using UnityEngine;

namespace CAFU.Spawner.Utility
{
    /// <summary>The root of a spawned, pooled object: killing it returns it to its pool.</summary>
    public class SpawnObject : MonoBehaviour
    {
    }
}
