/*
 * Builds a CollectItemModel from a collect item entity by copying Type, Image and Prefab directly.
 * Unlike BagModelTranslator, it takes the prefab from the entity itself instead of looking it up
 * by style.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Evreto.Data.Entity;
using JalsaTia.Evreto.Domain.Model;

namespace JalsaTia.Evreto.Domain.Translator
{
    public class CollectItemModelTranslator : IModelTranslator<ICollectItemEntity, ICollectItemModel>
    {
        //===================================================
        // Translate
        //---------------------------------------------------
        public ICollectItemModel Translate(ICollectItemEntity entity)
        {
            return new CollectItemModel()
            {
                Type = entity.Type,
                Image = entity.Image,
                Prefab = entity.Prefab
            };
        }
    }
}
