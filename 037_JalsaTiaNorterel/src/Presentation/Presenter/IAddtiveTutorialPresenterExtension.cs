/*
 * Tracks per-scene tutorial completion in the presenter's key-value store, keyed by the SceneName
 * string, and closes a tutorial scene by unloading it.
 */
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Norterel.Data.Entity;
using JalsaTia.Norterel.Application;
using UnityEngine;

namespace JalsaTia.Norterel.Presentation.Presenter
{
	public static class IAddtiveTutorialPresenterExtension
	{
		public static bool WatchedTutorial(this IAddtiveTutorialPresenter presenter, SceneName scene)
		{
			presenter.KeyValueUseCase.Load();

			var entity = presenter.KeyValueUseCase.GetEntity<TutorialEntity>(scene.ToString());
			if(entity == null) 
			{
				entity = new TutorialEntity()
				{
					IsWatched = false
				};
			}

			// Stores the defaulted entity but does not call Save; only CloseTutorial persists the
			// flag.
			presenter.KeyValueUseCase.SetEntity(scene.ToString(), entity);

			return entity.IsWatched;
		}

		public static void CloseTutorial(this IAddtiveTutorialPresenter presenter, SceneName scene)
		{
			presenter.KeyValueUseCase.Load();

			var entity = presenter.KeyValueUseCase.GetEntity<TutorialEntity>(scene.ToString());
			if (entity == null)
			{
				entity = new TutorialEntity();
			}
			// The flag is set and saved before the scene is unloaded, so it is written before
			// UnloadScene is requested.
			entity.IsWatched = true;
			presenter.KeyValueUseCase.SetEntity(scene.ToString(), entity);
			presenter.KeyValueUseCase.Save();

			presenter.RoutingUseCase.UnloadScene(scene.GetFullQualifiedSceneName());
		}

	}
}
