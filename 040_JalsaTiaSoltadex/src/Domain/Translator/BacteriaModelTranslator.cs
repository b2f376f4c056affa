/*
 * Builds a BacteriaModel from a BacteriaEntity by copying Id and BacteriaType unchanged; a null
 * entity throws when its fields are read.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Soltadex.Data.Entity;
using JalsaTia.Soltadex.Domain.Model;

namespace JalsaTia.Soltadex.Domain.Translator
{
    public class BacteriaModelTranslator :
        IModelTranslator<BacteriaEntity, BacteriaModel>
    {
        public BacteriaModel Translate(BacteriaEntity entity)
        {
            return new BacteriaModel(entity.Id, entity.BacteriaType);
        }
    }
}
