/*
 * Resolves players from turn state: the current player through RoundTurnUseCase's CurrentPlayerId,
 * and others through an index into PlayOrderList. The observable variants are driven by
 * TurnStartedAsObservable and re-read PlayerMapUseCase.Map on each turn start.
 * IsComputerAsObservable reads once at call time instead. SavePlayerState saves the round-turn
 * state before the player map.
 */
using System;
using CAFU.TurnBasedStrategy.Presentation.Presenter;
using ExtraCollection;
using JalsaTia.Solbevio.Domain.Model;
using UniRx;

namespace JalsaTia.Solbevio.Presentation.Presenter
{
	public static class IPlayerPresenterExtension
	{
		public static PlayerModel GetCurrentPlayer(this IPlayerPresenter presenter)
		{
			return presenter.PlayerMapUseCase.Map[presenter.RoundTurnUseCase.Model.CurrentPlayerId];
		}

		public static int GetCurrentOrder(this IPlayerPresenter presenter)
		{
			// The current order is the round model's Turn value, not a player id.
			return presenter.RoundTurnUseCase.Model.Turn.Value;
		}

		public static IObservable<PlayerModel> GetCurrentPlayerAsObservable(this IPlayerPresenter presenter)
		{
			return presenter.RoundTurnUseCase.TurnStartedAsObservable
				.Select((player) => presenter.PlayerMapUseCase.Map.GetOrDefault(player.CurrentPlayerId));
		}

		public static IObservable<PlayerModel> GetPlayerAsObservable(this IPlayerPresenter presenter, int playOrder)
		{
			return presenter.RoundTurnUseCase.TurnStartedAsObservable
				.Select(_ => presenter.GetPlayer(playOrder));
		}

		public static IObservable<bool> IsComputerPlayingAsObservable(this IPlayerPresenter presenter)
		{
			return presenter.RoundTurnUseCase.TurnStartedAsObservable
				.Select(_ => presenter.GetCurrentPlayer().IsCPU);
		}

		public static IObservable<bool> IsComputerAsObservable(this IPlayerPresenter presenter, int playOrder)
		{
			// Read once, so a later change to IsCPU is not emitted.
			var cpu = presenter.PlayerMapUseCase.Map[presenter.GetPlayerId(playOrder)].IsCPU;
			return UniRx.Observable.Return(cpu);
		}

		public static void SavePlayerState(this IPlayerPresenter presenter)
		{
			presenter.RoundTurnUseCase.Save();
			presenter.PlayerMapUseCase.Save();
		}

		public static int GetPlayerId(this IPlayerPresenter presenter, int playOrder)
		{
			// playOrder is an index into PlayOrderList, so playOrder 0 gives the id of whoever
			// plays first.
			return presenter.RoundTurnUseCase.Model.PlayOrderList[playOrder];
		}

		public static PlayerModel GetPlayer(this IPlayerPresenter presenter, int playOrder)
		{
			var id = presenter.RoundTurnUseCase.Model.PlayOrderList[playOrder];
			return presenter.PlayerMapUseCase.Map[id];
		}
	}
}
