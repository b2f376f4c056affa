/*
 * One order: the person who placed it, the lorvora they chose, a fruit for each slot, and a
 * helping size for each pour type.
 */
using System.Collections.Generic;
using CAFU.Core.Domain.Model;
using JalsaTia.SolnoNex.Domain.Model;
using JalsaTia.SolnoNex.Domain.Enumerates;

namespace JalsaTia.SolnoNex.Domain.Model
{
    public interface IOrderModel : IModel
    {
		PersonType PersonType { get; }

		LorvoraType LorvoraType { get; }

		Dictionary<FruitIndex, FruitType> FruitTypeMap { get; }

		Dictionary<PourType, HelpingType> HelpingMap { get; }
    }
}
