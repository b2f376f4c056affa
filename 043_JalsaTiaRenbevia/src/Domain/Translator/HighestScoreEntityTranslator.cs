/*
 * Copies the model's score into a new HighestScoreEntity. Only Score is carried over, and the
 * model is read but not changed.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Renbevia.Data.Entity;
using JalsaTia.Renbevia.Domain.Model;

namespace JalsaTia.Renbevia.Domain.Translator
{
    public class HighestScoreEntityTranslator : IEntityTranslator <IHighestScoreModel, IHighestScoreEntity>
    {
        public IHighestScoreEntity Translate(IHighestScoreModel model)
        {
            return new HighestScoreEntity
            {
                Score = model.Score
            };
        }
    }
}
