/*
 * Turns one AvatarPartsEntity into the matching parts model. The entity's runtime type picks a
 * face, sprite, color or plain model, and then the attributes shared by all parts are copied onto
 * whichever one was made. Sprite-bearing parts resolve their GUID through the dictionary given at
 * construction.
 */
using System.Collections.Generic;

using CAFU.Core.Domain.Translator;

using UnityEngine;

using JalsaTia.Common.Avatar.Data.Entity;
using JalsaTia.Common.Avatar.Domain.Model;


namespace JalsaTia.Common.Avatar.Domain.Translator
{
    public class AvatarPartsModelTranslator : IModelTranslator<AvatarPartsEntity, IAvatarPartsModel>
    {
        private IDictionary<string, Sprite> map;

        public AvatarPartsModelTranslator(IDictionary<string, Sprite> spriteGUIDMap)
        {
            map = spriteGUIDMap;
        }


        public IAvatarPartsModel Translate(AvatarPartsEntity entity)
        {
            if (entity == null)
            {
                return null;
            }

            // Declared as the common base so each branch can assign its own subtype and the shared
            // copy below works on all of them.
            AvatarPartsModel model;

            // The first matching type test wins; an entity of none of these types still gets a
            // plain AvatarPartsModel that keeps its filter attributes.
            if (entity is AvatarFaceEntity)
            {
                var entityTemp = (AvatarFaceEntity)entity;

                model = new AvatarFaceModel
                {
                    FaceType = entityTemp.FaceType,
                    Sprite = new SpriteModel(map, entityTemp.SpriteGUID)
                };
            }
            else if (entity is AvatarSpriteEntity)
            {
                var entityTemp = (AvatarSpriteEntity)entity;

                model = new AvatarSpriteModel
                {
                    Sprite = new SpriteModel(map, entityTemp.SpriteGUID)
                };
            }
            else if (entity is AvatarColorEntity)
            {
                var entityTemp = (AvatarColorEntity)entity;

                model = new AvatarColorModel
                {
                    Color = entityTemp.Color
                };
            }
            else
            {
                model = new AvatarPartsModel();
            }

            // Copied after the branch for every subtype, so anything reading layer, gender,
            // generation, pose or ids finds them on all parts.
            model.Layer = entity.Layer;
            model.Gender = entity.Gender;
            model.Generation = entity.Generation;
            model.Pose = entity.Pose;
            model.BodyId = entity.BodyId;
            model.FaceId = entity.FaceId;
            model.HairId = entity.HairId;

            return model;
        }
    }
}
