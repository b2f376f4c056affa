using System.Linq;
using CAFU.Core.Domain.UseCase;
using CAFU.Spawner.Presentation.View;
using CAFU.Spawner.Utility;
using UnityEngine;

namespace CAFU.Spawner.Domain.UseCase
{
    /// <summary>Spawning reuses an inactive object of the pool, or copies the pool's prefab into it; killing deactivates.</summary>
    public class SpawnObjectPoolUseCase : ISpawnObjectPoolUseCase
    {
        public SpawnObject Spawn(DefaultObjectPoolContainer pool)
        {
            var spawned = pool.GetComponentsInChildren<SpawnObject>(true).FirstOrDefault(it => !it.gameObject.activeSelf)
                ?? Object.Instantiate(pool.Prefab, pool.transform);
            spawned.gameObject.SetActive(true);
            return spawned;
        }

        public void Kill(SpawnObject spawnObject) => spawnObject.gameObject.SetActive(false);

        public class Factory : DefaultUseCaseFactory<SpawnObjectPoolUseCase>
        {
        }
    }
}
