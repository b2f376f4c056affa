/*
 * Looks up the square model at the current player's step count and applies its attributes to that
 * player: rest count, item rewards, money rewards and penalties, and item-condition checks. Each
 * current-player method goes through GetCurrentPlayerMasuModel. It turns the player id into a step
 * count via LinearMapUseCase, then into a square through MasuMapUseCase.ModelMap, so the methods
 * act on wherever the player stands when called. Money and item changes go through
 * PlayerMapUseCase, while the rest count is written straight onto the player model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ExtraCollection;
using ExtraLinq;
using JalsaTia.Solbevio.Domain.Model;
using JalsaTia.Solbevio.Domain.Model.Masu;
using JalsaTia.Solbevio.Util;
using UniRx;

namespace JalsaTia.Solbevio.Presentation.Presenter
{
	public static class IPlayerMasuMapPresenterExtension
	{
		public static void ProcessMasuRest(this IPlayerMasuMapPresenter presenter)
		{
			var masu = presenter.GetCurrentPlayerMasuModel();
			if (masu.HasAttribute<MasuAttributeRest>())
			{
				// Sets rather than adds, so a rest count already on the player is replaced by the
				// square's value.
				presenter.GetCurrentPlayer().RestCount = masu.GetAttribute<MasuAttributeRest>().RestCount;
			}
		}

		// マス位置からマスモデルを取得する
		public static IMasuModel GetMasuModel(this IPlayerMasuMapPresenter presenter, int position)
		{
			return presenter.MasuMapUseCase.ModelMap
				.GetOrDefault(position);
		}

		// 現在自分がいるマスモデルを取得する
		public static IMasuModel GetCurrentPlayerMasuModel(this IPlayerMasuMapPresenter presenter)
		{
			var id = presenter.GetCurrentPlayer().Id;
			var position = presenter.LinearMapUseCase.GetStepCount(id);
			return presenter.GetMasuModel(position);
		}

		// 現在自分がいるマスモデルを取得する
		public static IObservable<IMasuModel> GetCurrentPlayerMasuModelAsObservable(this IPlayerMasuMapPresenter presenter)
		{
			return Observable.Return(presenter.GetCurrentPlayerMasuModel());
		}

		// 現在自分がいるマスモデルに紐づいたアイテムモデルを取得する
		public static ItemModel GetCurrentPlayerMasuItem(this IPlayerMasuMapPresenter presenter)
		{
			var model = presenter.GetCurrentPlayerMasuModel();
			var itemId = model.GetAttribute<MasuAttributeItem>().ItemId;
			return presenter.ItemMapUseCase.ModelMap[itemId];
		}

		public static IList<FakerItemModel> GetCurrentPlayerMasuLotteryDiceItems(this IPlayerMasuMapPresenter presenter)
		{
			// Every item in ModelMap is a candidate, shuffled on each call so the picks vary
			// between calls.
			var candidateItems = presenter.ItemMapUseCase.ModelMap.Values
				.Shuffle()
				.ToList();

			// For each lottery entry, in the attribute's list order, a candidate of the entry's
			// item type is taken from the shuffled list through ExtractFirst and paired with the
			// entry's dice values.
			return presenter.GetCurrentPlayerMasuModel().GetAttribute<MasuAttributeLotteryDiceItem>().List
				.Select(it => new FakerItemModel(
					candidateItems.ExtractFirst(x => x.ItemType == it.ItemType),
					it.DiceValues
				))
				.ToArray();
		}

		// 現在自分がいるマスモデルに紐づいたアイテム条件を持っているかどうか
		public static bool HasMasuConditionItemByCurrentPlayer(this IPlayerMasuMapPresenter presenter)
		{
			var model = presenter.GetCurrentPlayerMasuModel();
			var attribute = model.GetAttribute<MasuAttributeConditionItem>();
			var playerItems = presenter.GetCurrentPlayer().Items;

			// True if the player holds at least one listed item; an empty ItemIds list gives
			// false.
			return attribute.ItemIds.Any((itemId) => playerItems.Contains(itemId));
		}

		// プレイヤーがマスのイベントをクリアした時に加算される、報酬
		public static int AddMoneyOnMasuEvent(this IPlayerMasuMapPresenter presenter)
		{
			var model = presenter.GetCurrentPlayerMasuModel();
			var additionalMoneyAttribute = model.GetAttribute<MasuAttributeAdditionalMoney>();

			// A square without the attribute adds nothing and the method returns 0; otherwise the
			// added amount is returned, e.g. 500 on a square worth 500.
			if (additionalMoneyAttribute != null)
			{
				presenter.PlayerMapUseCase.AddMoney(presenter.GetCurrentPlayer().Id, additionalMoneyAttribute.Money);
			}

			return additionalMoneyAttribute != null ? additionalMoneyAttribute.Money : 0;
		}

		// プレイヤーがマスのイベントをクリアできなかった時に差し引かれる、罰金
		public static void SubtractMoneyOnMasuEvent(this IPlayerMasuMapPresenter presenter)
		{
			var model = presenter.GetCurrentPlayerMasuModel();

			// The penalty is skipped when the player holds any of the square's condition items;
			// the check reads the condition-item attribute without a null test, so the square
			// needs one.
			if (!HasMasuConditionItemByCurrentPlayer(presenter))
			{
				var lostMoneyAttribute = model.GetAttribute<MasuAttributeLostMoney>();
				var lostMoney = lostMoneyAttribute.Money;

				presenter.PlayerMapUseCase.SubtractMoney(presenter.GetCurrentPlayer().Id, lostMoney);
			}
		}

		// プレイヤーがマスのイベントをクリアした時に加算される、報酬
		public static void AddItemOnMasuEvent(this IPlayerMasuMapPresenter presenter)
		{
			var model = presenter.GetCurrentPlayerMasuModel();
			var item = model.GetAttribute<MasuAttributeItem>();
			var itemTypeAttribute = model.GetAttribute<MasuAttributeItemType>();

			// A fixed item id takes precedence over an item type, and with neither attribute no
			// item is given.
			if (item != null)
			{
				presenter.PlayerMapUseCase.AddItem(presenter.GetCurrentPlayer().Id, item.ItemId);
			}
			else if (itemTypeAttribute != null)
			{
				// A random item of the required type is chosen by shuffling the matches and taking
				// the first; First throws if ModelMap has no item of that type.
				var itemId = presenter.ItemMapUseCase.ModelMap
					.Where(itemKV => itemKV.Value.ItemType == itemTypeAttribute.ItemType)
					.ToList()
					.Shuffle()
					.First().Value
					.Id;

				presenter.PlayerMapUseCase.AddItem(presenter.GetCurrentPlayer().Id, itemId);
			}

		}

		// プレイヤーが持っているアイテムを失くす処理
		public static void LostCurrentPlayerItem(this IPlayerMasuMapPresenter presenter, int itemId)
		{
			presenter.PlayerMapUseCase.RemoveItem(presenter.GetCurrentPlayer().Id, itemId);
		}
	}
}
