/*
 * Marker attribute with no data; only its type carries meaning.
 */
namespace JalsaTia.Solbevio.Domain.Model.Masu
{
    public class MasuAttributeForceIncludeOfferedItem : IMasuAttribute
    {
        public MasuAttributeForceIncludeOfferedItem()
        {
        }
    }
}
