/*
 * Carries one or more LotteryDiceModel entries, each pairing an ItemType with the dice values that
 * select it and a settable ItemId.
 */
using System.Collections.Generic;
using CAFU.Core.Domain.Model;
using JalsaTia.Solbevio.Application.Enumerates;

namespace JalsaTia.Solbevio.Domain.Model.Masu
{
    public class MasuAttributeLotteryDiceItem : IMasuAttribute
    {
        public MasuAttributeLotteryDiceItem(params LotteryDiceModel[] models)
        {
            // List is the params array itself, so Add or Remove through the IList throws
            // NotSupportedException.
            List = models;
        }

        public IList<LotteryDiceModel> List { get; }
    }

    public class LotteryDiceModel : IModel
    {
        public LotteryDiceModel(ItemType itemType, params int[] itemIds)
        {
            ItemType = itemType;
            // The itemIds argument becomes DiceValues, so new LotteryDiceModel(t, 1, 2) has
            // DiceValues {1, 2}; ItemId is not set here and stays 0 until assigned.
            DiceValues = itemIds;
        }

        public int[] DiceValues { get; }
        public ItemType ItemType { get; }
        public int ItemId { get; set; }
    }
}
