/*
 * Lets a presenter return spawned objects through its pool use case.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Spawner.Domain.UseCase;
using CAFU.Spawner.Utility;

namespace CAFU.Spawner.Presentation.Presenter
{
    public interface IMultipleSpawnerPresenter : IPresenter
    {
        ISpawnObjectPoolUseCase SpawnObjectPoolUseCase { get; }
    }

    public static class MultipleSpawnerPresenterExtension
    {
        /// <summary>
        /// With SpawnObjectPoolUseCase, this only deactivates the object; it stays under its pool
        /// and can be reused by the next Spawn.
        /// </summary>
        public static void KillObject(this IMultipleSpawnerPresenter presenter, SpawnObject spawnObject) => presenter.SpawnObjectPoolUseCase.Kill(spawnObject);
    }
}
