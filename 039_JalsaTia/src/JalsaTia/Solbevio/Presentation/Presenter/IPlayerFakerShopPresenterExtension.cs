/*
 * Works out the price of the faker shop on the current player's square, checks and takes payment,
 * and grants the shop item whose dice values contain the rolled number. The price comes from the
 * square's faker-price attribute, so these calls assume the current square carries one.
 */
using JalsaTia.Solbevio.Domain.Model;
using JalsaTia.Solbevio.Domain.Model.Masu;
using System.Linq;

namespace JalsaTia.Solbevio.Presentation.Presenter
{
	public static class IPlayerFakerShopPresenterExtension
	{
		public static bool IsPayableToFakerShop(this IPlayerFakerShopPresenter presenter)
		{
			var player = presenter.GetCurrentPlayer();
			var price = presenter.GetFakerPrice();
			// Equal money counts as payable: with 300 money and a price of 300 this returns true.
			return player.Money >= price;
		}

		public static int GetFakerPrice(this IPlayerFakerShopPresenter presenter)
		{
			var masu = presenter.GetCurrentPlayerMasuModel();
			var priceAttribute = masu.GetAttribute<MasuAttributeFakerPrice>();
			return priceAttribute.Price;
		}

		public static void PayFakerShop(this IPlayerFakerShopPresenter presenter)
		{
			var currentPlayer = presenter.GetCurrentPlayer();
			var price = presenter.GetFakerPrice();
			presenter.PlayerMapUseCase.SubtractMoney(currentPlayer.Id, price);
		}

		public static void AddFakerItemByDiceValue(this IPlayerFakerShopPresenter presenter)
		{
			var diceNumber = presenter.DiceValue;
			// First throws when no entry lists the dice value, so every value DiceValue can take
			// needs a matching entry; if several match, the earliest in ShopItemList wins.
			var fakerItem = presenter.ShopItemList
				.Where(it => it.DiceValues.Contains(diceNumber))
				.First();
			var item = fakerItem.Item;
			var currentPlayer = presenter.GetCurrentPlayer();

			presenter.PlayerMapUseCase.AddItem(currentPlayer.Id, item.Id);
		}
	}
}
