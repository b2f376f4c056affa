/*
 * Copies an item voice entity's item id and voice clip into a new model. A null entity is passed
 * through as null, so callers must expect a possibly null model.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Solbevio.Data.Entity;
using JalsaTia.Solbevio.Domain.Model;

namespace JalsaTia.Solbevio.Domain.Translator
{
    public class ItemVoiceModelTranslator : IModelTranslator<ItemVoiceEntity, ItemVoiceModel>
    {
        public ItemVoiceModel Translate(ItemVoiceEntity entity)
        {
            if (entity == null)
            {
                return null;
            }

            return new ItemVoiceModel
            {
                ItemId = entity.ItemId,
                Voice = entity.Voice
            };
        }
    }
}
