/*
 * Maps each field of a pack entity one-to-one into the PackModel constructor.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Brinenex.Data.Entity;
using JalsaTia.Brinenex.Domain.Model;

namespace JalsaTia.Brinenex.Domain.Translator {
    public class PackModelTranslator : IModelTranslator<PackEntity, IPackModel> {
        public IPackModel Translate( PackEntity entity ) {
            return new PackModel( entity.Type, entity.Name, entity.Image, entity.NameImage, entity.Audio );
        }
    }
}
