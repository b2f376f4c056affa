/*
 * Starts the event for the square a player lands on by dispatching on its type. Shop squares go
 * through a scene transition, and Good squares load a popup scene additively. Bad squares load a
 * popup only if they have one. Nothing and unlisted types set TurnState to Finished at once. When
 * a scene is loaded, nothing here sets TurnState to Finished.
 */
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Domain.Model.Masu;
using UnityEngine.SceneManagement;

namespace JalsaTia.Solbevio.Presentation.Presenter
{
	public static class IPlayerMasuEventPresenterExtension
	{
		public static void StartMasuEvent(this IPlayerMasuEventPresenter presenter, IMasuModel model)
		{
			// マスによって処理が違う
			switch (model.Type)
			{
				case MasuType.Nothing:
					presenter.FinishMasuEvent();
					break;
				case MasuType.Shop:
					presenter.ProcessShop(model);
					break;
				case MasuType.Good:
					presenter.ProcessGoodEvent(model);
					break;
				case MasuType.Bad:
					presenter.ProcessBadEvent(model);
					break;
				// Any type not listed ends the event immediately, the same way Nothing does.
				default:
					presenter.FinishMasuEvent();
					break;
			}
		}

		private static void ProcessShop(this IPlayerMasuEventPresenter presenter, IMasuModel model)
		{
			// Faker Shop View に移る処理
			var transitAttribute = model.GetAttribute<MasuAttributeTransit>();
			// Unlike the popup cases, this goes through TransitionUseCase instead of an additive
			// LoadScene.
			var scene = transitAttribute.Scene
				.ToFullQualifiedName();
			presenter.TransitionUseCase.Transition(scene);
		}

		private static void ProcessGoodEvent(this IPlayerMasuEventPresenter presenter, IMasuModel model)
		{
			// Good squares are read without a HasAttribute check, unlike ProcessBadEvent, so they
			// need a popup attribute.
			var popupScene = model.GetAttribute<MasuAttributePopup>().Scene
				.ToFullQualifiedName();
			presenter.RoutingUseCase.LoadScene(popupScene, LoadSceneMode.Additive);
		}

		/// <summary>
		/// A bad square without a popup attribute starts no scene and ends the event at once
		/// here.
		/// </summary>
		private static void ProcessBadEvent(this IPlayerMasuEventPresenter presenter, IMasuModel model)
		{
			if (model.HasAttribute<MasuAttributePopup>())
			{
				var popupScene = model.GetAttribute<MasuAttributePopup>().Scene
					.ToFullQualifiedName();
				presenter.RoutingUseCase.LoadScene(popupScene, LoadSceneMode.Additive);
			}
			else
			{
				presenter.FinishMasuEvent();
			}
		}

		public static void FinishMasuEvent(this IPlayerMasuEventPresenter presenter)
		{
			// 「マスイベント終了」を通知する
			presenter.TurnStateUseCase.TurnState = TurnState.Finished;
		}
	}
}
