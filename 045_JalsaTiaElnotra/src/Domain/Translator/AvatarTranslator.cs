/*
 * Maps an avatar entity to a model by copying its images and accessory flag field by field. The
 * hair color type becomes a color through AvatarModel.ConvertHairColorTypeToColor.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Elnotra.Data.Entity;
using JalsaTia.Elnotra.Domain.Model;

namespace JalsaTia.Elnotra.Domain.Translator
{
    public class AvatarTranslator : IModelTranslator<IAvatarEntity, IAvatarModel>
    {
        public IAvatarModel Translate(IAvatarEntity entity)
        {
            return new AvatarModel(
                bodyImage: entity.BodyImage,
                clothesImage: entity.ClothesImage,
                hairImage: entity.HairImage,
                hairColor: AvatarModel.ConvertHairColorTypeToColor(entity.HairColorType),
                hasHairAccessory: entity.HasHairAccessory,
                hairAccessoryImage: entity.HairAccessoryImage,
                normalFaceImage: entity.NormalFaceImage,
                eatingFaceImage: entity.EatingFaceImage,
                smileFaceImage: entity.SmileFaceImage
            );
        }
    }
}
