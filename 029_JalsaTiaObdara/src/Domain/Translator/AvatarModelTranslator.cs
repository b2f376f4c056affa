/*
 * Builds an AvatarModel from the caller's avatar type and the four timeline names copied from an
 * AvatarEntity; a null entity throws NullReferenceException.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Data.Entity.ScriptableObject;
using JalsaTia.Obdara.Domain.Model;

namespace JalsaTia.Obdara.Domain.Translator
{
	public class AvatarModelTranslator : IModelTranslator<AvatarType, AvatarEntity, IAvatarModel>
	{
		public IAvatarModel Translate(AvatarType avatarType, AvatarEntity avatarEntity)
			=> new AvatarModel(
				avatarType,
				avatarEntity.ReceptionTimelineName,
				avatarEntity.MenuTimelineName,
				avatarEntity.FinishTimelineName,
				avatarEntity.FinishSpecialBentoTimelineName);
	}
}
