/*
 * Turns a regulation entity into a model whose map goes from each threshold value to its star
 * rank. For example, Star3 = 30, Star2 = 60 and Star1 = 90 give {30: Star3, 60: Star2, 90: Star1}.
 * Because the collection initializer adds the keys one by one, two equal threshold values throw
 * ArgumentException.
 */
using System.Collections.Generic;
using CAFU.Core.Domain.Translator;
using JalsaTia.Renbevia.Application.Enumerates;
using JalsaTia.Renbevia.Data.Entity;
using JalsaTia.Renbevia.Domain.Model;

namespace JalsaTia.Renbevia.Domain.Translator
{
    public class EvaluationRegulationTranslator :
        IModelTranslator<IEvaluationRegulationEntity, IEvaluationRegulationModel>
    {
        public EvaluationRegulationTranslator()
        {
        }
        
        public IEvaluationRegulationModel Translate(IEvaluationRegulationEntity regulationEntity)
        {
            return new EvaluationRegulationModel(
                GenerateRegulationMap(regulationEntity)
            );
        }
        
        private static Dictionary<int, StarType> GenerateRegulationMap(
            IEvaluationRegulationEntity regulationEntity
        )
        {
            return new Dictionary<int, StarType>
            {
                { regulationEntity.Star3, StarType.Star3 },
                { regulationEntity.Star2, StarType.Star2 },
                { regulationEntity.Star1, StarType.Star1 },
            };
        }
    }
}
