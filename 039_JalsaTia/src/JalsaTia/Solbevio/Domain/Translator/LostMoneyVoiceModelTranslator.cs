/*
 * Copies a lost-money voice entity's lost-money type and voice clip into a new model. A null
 * entity yields null instead of throwing, so callers must handle that case.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Solbevio.Data.Entity;
using JalsaTia.Solbevio.Domain.Model;

namespace JalsaTia.Solbevio.Domain.Translator
{
    public class LostMoneyVoiceModelTranslator : IModelTranslator<LostMoneyVoiceEntity, LostMoneyVoiceModel>
    {
        public LostMoneyVoiceModel Translate(LostMoneyVoiceEntity entity)
        {
            if (entity == null)
            {
                return null;
            }

            return new LostMoneyVoiceModel
            {
                LostMoneyType = entity.LostMoneyType,
                Voice = entity.Voice
            };
        }
    }
}
