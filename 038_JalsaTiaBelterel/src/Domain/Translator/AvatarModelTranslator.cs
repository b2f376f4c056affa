/*
 * Converts an avatar entity into a new AvatarModel that carries only the entity's prefab, so the
 * model's makeup sprites start out null.
 */
using UnityEngine;
using CAFU.Core.Domain.Translator;
using CAFU.Core.Domain.UseCase;
using JalsaTia.Belterel.Data.Entity;
using JalsaTia.Belterel.Domain.UseCase;

namespace JalsaTia.Belterel.Domain.Translator
{
    public class AvatarModelTranslator : IAvatarModelTranslator
    {
        public AvatarModelTranslator()
        {
        }

        public IAvatarModel Translate(IAvatarEntity entity)
        {
            return new AvatarModel(entity.Prefab);
        }
    }
}
