/*
 * Copies a money voice entity's amount and voice clip into a new model, whose PrimaryId is that
 * amount. A null entity yields null rather than an exception.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Solbevio.Data.Entity;
using JalsaTia.Solbevio.Domain.Model;

namespace JalsaTia.Solbevio.Domain.Translator
{
    public class MoneyVoiceModelTranslator : IModelTranslator<MoneyVoiceEntity, MoneyVoiceModel>
    {
        public MoneyVoiceModel Translate(MoneyVoiceEntity entity)
        {
            if (entity == null)
            {
                return null;
            }

            return new MoneyVoiceModel
            {
                Money = entity.Money,
                Voice = entity.Voice
            };
        }
    }
}
