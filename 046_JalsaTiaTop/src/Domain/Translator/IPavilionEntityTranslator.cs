/*
 * Turns a pavilion banner model into a pavilion entity.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Top.Data.Entity;
using JalsaTia.Top.Domain.Model;

namespace JalsaTia.Top.Domain.Translator
{
    public interface IPavilionEntityTranslator : ITranslator
    {
        IPavilionEntity Translate(IPavilionBannerModel bannerModel);
    }
}
