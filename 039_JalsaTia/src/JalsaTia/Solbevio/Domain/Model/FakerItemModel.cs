/*
 * Pairs an item with its dice values; the constructor stores the caller's array reference without
 * copying it.
 */
using CAFU.Core.Domain.Model;

namespace JalsaTia.Solbevio.Domain.Model
{
    public class FakerItemModel : IModel
    {
        public FakerItemModel(ItemModel item, int[] diceValues)
        {
            Item = item;
            DiceValues = diceValues;
        }

        public ItemModel Item { get; }
        public int[] DiceValues { get; }
    }
}
