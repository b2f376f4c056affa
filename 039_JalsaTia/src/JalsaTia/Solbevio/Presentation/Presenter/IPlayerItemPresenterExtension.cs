/*
 * Turns players' item ids into ItemModel values through ItemMapUseCase.ModelMap and reads offered
 * items, ranks and scores for views, mostly wrapped as observables. Buying and offer checks are
 * passed on to PlayerMapUseCase. Players are found either by play order through GetPlayer or by
 * the current turn through GetCurrentPlayer. Only the current-player item list follows turn
 * starts. The observables built with Observable.Return emit one value read at call time and then
 * complete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Domain.Model;
using JalsaTia.Solbevio.Util;
using UniRx;

namespace JalsaTia.Solbevio.Presentation.Presenter
{
	public static class IPlayerItemPresenterExtension
	{
		public static IObservable<IList<ItemModel>> GetCurrentPlayerItemListAsObservable(
			this IPlayerItemPresenter presenter)
		{
			// The list is rebuilt on each turn start, so it follows whichever player's turn
			// begins.
			return presenter.GetCurrentPlayerAsObservable()
				.Select((player) => GetPlayerItemList(presenter, player));
		}

		public static IObservable<IList<ItemModel>> GetPlayerItemListAsObservable(
			this IPlayerItemPresenter presenter, int playOrder)
		{
			var player = presenter.GetPlayer(playOrder);
			// The list is read once here, so later changes to the player's items are not pushed to
			// subscribers.
			return Observable.Return(GetPlayerItemList(presenter, player));
		}

		public static IObservable<ItemModel> GetPlayerOfferedItemAsObservable(
			this IPlayerItemPresenter presenter, int playOrder)
		{
			var player = presenter.GetPlayer(playOrder);
			// The offered item is looked up once at call time, like the rank and score observables
			// below.
			var offeredItem = presenter.ItemMapUseCase.ModelMap[player.OfferedItem];
			return Observable.Return(offeredItem);
		}

		public static bool BuyItem(this IPlayerItemPresenter presenter, int playerId, ItemModel item)
		{
			return presenter.PlayerMapUseCase.BuyItem(playerId, item);
		}

		public static bool IsCurrentPlayerBuyable(this IPlayerItemPresenter presenter, ItemModel item)
		{
			// Equal money counts as buyable: with 200 money and a price of 200 this returns true.
			return presenter.GetCurrentPlayer().Money >= item.Price;
		}

		public static bool HasOfferedItem(this IPlayerItemPresenter presenter, int playerId)
		{
			return presenter.PlayerMapUseCase.HasOfferedItem(playerId);
		}

		public static bool HasItemByCurrentPlayer(this IPlayerItemPresenter presenter, int itemId)
		{
			return presenter.GetCurrentPlayer().HasItem(itemId);
		}

		public static IObservable<int> GetArrivalRankAsObservable(this IPlayerItemPresenter presenter, int playOrder)
		{
			return Observable.Return(presenter.GetPlayer(playOrder).ArrivalRank);
		}

		public static IObservable<int> GetArrivalRankScoreAsObservable(this IPlayerItemPresenter presenter, int playOrder)
		{
			return Observable.Return(presenter.GetPlayer(playOrder).ArrivalRankScore);
		}

		public static IObservable<int> GetTotalScoreAsObservable(this IPlayerItemPresenter presenter, int playOrder)
		{
			return Observable.Return(presenter.GetPlayer(playOrder).TotalScore);
		}

		public static IObservable<int> GetTotalRankAsObservable(this IPlayerItemPresenter presenter, int playOrder)
		{
			return Observable.Return(presenter.GetPlayer(playOrder).TotalRank);
		}

		private static IList<ItemModel> GetPlayerItemList(this IPlayerItemPresenter presenter, PlayerModel player)
		{
			// The result keeps the order of player.Items, and a duplicated id yields the same
			// ItemModel twice; ToArray takes a snapshot.
			return player.Items
				.Select((itemId) => presenter.ItemMapUseCase.ModelMap[itemId])
				.ToArray();
		}

		public static IList<ItemModel> GetCurrentPlayerItemList(this IPlayerItemPresenter presenter)
		{
			return presenter.GetCurrentPlayer().Items
				.Select((itemId) => presenter.ItemMapUseCase.ModelMap[itemId])
				.ToArray();
		}

		public static ItemModel GetCurrentPlayerLatestGivenItem(this IPlayerItemPresenter presenter)
		{
			var items = presenter.GetPlayerItemList(presenter.GetCurrentPlayer());
			// An empty item list yields null rather than an error.
			if (items.Count <= 0)
			{
				return null;
			}
			// The latest item is the last entry in the player's item order; with ids [3, 7, 5]
			// this returns the model for id 5.
			return items[items.Count - 1];
		}

		public static IList<ItemModel> GetShopItemList(this IPlayerItemPresenter presenter)
		{
			// Only Food items appear in the shop list, in the order ModelMap enumerates its
			// values.
			return presenter.ItemMapUseCase.ModelMap.Values
				.Where(it => it.ItemType == ItemType.Food)
				.ToArray();
		}

		public static IList<ItemModel> GetPlayerOfferedItemList(this IPlayerItemPresenter presenter)
		{
			// Gives one offered item per player, in the order Map enumerates its values.
			return presenter.PlayerMapUseCase.Map.Values
				.Select(it => presenter.ItemMapUseCase.ModelMap[it.OfferedItem])
				.ToArray();
		}
	}
}
