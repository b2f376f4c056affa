/*
 * Tracks, for each scene, whether its tutorial was watched, using the presenter's key-value store
 * keyed by the scene name. HasWatchedTutorial reads the flag and defaults to not watched.
 * SaveTutorialAsWatched marks the flag and saves it.
 */
using JalsaTia.Galrodex.Data.Entity;
using JalsaTia.Galrodex.Domain.Enumerates;

namespace JalsaTia.Galrodex.Presentation.Presenter
{
    public static class IAdditiveTutorialPresenterExtension
    {
        public static bool HasWatchedTutorial(this IAdditiveTutorialPresenter presenter, SceneName sceneName)
        {
            presenter.KeyValueUseCase.Load();

            var entity = presenter.KeyValueUseCase.GetEntity<TutorialEntity>(sceneName.ToString());
            if (entity == null)
            {
                entity = new TutorialEntity { Watched = false };
            }

            // Only SaveTutorialAsWatched calls Save, so this write of the default entity is not
            // saved here.
            presenter.KeyValueUseCase.SetEntity(sceneName.ToString(), entity);
            return entity.Watched;
        }

        public static void SaveTutorialAsWatched(this IAdditiveTutorialPresenter presenter, SceneName sceneName)
        {
            presenter.KeyValueUseCase.Load();

            var entity = presenter.KeyValueUseCase.GetEntity<TutorialEntity>(sceneName.ToString());
            if (entity == null)
            {
                entity = new TutorialEntity();
            }

            entity.Watched = true;

            presenter.KeyValueUseCase.SetEntity(sceneName.ToString(), entity);
            presenter.KeyValueUseCase.Save();
        }
    }
}
