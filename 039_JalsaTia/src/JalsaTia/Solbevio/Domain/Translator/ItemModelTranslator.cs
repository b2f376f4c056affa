/*
 * Copies an item entity's id, name, price, score, sprite and item type into a new model. A null
 * entity yields null rather than a model, so callers must be ready for a null result.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Solbevio.Data.Entity;
using JalsaTia.Solbevio.Domain.Model;

namespace JalsaTia.Solbevio.Domain.Translator
{
    public class ItemModelTranslator : IModelTranslator<ItemEntity, ItemModel>
    {
        public ItemModel Translate(ItemEntity entity)
        {
            if (entity == null)
            {
                return null;
            }

            return new ItemModel
            {
                Id = entity.Id,
                Name = entity.Name,
                Price = entity.Price,
                Score = entity.Score,
                Sprite = entity.Sprite,
                ItemType = entity.ItemType
            };
        }
    }
}
