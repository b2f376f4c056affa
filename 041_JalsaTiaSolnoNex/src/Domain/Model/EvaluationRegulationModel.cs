/*
 * Wraps a map from integer thresholds to star ratings, storing the caller's dictionary by
 * reference without copying it.
 */
using System.Collections.Generic;
using JalsaTia.SolnoNex.Domain.Enumerates;

namespace JalsaTia.SolnoNex.Domain.Model
{
    public class EvaluationRegulationModel : IEvaluationRegulationModel
    {
        public EvaluationRegulationModel(Dictionary<int, StarType> regulationMap)
        {
            RegulationMap = regulationMap;
        }

        public Dictionary<int, StarType> RegulationMap { get; }
    }
}
