/*
 * Converts between score entities and score models in both directions by copying the score and its
 * two digit images unchanged. Neither direction recomputes the digit images from the score.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Elnotra.Data.Entity;
using JalsaTia.Elnotra.Domain.Model;

namespace JalsaTia.Elnotra.Domain.Translator
{
    public class ScoreTranslator : IModelTranslator<IScoreEntity, IScoreModel>, IEntityTranslator<IScoreModel, IScoreEntity>
    {
        public IScoreModel Translate(IScoreEntity entity)
        {
            return new ScoreModel(
                score: entity.Score,
                digit2: entity.Digit2Image,
                digit1: entity.Digit1Image
            );
        }

        /// <summary>
        /// Fills digit2 from the model's Digit2Image and digit1 from its Digit1Image.
        /// </summary>
        public IScoreEntity Translate(IScoreModel model)
        {
            return new ScoreEntity(
                    score: model.Score
                  , digit2: model.Digit2Image
                  , digit1: model.Digit1Image
            );
        }
    }
}
