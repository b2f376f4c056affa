/*
 * Copies the Score from a stored highest score entity into a new HighestScoreModel, unchanged.
 * This is the reverse of HighestScoreEntityTranslator, which carries the score back out.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Evreto.Data.Entity;
using JalsaTia.Evreto.Domain.Model;

namespace JalsaTia.Evreto.Domain.Translator
{
    public class HighestScoreModelTranslator : IModelTranslator<IHighestScoreEntity, IHighestScoreModel>
    {
        //===================================================
        // Translate
        //---------------------------------------------------
        public IHighestScoreModel Translate(IHighestScoreEntity entity)
        {
            return new HighestScoreModel()
            {
                Score = entity.Score
            };
        }
    }
}
