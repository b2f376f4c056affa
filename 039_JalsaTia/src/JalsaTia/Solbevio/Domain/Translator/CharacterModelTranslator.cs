/*
 * Builds a character model by copying the entity's id and its bust-up and pin sprites. There is no
 * null check, so the entity must be non-null.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Solbevio.Data.Entity;
using JalsaTia.Solbevio.Domain.Model;

namespace JalsaTia.Solbevio.Domain.Translator
{
    public class CharacterModelTranslator : IModelTranslator<CharacterEntity, CharacterModel>
    {
        public CharacterModel Translate(CharacterEntity entity)
        {
            return new CharacterModel
            {
                Id = entity.Id,
                BustUpSprite = entity.BustUpSprite,
                PinSprite = entity.PinSprite
            };
        }
    }
}
