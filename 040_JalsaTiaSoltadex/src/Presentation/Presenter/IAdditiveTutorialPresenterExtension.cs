/*
 * Stores a per-scene "tutorial watched" flag in the key-value store, using the SceneName's
 * ToString as the key. CloseTutorial marks the flag before unloading the tutorial scene. Each read
 * and write calls Load on the store first.
 */
using JalsaTia.Soltadex.Application.Enumerates;
using JalsaTia.Soltadex.Data.Entity;

namespace JalsaTia.Soltadex.Presentation.Presenter
{
    public static class IAdditiveTutorialPresenterExtension
    {
        static void SaveWatched(this IAdditiveTutorialPresenter presenter, SceneName scene)
        {
            presenter.KeyValueUseCase.Load();
            // A scene with no stored entry gets a new one, so the first close creates the record.
            var entity = presenter.KeyValueUseCase.GetEntity<TutorialEntity>(scene.ToString()) ?? new TutorialEntity();
            entity.IsWatched = true;
            presenter.KeyValueUseCase.SetEntity(scene.ToString(), entity);
            presenter.KeyValueUseCase.Save();
        }

        public static bool GetWatched(this IAdditiveTutorialPresenter presenter, SceneName scene)
        {
            presenter.KeyValueUseCase.Load();
            // A missing entry reads as false. It is set back into the store, but Save is not
            // called here.
            var entity = presenter.KeyValueUseCase.GetEntity<TutorialEntity>(scene.ToString()) ?? new TutorialEntity { IsWatched = false };
            presenter.KeyValueUseCase.SetEntity(scene.ToString(), entity);
            return entity.IsWatched;
        }

        public static void CloseTutorial(this IAdditiveTutorialPresenter presenter, SceneName scene)
        {
            // Watched is saved before the scene unloads.
            presenter.SaveWatched(scene);
            presenter.RoutingUseCase.UnloadScene(scene.GetFullQualifiedSceneName());
        }
    }
}
