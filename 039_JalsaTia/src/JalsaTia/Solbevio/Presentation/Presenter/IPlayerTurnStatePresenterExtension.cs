/*
 * Passes turn state changes to views and works out, on each change, whether all players have
 * finished.
 */
using System;
using CAFU.LinearMap.Presentation.Presenter;
using JalsaTia.Solbevio.Application.Enumerates;
using UniRx;

namespace JalsaTia.Solbevio.Presentation.Presenter
{
	public static class IPlayerTurnStatePresenterExtension
	{
		public static IObservable<TurnState> TurnStateAsObservable(this IPlayerTurnStatePresenter presenter)
		{
			return presenter.TurnStateUseCase.TurnStateAsObservable;
		}

		public static IObservable<bool> IsAllPlayerFinishedAsObservable(this IPlayerTurnStatePresenter presenter)
		{
			return presenter.TurnStateUseCase.TurnStateAsObservable
				.Select(_ => presenter.PlayerMapUseCase.IsFinishedAllPlayer);
		}
	}
}
