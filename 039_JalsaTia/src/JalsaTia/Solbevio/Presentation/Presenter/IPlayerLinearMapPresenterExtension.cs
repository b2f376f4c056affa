/*
 * Reads a player's position on the linear map, either by play order as an observable or directly
 * as the current player's step count.
 */
using System;
using CAFU.LinearMap.Presentation.Presenter;

namespace JalsaTia.Solbevio.Presentation.Presenter
{
	public static class IPlayerLinearMapPresenterExtension
	{
		/// <summary>
		/// マップ位置を取得する処理
		/// </summary>
		public static IObservable<int> GetMapPositionByPlayOrderAsObservable(this IPlayerLinearMapPresenter presenter, int playOrder)
		{
			// The play order is first turned into a player id through PlayOrderList.
			return presenter.GetLinearMapPositionAsObservable(presenter.GetPlayerId(playOrder));
		}

		/// <summary>
		/// 現在のプレイヤーのマップ位置を取得する処理
		/// </summary>
		public static int GetCurrentPlayerMapPosition(this IPlayerLinearMapPresenter presenter)
		{
			var player = presenter.GetCurrentPlayer();
			return presenter.LinearMapUseCase.GetStepCount(player.Id);
		}
	}
}
