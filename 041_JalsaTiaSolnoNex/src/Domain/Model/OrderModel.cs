/*
 * Immutable record of one person's order: who ordered, which lorvora, the fruit for each fruit
 * slot and a helping choice for each pour type. Both maps are kept by reference, so later edits by
 * the caller show through.
 */
using System.Collections.Generic;
using JalsaTia.SolnoNex.Domain.Enumerates;

namespace JalsaTia.SolnoNex.Domain.Model
{
    public class OrderModel : IOrderModel
    {
        public OrderModel(PersonType personType, LorvoraType lorvoraType, Dictionary<FruitIndex, FruitType> fruitTypeMap, Dictionary<PourType, HelpingType> helpingMap)
        {
            PersonType = personType;
            LorvoraType = lorvoraType;
            FruitTypeMap = fruitTypeMap;
            HelpingMap = helpingMap;
        }

        public PersonType PersonType { get; }
        public LorvoraType LorvoraType { get; }
        public Dictionary<FruitIndex, FruitType> FruitTypeMap { get; }
        public Dictionary<PourType, HelpingType> HelpingMap { get; }
    }
}
