/*
 * IBannerTranslator is an IBannerModelTranslator with no members of its own.
 */
namespace JalsaTia.Common.Advertise.Domain.Translator
{
    public interface IBannerTranslator : IBannerModelTranslator
    {
    }
}
