/*
 * Builds a new HighestScoreModel holding the entity's score, so later changes to the model do not
 * touch the entity.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Renbevia.Data.Entity;
using JalsaTia.Renbevia.Domain.Model;

namespace JalsaTia.Renbevia.Domain.Translator
{
    public class HighestScoreModelTranslator : IModelTranslator<IHighestScoreEntity, IHighestScoreModel>
    {
        public IHighestScoreModel Translate(IHighestScoreEntity entity)
        {
            return new HighestScoreModel
            {
                Score = entity.Score
            };
        }
    }
}
