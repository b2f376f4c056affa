/*
 * Copies the Score from a highest score model into a new HighestScoreEntity for the data layer.
 * The value passes through unchanged, with no comparison against any earlier score.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Evreto.Data.Entity;
using JalsaTia.Evreto.Domain.Model;

namespace JalsaTia.Evreto.Domain.Translator
{
    public class HighestScoreEntityTranslator : IEntityTranslator<IHighestScoreModel, IHighestScoreEntity>
    {
        //===================================================
        // Translate
        //---------------------------------------------------
        public IHighestScoreEntity Translate(IHighestScoreModel model)
        {
            return new HighestScoreEntity()
            {
                Score = model.Score
            };
        }
    }
}
