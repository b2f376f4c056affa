/*
 * Copies an item-type voice entity's item type and voice clip into a new model. A null entity
 * yields null instead of throwing, so callers must handle that case.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Solbevio.Data.Entity;
using JalsaTia.Solbevio.Domain.Model;

namespace JalsaTia.Solbevio.Domain.Translator
{
    public class ItemTypeVoiceModelTranslator : IModelTranslator<ItemTypeVoiceEntity, ItemTypeVoiceModel>
    {
        public ItemTypeVoiceModel Translate(ItemTypeVoiceEntity entity)
        {
            if (entity == null)
            {
                return null;
            }

            return new ItemTypeVoiceModel
            {
                ItemType = entity.ItemType,
                Voice = entity.Voice
            };
        }
    }
}
