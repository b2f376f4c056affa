/*
 * Builds an AvatarModel from a stored AvatarEntity, pairing each sprite GUID the entity carries
 * with one shared GUID-to-Sprite dictionary given at construction. Missing info fields fall back
 * to Undefined enums or zero ids, and a missing face list becomes an empty array, so only a null
 * entity yields a null model.
 */
using System.Collections.Generic;
using System.Linq;

using CAFU.Core.Domain.Translator;

using UnityEngine;

using JalsaTia.Common.Avatar.Data.Entity;
using JalsaTia.Common.Avatar.Domain.Model;


namespace JalsaTia.Common.Avatar.Domain.Translator
{
    public class AvatarModelTranslator : IModelTranslator<AvatarEntity, AvatarModel>
    {
        /// <summary>
        /// The dictionary every SpriteModel built here receives, together with one GUID taken from
        /// the entity.
        /// </summary>
        private IDictionary<string, Sprite> Map;

        public AvatarModelTranslator(IDictionary<string, Sprite> map)
        {
            Map = map;
        }

        public AvatarModel Translate(AvatarEntity entity)
        {
            // A null entity maps to a null model rather than to a model full of defaults.
            if (entity == null)
            {
                return null;
            }

            return new AvatarModel
            {
                Info = new AvatarInfoModel
                {
                    Layers = entity.Info?.Layers,
                    Gender = entity.Info?.Gender ?? Application.Enumerate.GenderType.Undefined,
                    Generation = entity.Info?.Generation ?? Application.Enumerate.GenerationType.Undefined,
                    Pose = entity.Info?.Pose ?? Application.Enumerate.PoseType.Undefined,
                    FaceId = entity.Info?.FaceId ?? 0,
                    BodyId = entity.Info?.BodyId ?? 0,
                    HairId = entity.Info?.HairId ?? 0,
                },
                Hair = new SpriteModel(Map, entity.HairSpriteGUID),
                HairAccessory = new SpriteModel(Map, entity.HairAccessorySpriteGUID),
                HairColor = entity.HairColor,
                Body = new SpriteModel(Map, entity.BodySpriteGUID),
                BodyClothes = new SpriteModel(Map, entity.BodyClothesSpriteGUID),
                Arm = new SpriteModel(Map, entity.ArmSpriteGUID),
                ArmClothes = new SpriteModel(Map, entity.ArmClothesSpriteGUID),
                ArmLeft = new SpriteModel(Map, entity.ArmLeftSpriteGUID),
                ArmRight = new SpriteModel(Map, entity.ArmRightSpriteGUID),
                LegLeft = new SpriteModel(Map, entity.LegLeftSpriteGUID),
                LegRight = new SpriteModel(Map, entity.LegRightSpriteGUID),
                Head = new SpriteModel(Map, entity.HeadSpriteGUID),
                Hip = new SpriteModel(Map, entity.HipSpriteGUID),
                Faces =
                    entity.Faces?
                        .Select(it => new FaceModel(new SpriteModel(Map, it.SpriteGUID), it.FaceType))
                        .ToArray() ??
                    new FaceModel[] { },
                FaceAccessory = new SpriteModel(Map, entity.FaceAccessorySpriteGUID),
            };
        }
    }
}
