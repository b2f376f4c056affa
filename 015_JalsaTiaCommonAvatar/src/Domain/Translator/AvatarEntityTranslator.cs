/*
 * Turns an assembled AvatarModel into an AvatarEntity for the data layer, keeping only each
 * sprite's GUID and not the Sprite itself. A null model gives null. A null Info still gives an
 * info entity, with Undefined enum fields, ids of 0 and null Layers. Empty sprite slots become
 * null GUIDs, and each face becomes a FaceEntity with its type.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Common.Avatar.Data.Entity;
using System.Linq;
using JalsaTia.Common.Avatar.Domain.Model;

namespace JalsaTia.Common.Avatar.Domain.Translator
{
	public class AvatarEntityTranslator : IEntityTranslator<AvatarModel, AvatarEntity>
	{
		public AvatarEntity Translate(AvatarModel model)
		{
			if (model == null)
				return null;

			// Faces is enumerated without a null check, so it must be set; Assembly always sets
			// it, at least to an empty array.
			return
				new AvatarEntity
				{
					Info =
						new AvatarInfoEntity
						{
							Layers = model.Info?.Layers,
							Gender     = model.Info?.Gender     ?? Application.Enumerate.GenderType.Undefined,
							Generation = model.Info?.Generation ?? Application.Enumerate.GenerationType.Undefined,
							Pose       = model.Info?.Pose       ?? Application.Enumerate.PoseType.Undefined,
							BodyId     = model.Info?.BodyId     ?? 0,
							FaceId     = model.Info?.FaceId     ?? 0,
							HairId     = model.Info?.HairId     ?? 0,
						},
					HairSpriteGUID          = model.Hair?.GUID,
					HairColor               = model.HairColor,
					HairAccessorySpriteGUID = model.HairAccessory?.GUID,
					BodySpriteGUID          = model.Body?.GUID,
					BodyClothesSpriteGUID   = model.BodyClothes?.GUID,
					ArmSpriteGUID           = model.Arm?.GUID,
					ArmClothesSpriteGUID    = model.ArmClothes?.GUID,
					ArmLeftSpriteGUID       = model.ArmLeft?.GUID,
					ArmRightSpriteGUID      = model.ArmRight?.GUID,
					LegLeftSpriteGUID       = model.LegLeft?.GUID,
					LegRightSpriteGUID      = model.LegRight?.GUID,
					HeadSpriteGUID          = model.Head?.GUID,
					HipSpriteGUID           = model.Hip?.GUID,
					FaceAccessorySpriteGUID = model.FaceAccessory?.GUID,
					Faces =
						model.Faces
							.Select(it => new FaceEntity { SpriteGUID = it.Sprite?.GUID, FaceType = it.FaceType })
							.ToArray(),
				};
		}
	}
}
