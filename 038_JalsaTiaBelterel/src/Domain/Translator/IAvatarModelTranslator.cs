/*
 * Translates an IAvatarEntity into an IAvatarModel; CAFU's translator contract is left unchanged.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Belterel.Data.Entity;
using JalsaTia.Belterel.Domain.UseCase;

namespace JalsaTia.Belterel.Domain.Translator
{
    public interface IAvatarModelTranslator : IModelTranslator<IAvatarEntity, IAvatarModel>
    {
    }
}
