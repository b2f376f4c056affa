/*
 * Turns an evaluation regulation entity into a model whose map takes each of the entity's three
 * integer values to its star rating.
 */
using System.Collections.Generic;
using CAFU.Core.Domain.Translator;
using JalsaTia.SolnoNex.Data.Entity;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Domain.Model;

namespace JalsaTia.SolnoNex.Domain.Translator
{
    public class EvaluationRegulationTranslator : IModelTranslator<IEvaluationRegulationEntity, IEvaluationRegulationModel>
    {
        public IEvaluationRegulationModel Translate(IEvaluationRegulationEntity regulationEntity) => new EvaluationRegulationModel(GenerateRegulationMap(regulationEntity));

        /// <summary>
        /// The three integers become dictionary keys, so if two are equal the initializer's Add
        /// throws ArgumentException. Example: Star3 = 30, Star2 = 60, Star1 = 90 yields {30: Star3,
        /// 60: Star2, 90: Star1}.
        /// </summary>
        static Dictionary<int, StarType> GenerateRegulationMap(IEvaluationRegulationEntity regulationEntity) => new Dictionary<int, StarType>
        {
            {regulationEntity.Star3, StarType.Star3},
            {regulationEntity.Star2, StarType.Star2},
            {regulationEntity.Star1, StarType.Star1}
        };
    }
}
