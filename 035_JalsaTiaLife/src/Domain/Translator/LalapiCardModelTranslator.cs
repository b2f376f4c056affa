/*
 * Builds a LalapiCardModel from the pair's key and the image on the pair's value.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Life.Data.Entity;
using JalsaTia.Life.Domain.Model;

namespace JalsaTia.Life.Domain.Translator
{
    public class LalapiCardModelTranslator : ILalapiCardModelTranslator
    {
        public ILalapiCardModel Translate(LalapiCardPairEntity entity)
        {
            return new LalapiCardModel(entity.Key, entity.Value.Image);
        }
    }
}
