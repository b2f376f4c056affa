/*
 * Describes taking an object from a pool container and giving it back.
 */
using CAFU.Core.Domain.UseCase;
using CAFU.Spawner.Presentation.View;
using CAFU.Spawner.Utility;

namespace CAFU.Spawner.Domain.UseCase
{
    public interface ISpawnObjectPoolUseCase : IUseCase
    {
        SpawnObject Spawn(DefaultObjectPoolContainer pool);

        /// <summary>
        /// With SpawnObjectPoolUseCase, a killed object becomes available to a later Spawn.
        /// </summary>
        void Kill(SpawnObject spawnObject);
    }
}
