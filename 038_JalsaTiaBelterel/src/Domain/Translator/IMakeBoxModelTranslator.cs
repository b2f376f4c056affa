/*
 * Translates an IMakeBoxEntity into an IMakeBoxModel; CAFU's translator contract is left
 * unchanged.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Belterel.Data.Entity.MakeBox;
using JalsaTia.Belterel.Domain.UseCase.MakeBox;

namespace JalsaTia.Belterel.Domain.Translator
{
    public interface IMakeBoxModelTranslator : IModelTranslator<IMakeBoxEntity, IMakeBoxModel>
    {
    }
}
