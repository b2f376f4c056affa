/*
 * Converts a collect item model into a new CollectItemEntity by copying Type and Image. No Prefab
 * is written to the entity, although CollectItemModelTranslator sets one on the model.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Evreto.Data.Entity;
using JalsaTia.Evreto.Domain.Model;

namespace JalsaTia.Evreto.Domain.Translator
{
    public class CollectItemEntityTranslator : IEntityTranslator<ICollectItemModel, ICollectItemEntity>
    {
        //===================================================
        // Translate
        //---------------------------------------------------
        public ICollectItemEntity Translate(ICollectItemModel model)
        {
            return new CollectItemEntity()
            {
                Type = model.Type,
                Image = model.Image
            };
        }
    }
}
