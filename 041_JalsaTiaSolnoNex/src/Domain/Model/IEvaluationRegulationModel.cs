/*
 * Maps an integer key to a star rating, so the regulation can be read as a single lookup.
 */
using System.Collections.Generic;
using CAFU.Core.Domain.Model;
using JalsaTia.SolnoNex.Domain.Model;
using JalsaTia.SolnoNex.Domain.Enumerates;

namespace JalsaTia.SolnoNex.Domain.Model
{
    public interface IEvaluationRegulationModel : IModel
    {
		Dictionary<int, StarType> RegulationMap { get; }
    }
}
