/*
 * Copies a back-type voice entity's back type and voice clip into a new model. A null entity
 * yields null instead of throwing, so callers must handle a null result.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Solbevio.Data.Entity;
using JalsaTia.Solbevio.Domain.Model;

namespace JalsaTia.Solbevio.Domain.Translator
{
    public class BackTypeVoiceModelTranslator : IModelTranslator<BackTypeVoiceEntity, BackTypeVoiceModel>
    {
        public BackTypeVoiceModel Translate(BackTypeVoiceEntity entity)
        {
            if (entity == null)
            {
                return null;
            }

            return new BackTypeVoiceModel
            {
                BackType = entity.BackType,
                Voice = entity.Voice
            };
        }
    }
}
